using System;
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
	public virtual void Cast_Spell(int unitClass, GameObject caster, int ability, int slot)
	{
	}
}
