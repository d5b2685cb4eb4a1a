/*
 * Shows a full-screen splash texture that fades in, holds, fades out, and then loads the next
 * scene by build index. Start makes the texture transparent and sets the first deadline. Each
 * frame, Update stretches the texture to the screen and steps through states 0 to 3 by time.
 */
using UnityEngine;

[System.Serializable]
public class Splash : MonoBehaviour {

	public GUITexture splashTexture;
	public float appearanceTime = 1.0f;
	public float stayTime = 2.0f;

	private float appearanceAtTime;
	private float stayAtTime;
	private int state = -1;
	
	// Use this for initialization
	public void Start () {
		
		Time.timeScale = 1;
		
		Rect tempRect= splashTexture.pixelInset;

        tempRect.width = Screen.width;
        tempRect.height = Screen.height;

		splashTexture.pixelInset = tempRect;

        Color tempColor = splashTexture.color;
        tempColor.a = 0;

        splashTexture.color = tempColor;
		
		appearanceAtTime = Time.time + appearanceTime;
		
		state = 0;
		
		// With no texture, the next scene is requested at once.
		if(!splashTexture.texture){
			Application.LoadLevel(Application.loadedLevel+1);
		}
		
		PlayerPrefs.SetInt("shown", 0);
	}





	// Update is called once per frame
	public void Update () {
		
    
		Rect tempRect= splashTexture.pixelInset;

        tempRect.width = Screen.width;
        tempRect.height = Screen.height;

		splashTexture.pixelInset = tempRect;

        if (state == 0) {

        	if (Time.time > appearanceAtTime) {
				state = 1;
				stayAtTime = Time.time + stayTime;
			} else {
	            Color tempColor = splashTexture.color;
	            // Alpha rises by one per second, so with appearanceTime 1.0 it nears full opacity
	            // as the deadline passes.
	            tempColor.a += Time.deltaTime;
	            splashTexture.color = tempColor;
			}
            
        }

        if (state == 1) {
        	if (Time.time > stayAtTime) {
				state = 2;
				appearanceAtTime = Time.time + appearanceTime;
			}
        }

        if (state == 2) {

        	// Fade-out ends at the deadline or once alpha drops below 0.1, whichever comes first.
        	if (Time.time > appearanceAtTime || splashTexture.color.a < 0.1f) {
				state = 3;
			} else {
	            Color tempColor = splashTexture.color;
	            tempColor.a -= Time.deltaTime;
	            splashTexture.color = tempColor;
			}
            
        }

        if (state == 3) {            
	        Application.LoadLevel(Application.loadedLevel+1);
        }
	}

	// endof Update -----------------------------------------------------------------------

}
