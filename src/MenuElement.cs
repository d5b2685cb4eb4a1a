using UnityEngine;

/// <summary>
/// One element of a MenuWindow: while locked its lock icon shows and its collider takes no taps.
/// </summary>
[System.Serializable]
public class MenuElement
{
	public GameObject element;
	public GameObject lockIcon;

	public void Locked (bool locked)
	{
		if (lockIcon != null) lockIcon.SetActive(locked);
		((Collider2D)element.GetComponent(typeof(Collider2D))).enabled = !locked;
	}
}
