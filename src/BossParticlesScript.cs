/*
 * Every frame, turns the particle emitter on while BattleScript.VillainObject exists or
 * ArmySpawnScript.BG equals 5, and off otherwise.
 */
using System;
using UnityEngine;



[Serializable]
public class BossParticlesScript : MonoBehaviour {
   
   public override void  Update (){
      if (BattleScript.VillainObject != null || ArmySpawnScript.BG == 5) {
         ((UnityEngine.MonoBehaviour)this).GetComponent<ParticleEmitter>().emit = true;
      } else {
         ((UnityEngine.MonoBehaviour)this).GetComponent<ParticleEmitter>().emit = false;
      }
   }
   
   public override void  Main (){
   }
}
