// Plain stand-in for the Unity engine's UI (not Unity's code): graphics keep their colour, fill, sprite and
// text; a cross-fade steps the alpha over its duration; nothing is drawn.
using System.Collections;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { StartCoroutine(Fade(alpha, duration)); }

		IEnumerator Fade (float alpha, float duration)
		{
			float from = canvasRenderer.alpha;
			for (float t = 0; t < duration; t += Time.deltaTime)
			{
				canvasRenderer.SetAlpha(Mathf.Lerp(from, alpha, t / duration));
				yield return null;
			}
			canvasRenderer.SetAlpha(alpha);
		}
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public float preferredWidth { get { return text.Length * 10; } }
		public float preferredHeight { get { return 20; } }
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable { }
}
