using UnityEngine;

/// <summary>
/// A window of lockable elements, such as the levels that LevelComplete unlocks.
/// </summary>
[System.Serializable]
public class MenuWindow : MonoBehaviour
{
	public MenuElement[] Elements;

	// Scales the GUI drawn for a screen of this size to the real screen.
	public static void AutoResize (int screenWidth, int screenHeight)
	{
		GUI.matrix = Matrix4x4.Scale(new Vector3((float)Screen.width / screenWidth, (float)Screen.height / screenHeight, 1));
	}
}
