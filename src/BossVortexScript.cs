/*
 * Plays a boss-victory sequence. Each physics step drains myLife, and at zero fades the sound,
 * particle bursts and light while the static Win timer climbs to 20. After that it plays the
 * victory audio, fades in a black overlay and slides the victory image up. OnGUI draws that image
 * once Win reaches 20; its button clears isWinning, sets hasWon and calls BattleScript.EndBattle.
 */
using System;
using UnityEngine;



[Serializable]
public class BossVortexScript : MonoBehaviour {
   
   public Int32 myLife;
   [NonSerialized] public static Boolean isWinning;
   public GUISkin myGUI;
   [NonSerialized] public static Single Win;
   [NonSerialized] public static Boolean hasWon;
   public GameObject blackFade;
   public Single fade;
   public Texture2D Victory;
   public Single spotY;
   public GameObject PlayVictory;
   public GameObject Burst1;
   public GameObject Burst2;
   public GameObject Burst3;
   public GameObject Burst4;
   private Single lifeDrain;
   
   /// <summary>
   /// spotY starts 100 px below the screen bottom, so the image begins off-screen.
   /// </summary>
   public BossVortexScript (){
      this.spotY = Screen.height + 100;
   }
   
   public override void  FixedUpdate (){
      // SelectedFormation is forced to 0 on every step, before and after the drain.
      BattleScript.SelectedFormation = 0;
      if (this.myLife > 0) {
         isWinning = true;
         // lifeDrain keeps the fractional part and only whole points are subtracted. For example,
         // fixedDeltaTime 0.02 adds 0.1 per step, so myLife drops by one every tenth step.
         this.lifeDrain += Time.fixedDeltaTime * 5.0F;
         int wholeDrain = (int)this.lifeDrain;
         this.myLife -= wholeDrain;
         this.lifeDrain -= wholeDrain;
      } else {
         if (this.audio.volume > 0) {
            this.audio.volume -= Time.fixedDeltaTime * 0.5F;
         }
         this.Burst1.particleEmitter.emit = false;
         this.Burst2.particleEmitter.emit = false;
         this.Burst3.particleEmitter.emit = false;
         this.Burst4.particleEmitter.emit = false;
         if (this.light.range > 0) {
            this.light.range -= 2;
         }
         if (this.light.color.r > 0) {
            Color lightColor = this.light.color;
            lightColor.r = this.light.color.r - Time.fixedDeltaTime * 0.5F;
            this.light.color = lightColor;
            lightColor = this.light.color;
            lightColor.g = this.light.color.g - Time.fixedDeltaTime * 0.5F;
            this.light.color = lightColor;
            lightColor = this.light.color;
            lightColor.b = this.light.color.b - Time.fixedDeltaTime * 0.5F;
            this.light.color = lightColor;
         }
         // Win rises 5 per second, so it takes about 4 seconds to go from 0 to 20.
         if (BossVortexScript.Win < 20) {
            BossVortexScript.Win += Time.fixedDeltaTime * 5;
         } else {
            if (this.PlayVictory.audio.isPlaying == false) {
               this.PlayVictory.audio.Play();
            }
            if (this.fade < 1) {
               this.fade += 0.01F;
            }
            Color fadeColor = this.blackFade.guiTexture.color;
            fadeColor.a = this.fade;
            this.blackFade.guiTexture.color = fadeColor;
            this.blackFade.transform.position = Vector3.zero;
            Debug.Log(this.spotY);
            // The image rises 40 px per second until its top reaches 287 px above the screen's
            // vertical middle.
            if (this.spotY > -287 + Screen.height / 2) {
               this.spotY -= Time.fixedDeltaTime * 40;
            }
         }
      }
   }
   
   public override void  OnGUI (){
      GUI.skin = this.myGUI;
      if (BossVortexScript.Win >= 20) {
         GUI.depth = -4;
         GUI.DrawTexture(new Rect(-350 + Screen.width / 2, this.spotY, 700, 474), this.Victory);
         // The button's position is tied to spotY, so it slides up together with the image.
         if (GUI.Button(new Rect(250 + Screen.width / 2, this.spotY + 424, 100, 50), "Huzzah!") == true) {
            BossVortexScript.isWinning = false;
            BossVortexScript.hasWon = true;
            BattleScript.EndBattle();
         }
      }
   }
   
   public override void  Main (){
   }
}
