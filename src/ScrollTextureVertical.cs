/*
 * Scrolls the main texture vertically, with the offset computed fresh from total elapsed time each
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class ScrollTextureVertical : MonoBehaviour {
	public float scrollSpeed = 0.5f;
	
	public override void Update () {
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
	}
	public override void Main() {
	}
}
