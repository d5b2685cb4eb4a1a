/*
 * Drives an orthographic camera from touch input: one finger drags it, two fingers pinch its
 * orthographicSize between minOrthoSize and the size captured in Start, and after any movement the
 * position is clamped to a window around the start position that widens as the camera zooms in. A
 * tap that never dragged sends "On_MouseUp" to the object last passed to ReceiveClickedObject or
 * ReceiveBackgroundClick, unless it ends inside the bottom bar rectangle. ResetCamera eases size
 * and position back to their start values. Zoom start and end are announced to this object's other
 * components through SendMessage.
 */
using UnityEngine;
using System.Collections;

public class CameraZoom : MonoBehaviour {

	Rect bottomBar;
	public float orthoZoomSpeed = 0.5f;
	public float minOrthoSize = 300.0f;
	private Camera cam;
	private float maxSize;
	private Vector3 startPos;
	private bool movement;
	private bool single = true;
	private bool ZoomDisable;
	private GameObject clickedObject;

	public void ReceiveClickedObject(GameObject gO)
	{
		clickedObject = gO;
	}
	void DisableZoom()
	{
		ZoomDisable = true;
	}

	public void ReceiveBackgroundClick(GameObject gO)
	{
		clickedObject = gO;
	}

	void Start () {
		// An all-zero rect contains no point, so if zoom is disabled before Start no tap is
		// treated as a bottom bar touch.
		bottomBar = new Rect (0,0,0,0);
		cam = gameObject.GetComponent<Camera>();
		maxSize = cam.orthographicSize;
		startPos = gameObject.transform.position;
		if (!ZoomDisable) 
		{
			GameObject bar = GameObject.Find ("Interface_bar_regular_silhouette");
			bar = bar.transform.FindChild ("Bar").gameObject;
			// The rect starts at the bar's lower-left anchor converted to pixels and extends a
			// full screen width and height beyond it.
			bottomBar = new Rect (bar.GetComponent<RectTransform> ().anchorMin.x * Screen.width, bar.GetComponent<RectTransform> ().anchorMin.y * Screen.height, Screen.width, Screen.height);
		}
	}

	public void ResetCamera()
	{
		// Stopping any running reset first keeps two resets from writing the camera at once.
		StopCoroutine ("ResetCameraPosAndZoom");
		StartCoroutine ("ResetCameraPosAndZoom");
	}

	public IEnumerator ResetCameraPosAndZoom()
	{
		float time = -1;
		float diff = cam.orthographicSize - maxSize;
		Vector3 diffPos = gameObject.transform.position - startPos;
		while (time < 0) {
			// time runs from -1 up to 0, so time*time falls from 1 to 0 over about half a second;
			// at time -0.5 a quarter of the offset remains.
			cam.orthographicSize = maxSize + time * time * diff;
			gameObject.transform.position = startPos + time * time * diffPos;
			gameObject.SendMessage ("orthographicssize_zoom");
			yield return null;
			time += Time.deltaTime * 2;
		}
		cam.orthographicSize = maxSize;
		gameObject.transform.position = startPos;
		gameObject.SendMessage ("Orthographicssize_Zoom_Disable");
	}

	// Update is called once per frame
	void Update () {
		movement = false;
		if (Input.touchCount == 1) {
			Touch touchZero = Input.GetTouch (0);
			switch (touchZero.phase) 
			{
			case TouchPhase.Began:
				single = true;
				movement = false;
				break;
			case TouchPhase.Stationary:
				break;
			case TouchPhase.Moved:
				// Moves of 5 pixels or less per frame are ignored and leave the touch counted as a
				// tap.
				if ((touchZero.deltaPosition.magnitude > 5) && !ZoomDisable) 
				{
					single = false;
					movement = true;
					Vector3 pos = gameObject.transform.position-new Vector3(touchZero.deltaPosition.x,touchZero.deltaPosition.y);
					gameObject.transform.position=pos;
				}
				break;
			case TouchPhase.Ended:
				if (bottomBar.Contains (touchZero.position)) 
				{
				} else 
					if (single && (clickedObject != null)) 
				{
					clickedObject.SendMessage ("On_MouseUp");
				}
				// Cleared on every ended touch, so a later tap needs a new click notification.
				clickedObject = null;
				break;
			case TouchPhase.Canceled:
				break;
			default:
				break;
			}


		} else if (Input.touchCount == 2) {
			single = false;
			movement = true;
			if (Input.GetTouch(1).phase == TouchPhase.Began && !ZoomDisable) 
			{
				gameObject.SendMessage ("orthographicssize_zoom");
			}
			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			// Positive when the fingers move closer: a distance going from 200 to 180 adds 20 *
			// 0.5 = 10 to the size, zooming out.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			if (cam.orthographic && !ZoomDisable) 
			{
				cam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				cam.orthographicSize = Mathf.Min (Mathf.Max (cam.orthographicSize, minOrthoSize), maxSize);


			}
			if ((Input.GetTouch (1).phase == TouchPhase.Ended) || (Input.GetTouch (1).phase == TouchPhase.Canceled))
				gameObject.SendMessage ("Orthographicssize_Zoom_Disable");
			if ((Input.GetTouch (0).phase == TouchPhase.Ended) || (Input.GetTouch (0).phase == TouchPhase.Canceled))
				gameObject.SendMessage ("Orthographicssize_Zoom_Disable");
		}
		if (movement && !ZoomDisable) {
			float sizecur = cam.orthographicSize;
			// 0 at maxSize and growing as the camera zooms in: maxSize 600 and size 300 give 0.5.
			float zoomFactor = (maxSize - sizecur)/maxSize;
			Vector3 movement = gameObject.transform.position - startPos;
			float x = Mathf.Abs (startPos.x);
			float y = Mathf.Abs (startPos.y);
			Vector3 pos = new Vector3 (startPos.x-zoomFactor*100, startPos.y, startPos.z);
			Debug.Log(pos+new Vector3 (Mathf.Max (Mathf.Min (movement.x, zoomFactor * x), -zoomFactor * x),
				Mathf.Max (Mathf.Min (movement.y, zoomFactor * y), -zoomFactor * y),
				0));
				// With startPos.x 400 and zoomFactor 0.5 the x offset stays within ±150; at full
				// size the camera is held at startPos.
				gameObject.transform.position = startPos + new Vector3 (Mathf.Max (Mathf.Min (movement.x, zoomFactor * x-zoomFactor*100), -zoomFactor * x + zoomFactor*100),
				Mathf.Max (Mathf.Min (movement.y, zoomFactor * y), -zoomFactor * y),
				0);
		}
	}
}
