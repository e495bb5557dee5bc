// Stand-in for the Unity engine: camera, animator, audio, sprites and screen as plain parameter
// stores; there is no renderer, no animation clip and no sound device here. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		[System.NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[System.NonSerialized] internal readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) => triggers.Add(name);

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;

		public static int height { get; private set; } = 1080;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	// An orthographic camera centred on its position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;

		public float aspect => Screen.width / (float)Screen.height;

		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x * 2 - 1) * orthographicSize * aspect, centre.y + (position.y * 2 - 1) * orthographicSize, position.z);
		}
	}

	public static class StaticBatchingUtility
	{
		// Nothing to batch without a renderer.
		public static void Combine(GameObject staticBatchRoot) { }
	}
}
