/*
 * Lets the mouse fly the camera through a Rigidbody added on wake: the left button turns, the
 * right pans and the middle zooms. Update records the press position and clears each mode on
 * release. FixedUpdate pushes with a force that grows with how far the cursor has moved since the
 * press, and the drag values make the motion settle once forces stop.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {
	
		public float turnSpeed = 35.0f;
		public float panSpeed = 360.0f;
		public float zoomSpeed = 500.0f;
		public float turnDrag = 5.0f;
		public float panDrag = 3.5f;
		public float zoomDrag = 3.3f;
		private Vector3 mouseOrigin;
		private bool isPanning;	
		private bool isRotating;
		private bool isZooming;
	
		private void Awake() {
				this.gameObject.AddComponent<Rigidbody>();
				this.rigidbody.useGravity = false;
		}
		
		private void Update() {	
				// get the mouse inputs
				if (Input.GetMouseButtonDown(0)) {
						this.mouseOrigin = Input.mousePosition;
						isRotating = true;
				}
		
				if (Input.GetMouseButtonDown(1)) {
						this.mouseOrigin = Input.mousePosition;
						isPanning = true;
				}
			
				if (Input.GetMouseButtonDown(2)) {
						this.mouseOrigin = Input.mousePosition;
						isZooming = true;
				}
			
				// disable movements on button release
				if (!Input.GetMouseButton(0))isRotating=false;
				if (!Input.GetMouseButton(1))isPanning=false;
				if (!Input.GetMouseButton(2))isZooming=false;		
		}
	
		private void FixedUpdate() {			
				if(isRotating)
				{
						// For a full-screen camera the delta becomes a fraction of the screen: 512
						// px right on a 1024-px screen gives x 0.5, a torque of 17.5 about
						// transform.up.
						Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - this.mouseOrigin);
					
					
						rigidbody.angularDrag=this.turnDrag;
						rigidbody.AddTorque(-pos.y*this.turnSpeed*transform.right,ForceMode.Acceleration);
						rigidbody.AddTorque(pos.x*this.turnSpeed*transform.up,ForceMode.Acceleration);
				}		
		
		
				if (isPanning) {
						Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - this.mouseOrigin);
					
						Vector3 move=new Vector3(pos.x*this.panSpeed,pos.y*this.panSpeed,0);
					
						// Rotating by the camera's own orientation maps screen right and up onto
						// the camera's local right and up in world space.
						Quaternion rot = Quaternion.LookRotation(transform.forward,transform.up);
						move=rot*move;
					
						rigidbody.drag=this.panDrag;
						rigidbody.AddForce(move,ForceMode.Acceleration);
				}
			
				if (isZooming) {
						Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - this.mouseOrigin);
						Vector3 move=pos.y * this.zoomSpeed * transform.forward;
						rigidbody.drag=this.zoomDrag;
						rigidbody.AddForce(move,ForceMode.Acceleration);
				}
		}
}
