// Plain stand-in for the Unity engine (not Unity's code): the components and assets the game's scripts use.
// Nothing is drawn, simulated, animated or heard: each one only keeps the state the scripts set and read.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Material : Object { public Color color = Color.white; }
	public class GUISkin : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object { internal string content; public string text { get { return content; } } }
	public class Sprite : Object { internal Vector2 size; }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material rendererMaterial;
		public Material material { get { return rendererMaterial ?? (rendererMaterial = new Material()); } }
		public Bounds bounds
		{
			get
			{
				Sprite sprite = this is SpriteRenderer s ? s.sprite : null;
				Vector2 size = sprite != null ? sprite.size : new Vector2(0, 0);
				// These bounds hold only a size, taken from the sprite and local scale, centred at
				// the origin. In Unity, a renderer's bounds are world-space and sit around the
				// renderer.
				return new Bounds { size = new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y) };
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour { }
	public class Canvas : Behaviour { }

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true;
	}

	public class CanvasRenderer : Component
	{
		internal float alpha = 1;
		public void SetAlpha (float alpha) { this.alpha = alpha; }
	}

	public class TextMesh : Component { public string text = ""; }

	public class Camera : Behaviour
	{
		/// <summary>
		/// A camera starts orthographic here, whereas one added in Unity starts in perspective.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5;
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z + position.z);
		}
	}

	public class Animator : Behaviour
	{
		internal SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public int GetInteger (string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
	}

	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();
		public IEnumerator GetEnumerator () { return states.GetEnumerator(); }
	}

	public class AudioSource : Behaviour
	{
		internal bool playing;
		public void Play () { playing = true; }
		public void Stop () { playing = false; }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Player.Print("[sound] " + clip.name); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = Color.white;
		public Texture texture;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
	}
}
