// Plain stand-in for the Unity engine API: GUI, physics, camera and audio components, with only
// the members the game, its host and its tests call. Nothing is drawn and physics is not
// simulated: these hold the values that scripts or the host set.
namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The position is a fraction of the screen; the inset is in pixels.
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIText : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding;
	}

	public class RectOffset
	{
		public RectOffset(int left, int right, int top, int bottom) { }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		// True in the frame the left button goes down inside the rect; GUI y runs from the top.
		public static bool Button(Rect position, string text, GUIStyle style = null) =>
			Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class Collider : Component
	{
	}

	public struct WheelHit
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm, radius, suspensionDistance;
		public bool isGrounded;
		public Vector3 center;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return false;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float drag, angularDrag;
		public Vector3 centerOfMass, velocity, angularVelocity;

		// Turns the body for one physics step, with unit mass.
		public void AddRelativeTorque(Vector3 torque) => angularVelocity += transform.rotation * torque * Time.deltaTime;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(new Ray(), out hit);
	}

	// Screen and world conversions are the identity.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (var o in Engine.Objects)
				{
					var camera = o.GetComponent<Camera>();
					if (camera && o.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray();
		public Vector3 WorldToScreenPoint(Vector3 position) => position;
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}
}
