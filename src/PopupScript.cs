/*
 * Draws a 25-pixel status label in the battle skin's "Damage" style at the popup's screen point,
 * using status as an index into StatusText. Screen y is flipped because GUI coordinates grow
 * downward.
 */
using System;
using UnityEngine;

[Serializable]
public class PopupScript : DamageSpawnScript
{
	public int status;

	[NonSerialized]
	public static string[] StatusText = new string[] { string.Empty, "Attack Up", "Attack Down", "Defense Up", "Defense Down", "Faltering", "Zealous", "Damage Over Time", "Stunned" };

	public override void OnGUI()
	{
		GUI.skin = BattleScript.battleSkin;
		GUI.Box(new Rect(screen.x, Screen.height - screen.y, 25f, 25f), StatusText[status], "Damage");
	}
}
