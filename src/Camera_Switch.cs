/*
 * Plays a timed camera sequence counted in whole seconds from Awake, then lets clicks on this
 * object's collider switch between the later cameras, choosing the switch by which flags this
 * instance has set.
 */
using UnityEngine;

[System.Serializable]
public class Camera_Switch : MonoBehaviour {
	 public Camera cam_ga;
	 public Camera cam_happy;
	 public Camera cam_ins;
	 public Camera cam_menu;
	 public Camera cam_submenu;
	
	 public bool isCoinsInsert;
	 public bool isEnterButton;
	 public bool isBackButton;
	
	 public int start;
	 public int now;

	public void Awake ()
	{
		start=(int)Time.time;
	
	}
	 public void Start () 
	 
	{
		cam_ga.enabled = false;
		cam_happy.enabled = false;
		cam_ins.enabled = false;
		cam_menu.enabled = false;
	 }
	 public void Update ()
	 {
		now=(int)(Time.time-start);

		// Both values are truncated integers, so at now 6 and now 14 no branch matches and the
		// cameras keep their previous state.
		if(now < 6)
			cam_ga.enabled=true;

		if(now > 6 && now < 14)
		{
			cam_ga.enabled=false;
			cam_happy.enabled=true;
		}
		// This only matches at now 15, and the menu checks stop it from re-enabling cam_ins once a
		// click has already opened a menu.
		if(now >14 &&now < 16 && !cam_menu.enabled && !cam_submenu.enabled)
		{
			cam_ga.enabled=false;
			cam_happy.enabled=false;
			cam_ins.enabled=true;
		}
	}
	
	 public void OnMouseUp () {
		if(isCoinsInsert) 
		{
			cam_ins.enabled = false;
			cam_menu.enabled = true;
		}
		
		if(isEnterButton) 
		{
			cam_menu.enabled = false;
			cam_submenu.enabled = true;
		}
		
		if(isBackButton) 
		{
			cam_submenu.enabled = false;
			cam_menu.enabled = true;
		}
	}
	
}
