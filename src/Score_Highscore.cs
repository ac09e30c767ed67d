using UnityEngine;

[System.Serializable]
public class Score_Highscore : MonoBehaviour 
{

	// Update is called once per frame
	virtual public void Update () 
	{
		// The cast truncates toward zero, so 12.9 shows as 12.
		int guiScore = (int)CharacterMotor.FinalScore;
		guiText.text = "Bits:" + "\n"+guiScore.ToString();


	}
}
