/*
 * Plays one animation, and once the Animation component has stopped playing it spawns myBlast at
 * the same pose and destroys itself.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class ExplodeMe : MonoBehaviour
{
	public float mySpeed;

	public string myAnim;

	public int myLoops;

	public GameObject myBlast;

	public int myChains;

	public bool fuzzySpeed;

	private GameObject myPuppet;

	private GameObject explodeChain;

	public virtual void Awake()
	{
		// A zero speed becomes 1 and an empty name becomes idle; fuzzySpeed varies the speed by up
		// to 20 percent either way.
		if (mySpeed == 0)
		{
			mySpeed = 1f;
		}
		if (myAnim == string.Empty)
		{
			myAnim = "idle";
		}
		if (animation[myAnim] != null)
		{
			if (!fuzzySpeed)
			{
				animation[myAnim].speed = mySpeed;
			}
			else
			{
				animation[myAnim].speed = UnityEngine.Random.Range(mySpeed * 0.8f, mySpeed * 1.2f);
			}
			animation.Play(myAnim);
		}
	}

	public virtual void Update()
	{
		if (!animation.isPlaying)
		{
			myPuppet = (GameObject) UnityEngine.Object.Instantiate(myBlast, transform.position, transform.rotation);
			// The count drops by one per generation; a parent with 0 leaves the spawned blast with
			// its own prefab value.
			if (myChains > 0)
			{
				((ExplodeMe) myPuppet.GetComponentInChildren(typeof(ExplodeMe))).myChains = myChains - 1;
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
