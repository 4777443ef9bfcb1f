/*
 * At Start, sets a fixed 0.5 scale on X and Z and a random height scale between 0.6 and 1.0.
 */
using System;
using UnityEngine;



[Serializable]
public class BoreanPineScript : MonoBehaviour {
   
   public override void  Start (){
      ((UnityEngine.MonoBehaviour)this).gameObject.transform.localScale = new Vector3(0.5F, UnityEngine.Random.Range(0.6F, 1.0F), 0.5F);
   }
   
   public override void  Main (){
   }
}
