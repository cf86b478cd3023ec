// Stand-in for the Unity 4 engine's camera, screen elements, sound and social platform (the engine
// is a host these machines lack). Art and audio are blank placeholders that have only a name.
using System;

namespace UnityEngine
{
	// A perspective camera placed by its transform.
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		public static Camera main { get { foreach (Camera c in Engine.Active<Camera>()) return c; return null; } }
		public static Camera mainCamera { get { return main; } }

		// The way through a screen point, one unit deep.
		Vector3 Direction(Vector3 screenPoint)
		{
			float focal = Screen.height / 2f / Mathf.Tan(fieldOfView / 2 / Mathf.Rad2Deg);
			return transform.rotation * new Vector3((screenPoint.x - Screen.width / 2f) / focal, (screenPoint.y - Screen.height / 2f) / focal, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, Direction(position));
		}

		// z is the depth in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + Direction(position) * position.z;
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset { get; set; }
		public Material material = new Material();
	}

	public sealed class Material : Object
	{
		public Color color = Color.white;
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public sealed class Font : Object
	{
	}

	public enum FontStyle { Normal, Bold }

	public enum TextAnchor { MiddleCenter }

	public sealed class AudioClip : Object
	{
	}

	// Playing prints the clip's name.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("Sound: " + clip.name + (AudioListener.volume == 0 ? " (muted)" : ""));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
