/*
 * Scrolls the main texture sideways over time; the offset keeps growing at scrollSpeed per second,
 * 0.5 by default.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ScrollTexture : MonoBehaviour
{
    public float scrollSpeed;

    public ScrollTexture()
    {
        this.scrollSpeed = 0.5f;
    }

    public virtual void Update()
    {
        float offset = (Time.time * scrollSpeed);
        this.renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0f));
    }

    public virtual void Main()
    {
    }
}
