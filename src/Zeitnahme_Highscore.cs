/*
 * Shows CharacterMotor.guiTime as minutes:seconds:hundredths, e.g. 125.37 gives 02:05:37; a
 * checked cast throws OverflowException outside the int range.
 */
using UnityEngine;

[System.Serializable]
public class Zeitnahme_Highscore : MonoBehaviour 
{

	// Update is called once per frame
	virtual public void Update () 
	{
		int minutes = checked((int)(CharacterMotor.guiTime / 60));
		int seconds = checked((int)(CharacterMotor.guiTime % 60));
		int fraction = checked((int)(CharacterMotor.guiTime*100 % 100));
		guiText.text = "Time:"+"\n"+ string.Format("{0:00}:{1:00}:{2:00}",minutes,seconds,fraction);    
	}
}
