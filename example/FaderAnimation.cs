// Stands for the fader's animation in a level scene: the fader fades out from black over a second, then is switched off.
using UnityEngine;

public class FaderAnimation : MonoBehaviour
{
	public float duration = 1;
	float time;

	public void Update ()
	{
		time += Time.deltaTime;
		GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, Mathf.Max(0, 1 - time / duration));
		if (time >= duration) gameObject.SetActive(false);
	}
}
