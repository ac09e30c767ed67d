/*
 * Adds 500 to a static score and destroys the object each time the controller hits something
 * tagged loot.
 */
using UnityEngine;

[System.Serializable]
public class Lootscript : MonoBehaviour {
	
	public static int SCORE;

    public void Update ()
	{
	Debug.Log(SCORE);
	
	}
	
	 public void OnControllerColliderHit  ( ControllerColliderHit hit  ) 
	 {
	if(hit.gameObject.tag == "loot" ) {
	
		Destroy(hit.gameObject);
		
		SCORE=SCORE+500;
		}
	}
}
