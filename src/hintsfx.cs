/*
 * Slides the object in from x 2000 to activeposition.x when enabled, then out past hideposition.x,
 * where it deactivates itself.
 */
using UnityEngine;

[System.Serializable]

public class hintsfx : MonoBehaviour 
{
	Vector3 visibleposition;
	public Vector3 activeposition;
	public Vector3 hideposition;

	public float animationspeed;
	public float speed;
	
	public void OnEnable()
	{
		var x = 2000;

		var startPosition = gameObject.transform.position;
		startPosition.x = x;
		gameObject.transform.position = startPosition;
		
		// visibleposition.x holds the Lerp target and visibleposition.y holds the Lerp start.
		visibleposition.x = activeposition.x;
		visibleposition.y = x;

		
		speed = 0;
	}
	

	
	public void Update()
	{
		speed += Time.deltaTime*animationspeed;
		
		// trasnformacion en x
		var position = gameObject.transform.position;
		position.x = Mathf.Lerp(visibleposition.y, visibleposition.x,speed);
		gameObject.transform.position = position;
		
		
		// Lerp clamps speed at 1, so the object rests at the target until speed passes 4, then
		// slides out from its current x.
		if(speed > 4)
		{
			visibleposition.x = hideposition.x+100;
			speed = 0;
			visibleposition.y = gameObject.transform.position.x;
		}
		
		
		if(gameObject.transform.position.x > hideposition.x)
		{
			gameObject.SetActive(false);
		}

		
	}
}
