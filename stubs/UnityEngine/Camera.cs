// Stand-in for UnityEngine's Camera and Screen: an orthographic mapping between the 1280x720 screen and the world.
namespace UnityEngine
{
	public static class Screen
	{
		static int w = 1280, h = 720;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		/// <summary>
		/// The fullscreen flag is ignored here.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			// The camera's rotation and rect are ignored here, unlike Unity, and z is the world z
			// offset from the camera.
			return new Vector3(d.x / (2 * HalfWidth) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			Vector3 origin = new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z);
			return new Ray(origin, Vector3.forward);
		}
	}
}
