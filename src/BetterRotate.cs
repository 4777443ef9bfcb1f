/*
 * Each physics step, rotates the object about every enabled local axis, using Y when none is
 * enabled, at a speed randomized once in Start.
 */
using System;
using UnityEngine;



//  Smooth rotation around an axis


[Serializable]
public class BetterRotate : MonoBehaviour {
	public bool xAngle;
	public bool yAngle;
	public bool zAngle;
	public float mySpeed;
	
	public override void  Start (){
		if (this.xAngle == false && this.yAngle == false && this.zAngle == false) {
			this.yAngle = true;
		}
		// The int overload of Random.Range excludes its upper bound, so this adds 0 to 1.0 in 0.1
		// steps before dividing by 10. For example, mySpeed 20 plus 0.5 gives 2.05 degrees per
		// second.
		this.mySpeed += UnityEngine.Random.Range(0, 11) * 0.1F;
		this.mySpeed /= 10;
	}
	
	/// <summary>
	/// Rotate takes degrees, and multiplying by fixedDeltaTime makes mySpeed a per-second rate.
	/// </summary>
	public override void  FixedUpdate (){
		if (this.xAngle == true) {
			((UnityEngine.MonoBehaviour)this).transform.Rotate(this.mySpeed * Time.fixedDeltaTime, 0, 0);
		}
		if (this.yAngle == true) {
			((UnityEngine.MonoBehaviour)this).transform.Rotate(0, this.mySpeed * Time.fixedDeltaTime, 0);
		}
		if (this.zAngle == true) {
			((UnityEngine.MonoBehaviour)this).transform.Rotate(0, 0, this.mySpeed * Time.fixedDeltaTime);
		}
	}
	
	public override void  Main (){
	}
}
