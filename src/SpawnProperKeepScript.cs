/*
 * On start, creates one of four keep prefabs at this object's position and rotation according to
 * the global keep level, then scales it evenly by myScale.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SpawnProperKeepScript : MonoBehaviour
{
    public GameObject woodKeep;
    public GameObject stoneKeep;
    public GameObject ironKeep;
    public GameObject arcaneKeep;
    public float myScale;
    private GameObject keep;

    public virtual void Start()
    {
        // A level of zero is treated as level 1 and written back to the global state, so the wood
        // keep is the default.
        if ((WorldStats.KeepLevel == 0)) WorldStats.KeepLevel = 1;
        if ((WorldStats.KeepLevel == 1)) keep = (GameObject) UnityEngine.Object.Instantiate(woodKeep, this.transform.position, this.transform.rotation);
        if ((WorldStats.KeepLevel == 2)) keep = (GameObject) UnityEngine.Object.Instantiate(stoneKeep, this.transform.position, this.transform.rotation);
        if ((WorldStats.KeepLevel == 3)) keep = (GameObject) UnityEngine.Object.Instantiate(ironKeep, this.transform.position, this.transform.rotation);
        if ((WorldStats.KeepLevel == 4)) keep = (GameObject) UnityEngine.Object.Instantiate(arcaneKeep, this.transform.position, this.transform.rotation);
        // A zero scale would flatten the keep, so an unset scale defaults to 1.
        if ((myScale == 0)) myScale = 1f;
        keep.transform.localScale = new Vector3(myScale, myScale, myScale);
    }

    public virtual void Main()
    {
    }
}
