// A stand-in for the Unity engine: keys and mouse, fed by the player.
namespace UnityEngine
{
	public enum KeyCode { LeftShift, RightShift }

	public static class Input
	{
		static string Name(KeyCode key) { return key == KeyCode.LeftShift ? "left shift" : "right shift"; }
		public static bool GetKey(string key) { return PlayerLoop.keysHeld.Contains(key) || PlayerLoop.keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string key) { return PlayerLoop.keysDown.Contains(key); }
		public static bool GetKeyUp(string key) { return PlayerLoop.keysUp.Contains(key); }
		public static bool GetMouseButton(int button) { return PlayerLoop.mouseDown == button; }
		/// <summary>
		/// This is the same test as GetMouseButton here; Unity's is true only on the release frame.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return PlayerLoop.mouseDown == button; }
		public static Vector3 mousePosition { get { return PlayerLoop.mousePosition; } }
	}
}
