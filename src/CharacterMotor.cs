using UnityEngine;

[System.Serializable]
public class CharacterMotor : MonoBehaviour {
	
	// The level's clock, and what it ends with at the finish, for the score screen
	public static float guiTime;
	public static float FinalTime;
	public static float FinalScore;

	public void Start ()
	{
		guiTime = 0;
	}

	public void Update ()
	{
		guiTime += Time.deltaTime;
	}

	public void OnControllerColliderHit  ( ControllerColliderHit hit  )  {
	
	if(hit.gameObject.tag == "Finish") {
	FinalTime = guiTime;
	FinalScore = Lootscript.SCORE;
	}
	}
}
