/*
 * Every frame, turns the object toward the main camera about the vertical axis only, using its own
 * height, then tilts it 90° about X.
 */
using System;
using UnityEngine;



[Serializable]
public class BillboardScript : MonoBehaviour {
   
   public override void  Update (){
      ((UnityEngine.MonoBehaviour)this).transform.LookAt(new Vector3(Camera.main.transform.position.x, ((UnityEngine.MonoBehaviour)this).transform.position.y, Camera.main.transform.position.z));
      ((UnityEngine.MonoBehaviour)this).transform.Rotate(90, 0, 0);
   }
   
   public override void  Main (){
   }
}
