/*
 * Scrolls this renderer's main texture diagonally, adding a fixed amount each physics step.
 */
using UnityEngine;

[System.Serializable]
public class ScrollTextureDiagonal : MonoBehaviour {
	public float scrollSpeed = 0.5f;
	/// <summary>
	/// speed is static, so every instance adds to one shared offset, and more instances scroll
	/// faster.
	/// </summary>
	[System.NonSerialized]
	public static float speed;
	
	public override void FixedUpdate () {
		speed += Time.fixedDeltaTime * scrollSpeed;
		
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(speed, speed));
	}
	public override void Main() {
	}
}
