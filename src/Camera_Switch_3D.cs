/*
 * Enables cam_ga for the first six whole seconds after Awake, then cam_happy from second 7, then
 * main_cam at second 15.
 */
using UnityEngine;

[System.Serializable]
public class Camera_Switch_3D : MonoBehaviour {
	 public Camera cam_ga;
	 public Camera cam_happy;
	 public Camera main_cam;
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
		main_cam.enabled = false;
	 }
	 public void Update ()
	 {
		now=(int)(Time.time-start);

		if(now < 6)
			cam_ga.enabled=true;

		if(now > 6 && now < 14)
		{
			cam_ga.enabled=false;
			cam_happy.enabled=true;
		}
		// This only matches at now 15; afterwards no branch runs, so main_cam stays enabled.
		if(now >14 &&now < 16)
		{
			cam_ga.enabled=false;
			cam_happy.enabled=false;
			main_cam.enabled=true;
		}
	}
}
