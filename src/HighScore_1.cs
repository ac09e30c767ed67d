using UnityEngine;
using System.Collections;

[System.Serializable]
public class HighScore_1 : MonoBehaviour {
	  public Texture2D bild1;
	  public Texture2D startneo;
	public string UserName = "Insert Name";
	public GUIText Scores;
	public int Submitted;
	public int buttonWidth = 800;
	public int buttonHeight = 500;
	public GUISkin LifeSkin;
	private string secretKey = "mySecretKey"; // Edit this value and make sure it's the same as the one stored on the server
	[HideInInspector]
	public string addScoreUrl = "http://highscores.example/score/addscore1.php?"; //be sure to add a ? to your url
	[HideInInspector]
	public string highscoreUrl = "http://highscores.example/score/display1.php";
	
	 public IEnumerator postScore (object user, object Score) {
	    // Create a hash so our PHP script knows the highscore is legitimate
		string hash = Md5.Md5Sum(user.ToString() + Score.ToString() + secretKey);
		
		// Post the URL to the site and create a download object to get the result.
		string highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(user.ToString()) + "&score=" + Score.ToString() + "&hash=" + hash;
		
		WWW hs_post = new WWW(highscore_url);
		yield return hs_post; // Wait until the download is done
		if(!string.IsNullOrEmpty(hs_post.error))
		{
			print("There was an error posting the high score: " + hs_post.error);
		}
	}
	
	 public IEnumerator getScores () {
	// The label shows this placeholder until the download finishes.
	Scores.text = "Loading Scores...";
		WWW hs_get = new WWW(highscoreUrl);
		yield return hs_get;
		
		if(!string.IsNullOrEmpty(hs_get.error))
		{
			print("There was an error getting the high score: " + hs_get.error);
		}
		else
		{
			Scores.text = hs_get.text; // this is a GUIText that will display the scores in game.
		}
		Scores.text = hs_get.text; // this is a GUIText that will display the scores in game.
	}
	
	 public void Awake () {
	StartCoroutine(getScores());
	}
	
	
	 /// <summary>
	 /// The submitted score is FinalScore*100/FinalTime rounded to an integer, so 500 and 40 give
	 /// 1250.
	 /// </summary>
	 public void Update () {
		   
		 // Submitted stays 1 after the first Enter, so this instance posts at most once.
		 if(Submitted == 0)
		{
			// Press Enter to submit a high score.
			if(Input.GetKeyDown ("return")){
				// Post the score
				StartCoroutine(postScore(UserName,Mathf.RoundToInt((CharacterMotor.FinalScore*100)/CharacterMotor.FinalTime)));
		// Refresh the high scores shown in game
       	 StartCoroutine(getScores());   	 
        Submitted = 1;
			}
		}
		else
		print("Done");
		
	}


	 public void OnGUI () {
		    
 	GUI.skin = LifeSkin;
		// 15 caps the name length, and the returned text must be stored back or typing is lost on
		// the next OnGUI call.
		UserName = GUI.TextField(new Rect (100, 100, 120, 30), UserName, 15);
		GUI.skin = LifeSkin;
	}
	
}
