/*
 * Swings this object's transform 90 degrees around the target's position on the world up axis when
 * Drehung is set. After a one-second pause it swings back by the same amount. Update drives the
 * sweep and the timed return, and camRotation applies each frame's step.
 */
using UnityEngine;

[System.Serializable]
public class Rotation : MonoBehaviour 
{

	public Transform @object;
	public int degrees=10;

	public bool Drehung;
	public float time;
	public bool timeset;
	

	private float rotationTime;
	private bool rotate;
	private float endRotation=90;
	private float rotatedValue;
	private bool direction=true;

	virtual public void Update () 
	{
		if(Drehung)
		{
			rotate=true;
			Drehung=false;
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
				// Turns the overshoot into a negative start value, e.g. 92 becomes -2, so the
				// return sweep also covers 92 degrees.
				rotatedValue-=endRotation;
				rotatedValue*=-1;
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
				transform.RotateAround (@object.position, Vector3.up, degrees * Time.deltaTime*-1);
		//rotate around target and use the time.deltatime for frame rate independent rotation

				else
						transform.RotateAround (@object.position, Vector3.up, degrees * Time.deltaTime);


	}


}
