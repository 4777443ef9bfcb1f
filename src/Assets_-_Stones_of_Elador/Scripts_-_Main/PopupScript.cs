using System;
using UnityEngine;

[Serializable]
public class PopupScript : MonoBehaviour
{
	public Vector3 startPos;

	public Vector3 endPos;

	public float mySpeed = 0.05f;

	public int status;

	public Vector3 screen;

	[NonSerialized]
	public static string[] StatusText = new string[] { string.Empty, "Attack Up", "Attack Down", "Defense Up", "Defense Down", "Faltering", "Zealous", "Damage Over Time", "Stunned" };

	public virtual void Awake()
	{
		startPos = transform.position;
		endPos = transform.position + new Vector3(0f, 3f, 0f);
	}

	public virtual void FixedUpdate()
	{
		startPos = transform.position;
		screen = Camera.main.WorldToScreenPoint(transform.position);
		if (startPos != endPos)
		{
			transform.position = Vector3.MoveTowards(transform.position, endPos, mySpeed);
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = BattleScript.battleSkin;
		GUI.Box(new Rect(screen.x, Screen.height - screen.y, 25f, 25f), StatusText[status], "Damage");
	}

	public virtual void Main()
	{
	}
}
