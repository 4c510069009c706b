// Stand-in for Unity: camera, canvas, animator, audio and sprite components (not Unity's code).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}
		// orthographic; screen origin at the bottom left
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			// The given z is returned unchanged and the camera's rotation is ignored, while Unity
			// treats z as a distance in front of the camera.
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	// a screen-space canvas: it stays with the main camera
	public class Canvas : Behaviour
	{
		internal static void FollowCamera()
		{
			Camera cam = Camera.main;
			if (!cam) return;
			foreach (GameObject g in Engine.FindAllActive(g => true))
				if (g.GetComponent<Canvas>()) g.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, 0);
		}
	}

	public class CanvasGroup : Behaviour
	{
		float a = 1;
		// kept in 0..1 as Unity does
		public float alpha { get => a; set => a = System.Math.Clamp(value, 0, 1); }
		public bool interactable = true;
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal Dictionary<string, int> ints = new Dictionary<string, int>();
		internal string state = "";
		internal float stateTime;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void SetInteger(string name, int value) => ints[name] = value;
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			stateTime = normalizedTime;
		}
		// hash 0: the current state
		public void Play(int stateNameHash, int layer, float normalizedTime) => stateTime = normalizedTime;
	}

	public class Animation : Behaviour { }

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	// plays for its clip's length
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		bool playing;
		float start;
		public void Play() => PlayDelayed(0);
		public void PlayDelayed(float delay)
		{
			playing = true;
			start = Time.time + delay;
		}
		public void Stop() => playing = false;
		public bool isPlaying => playing && (clip == null || Time.time < start + clip.length);
	}

	public class Sprite : Object { }

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
