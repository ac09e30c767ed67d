/*
 * Performs the same swing as Rotation, but through 35 degrees and with the opposite turn sense.
 * Setting bd starts a sweep around the target, and after the first sweep a return is scheduled one
 * second later.
 */
using UnityEngine;

[System.Serializable]
public class RotationhinterBall : MonoBehaviour 
{
	
	public Transform @object;
	public int degrees=10;
	public bool bd;
	public float time;
	public bool timeset;
	
	
	private float rotationTime;
	private bool rotate;
	private float endRotation=35;
	private float rotatedValue;
	private bool direction=true;
	
	virtual public void Update () 
	{
		if(bd)
		{
			rotate=true;
			bd=false;
		}
		
		if(rotate)
		{
			if(endRotation>rotatedValue)
			{
				rotatedValue+=degrees * Time.deltaTime;
				camRotation();
			}
			else
			{
				rotate=false;
				rotatedValue-=endRotation;
				rotatedValue*=-1;
				// Only the outward sweep leaves direction false, so only it schedules the return;
				// after the return, no swing starts until bd is set again.
				direction=!direction;
				
				if(direction==false)
				{
					time=Time.time+1;
					timeset=true;
				}
			}
			
		}
		
		if(timeset)
		{
			if(time<Time.time)
			{
				rotate=true;
				timeset=false;
			}
		}
		
	}
	
	virtual public void camRotation()
	{
		//call rotate method at target position
		if(direction==true)
			transform.RotateAround (@object.position, Vector3.up, degrees * Time.deltaTime);
			//rotate around target and use the time.deltatime for frame rate independent rotation
		
		else
			transform.RotateAround (@object.position, Vector3.up, degrees * Time.deltaTime*-1);
		
		
	}
	
	
}
