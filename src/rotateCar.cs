using UnityEngine;

/// <summary>
/// Turntable view. Dragging orbits this transform around target. Otherwise it faces target and
/// orbits slowly, and Zoom eases the field of view between 60 and 38.
/// </summary>
public class rotateCar : MonoBehaviour
{
	public float sensitivity;//use to control the camera speed while it rotates


	public GameObject target;

	public GameObject camera;
	


	private bool zoomin;
	private bool zoomout;
	
	
	
	private Vector3 mouseReference; 
	// the pixel position of the mouse the last time the mouse rotated objects.
	
	private Vector3 mouseOffset;
	
	private Vector3 rotation;
	
	
	
	
	void Start ()
	{
		rotation = Vector3.up; 
	}
	
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))//if mouse is clicked
		{
			mouseReference = Input.mousePosition;//store positions of mouse once just to compair it again very soon
			
		}
		



		
		if (Input.GetMouseButton(0)) {
			
			mouseOffset = Input.mousePosition - mouseReference;
			//the distance of current mouse position from mouseReference
			//subtract refrence from current mouse position

			// make the object rotate
			if(mouseOffset.x > 10.0f || mouseOffset.x < -10.0f){
				// The axis is (0, y, 0), so the sign of x plus y picks the direction while the
				// rate stays 150 degrees per second. For example, an offset of (20, 5) with
				// sensitivity 0.1 gives y = 2.5.
				rotation.y = (mouseOffset.x + mouseOffset.y) * sensitivity;
				
				transform.RotateAround (target.transform.position, rotation, 150 * Time.deltaTime);

				mouseReference = Input.mousePosition;
				
			}
			
			
		}
		else
		{
			transform.LookAt(target.transform);
			// The idle orbit reuses the last drag axis, so it keeps the last drag's direction at
			// 20 degrees per second.
			transform.RotateAround (target.transform.position, rotation, 20 * Time.deltaTime);
		}


		if (zoomin == true) {

			camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(camera.GetComponent<Camera>().fieldOfView, 38.0f , 1.2f * Time.deltaTime);
			
			if(camera.GetComponent<Camera>().fieldOfView < 38.0f ){
				
				zoomin = false;
				
			}

		} else if (zoomout == true) {
			
			camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(camera.GetComponent<Camera>().fieldOfView, 60.0f , 1.2f * Time.deltaTime);
			
			// Lerp only approaches 60, so 59.5 serves as the point where zooming out stops.
			if(camera.GetComponent<Camera>().fieldOfView > 59.5f ){

				zoomout = false;
				
			}


		}
		
		
	}

	public void Zoom(){
				
		// A field of view above 40 counts as zoomed out, so the press zooms in. Otherwise it zooms
		// out, and only one flag is ever set.
		if (camera.GetComponent<Camera>().fieldOfView > 40.0f) {
			
			zoomin = true;
			zoomout = false;

		

		} else {

			zoomin = false;
			zoomout = true;


		

		}

	}


}
