/*
 * Serializable record of one slot's position, rotation, placed objects and class number.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ClassSlotBuildings
{
    public Vector3 MyPos;
    public Quaternion MyRot;
    public GameObject MyObj;
    public GameObject ExtraObj;
    public int MyClass;
}
