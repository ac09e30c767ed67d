using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollow : MonoBehaviour {
    
        // The target we are following
     public Transform target;
     public Transform target2;
        // The distance in the x-z plane to the target
    public float distance = 5.0f;
        // the height we want the camera to be above the target
        public float height;
        public float heightDamping = 2.0f;
        public float rotationDamping = 3.0f;

    public int start;
    public int now;
    
    public void Awake () 
    {
       start=(int)Time.time;
    
    }

	
    // Update is called once per frame
     public void LateUpdate () {
            // Early out if we don't have a target
            if (!target)
                    return;
    
            // Calculate the current rotation angles
         float wantedRotationAngle = target.eulerAngles.y;
         float wantedHeight = target.position.y + height;
         
         float currentRotationAngle = transform.eulerAngles.y;
         float currentHeight = transform.position.y;
         
            // Damp the rotation around the y-axis
         currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
    
            // Damp the height
         currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
         
            // Convert the angle into a rotation
         Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
            
            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
         transform.position = target.position;
        transform.position -= (currentRotation * Vector3.forward * distance);  // distance meters behind the target
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z); // Set the height of the camera
               
            // Always look at the target
        transform.LookAt(target);
    }
}
