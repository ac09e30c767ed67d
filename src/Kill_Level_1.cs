using UnityEngine;
using System;

[System.Serializable]
public class Kill_Level_1 : MonoBehaviour {
  
public static int guiTime=0;
public static int SCORE=0;

public static int FinalTime;
public static int FinalScore;

  
public Transform target; // The target to collect
    private Transform thisTransform; // Transform attached to this script
    private Vector2 velocity = Vector2.zero; //velocity to give the character
    
    public void OnControllerColliderHit  ( ControllerColliderHit hit  )  {

	
	if(hit.gameObject.tag == "Finish"){
	// Static, so the run's time and bits outlive this scene once Scores replaces it.
	FinalTime = guiTime;
	FinalScore = SCORE;
	SCORE=0;
    Application.LoadLevel("Scores");}
	
	// A respawn reloads the level and leaves SCORE as it is.
	if(hit.gameObject.tag == "Respawn") 
	
	Application.LoadLevel("Neodrome_Level_01_PreFinal");
	
	}
}
