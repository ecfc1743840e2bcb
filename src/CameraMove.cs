/*
 * Orbits the camera around the world origin from touch input. One-finger drags change yaw and
 * pitch, and two-finger pinches change the orbit distance. Each frame the distance is clamped and
 * the camera pose is rebuilt from the angles and distance. Escape quits, and the distance is drawn
 * as a label.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	/// <summary>
	/// x is yaw and y is pitch, in degrees, both seeded from the starting rotation.
	/// </summary>
	public float x, y, xSpeed, ySpeed, pinchSpeed;
	private Touch touch;
	private float lastDist;
	private float curDist;
	public Camera gameCamera;
	public float distance = 10.0f;
    public float minimumDistance = 0.5f;
    public float maximumDistance = 1.5f;
	// Use this for initialization
	void Start () {	
		
		Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();				
		}		
		if(Input.touchCount == 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				touch = Input.GetTouch(0);	
					
				x +=  touch.deltaPosition.x * xSpeed * 0.02f;
        		y -= touch.deltaPosition.y * ySpeed * 0.02f;
			}		
		}	
		if (Input.touchCount > 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {
				Touch touch0 = Input.GetTouch (0);
				Touch touch1 = Input.GetTouch (1);
				
				curDist = Vector2.Distance(touch0.position, touch1.position);
				
				// lastDist starts at 0, so the first pinch frame always counts as spreading. Step
				// example: deltas (3,0) and (-3,0) with pinchSpeed 1 give 6 * 1 / 10 = 0.6.
				if (curDist > lastDist){
					distance += Vector2.Distance(touch0.deltaPosition, touch1.deltaPosition) * pinchSpeed / 10f;	
					
				}else{
					distance -= Vector2.Distance(touch0.deltaPosition, touch1.deltaPosition) * pinchSpeed / 10f;
				}
				
				lastDist = curDist;
			}
			
		}
		
		if (distance <= minimumDistance){
			distance = minimumDistance;
		}	
		if (distance >= maximumDistance){
			distance = maximumDistance;	
		}
		
		Quaternion rotation = Quaternion.Euler(y, x, 0);
        // Puts the camera distance units behind the origin along its rotated forward axis, so it
        // faces the origin.
        Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + new Vector3(0.0f,0.0f,0.0f);
		
		transform.rotation = rotation;
        transform.position = position;
		
	}
	void OnGUI()
	  {
    	GUI.Label(new Rect(0, 0, Screen.width, Screen.height), distance.ToString());
	  }
}
