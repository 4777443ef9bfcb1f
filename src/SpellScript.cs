/*
 * Component that offers a CastSpell method taking a spell number, with an empty body.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SpellScript : MonoBehaviour
{
    public virtual void CastSpell(int Spell)
    {
    }

    public virtual void Main()
    {
    }
}
