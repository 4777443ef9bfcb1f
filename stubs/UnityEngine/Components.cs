// A stand-in for the Unity engine: the engine's components. Nothing is drawn and no sound is played;
// each keeps the values it is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Component
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	// The placeholders carry no clips, so nothing ever plays.
	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying { get { return false; } }
		public bool Play() { return false; }
		public bool Play(string clip) { return false; }
		public void Stop() { }
		public AnimationState this[string clip]
		{
			get
			{
				if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
		public void SetTextureOffset(string property, Vector2 offset) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public enum LightShadows { None, Hard }

	public class Light : Component
	{
		public Color color = new Color(1, 1, 1, 1);
		public float intensity = 1f;
		public float range = 10f;
		public float shadowBias;
		public LightShadows shadows;
	}

	public class Camera : Component
	{
		public Color backgroundColor;

		// The first live object that has a camera.
		public static Camera main { get { return PlayerLoop.First<Camera>(); } }

		// A plain projection: 20 pixels a unit around the camera's position, y up as Unity's screen space.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2 + (p.x - c.x) * 20f, Screen.height / 2 + (p.y - c.y + p.z - c.z) * 20f, Vector3.Distance(p, c));
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float maxEmission;
	}

	public class GUITexture : Component
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class TerrainData
	{
		public float wavingGrassAmount;
		public float wavingGrassSpeed;
	}

	public class Terrain : Component
	{
		public float detailObjectDensity = 1f;
		public float detailObjectDistance = 80f;
		public TerrainData terrainData = new TerrainData();
		public void Flush() { }

		// The terrain of the scene, where one stands.
		public static Terrain activeTerrain { get { return PlayerLoop.First<Terrain>(); } }
	}
}
