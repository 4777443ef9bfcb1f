/*
 * Removes a scorch object once both battle slots it covers are unscorched: pos 1, 2 and 3 watch
 * Scorched entries 7 and 10, 8 and 11, and 9 and 12.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ScorchScript : MonoBehaviour
{
    public int pos;

    public virtual void Update()
    {
        if (((pos == 1) && ((BattleScript.Scorched[7] == 0) && (BattleScript.Scorched[10] == 0)))) UnityEngine.Object.Destroy(this.gameObject);
        if (((pos == 2) && ((BattleScript.Scorched[8] == 0) && (BattleScript.Scorched[11] == 0)))) UnityEngine.Object.Destroy(this.gameObject);
        if (((pos == 3) && ((BattleScript.Scorched[9] == 0) && (BattleScript.Scorched[12] == 0)))) UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
