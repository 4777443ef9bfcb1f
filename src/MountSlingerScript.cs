/// <summary>
/// Animates a rider on myMount. Each fixed step it plays "fight" while a battle has started, nobody
/// has won, lost or drawn, and the mount's UnitScript reports inPosition; in every other case it
/// plays "idle".
/// </summary>
[System.Serializable]
public class MountSlingerScript : UnityEngine.MonoBehaviour {
    
    public UnityEngine.GameObject myMount;
    
    public virtual void Start() {
        // Random speeds per instance keep riders out of step: walk and idle run at 1.00 to 1.99
        // and fight at 0.50 to 0.99, since integer Range excludes the top value.
        this.animation["walk"].speed = (UnityEngine.Random.Range(100, 200) * 0.01f);
        this.animation["idle"].speed = (UnityEngine.Random.Range(100, 200) * 0.01f);
        this.animation["fight"].speed = (UnityEngine.Random.Range(50, 100) * 0.01f);
    }
    
    public virtual void FixedUpdate() {
        bool truthy = true;
        if ((!BattleScript.win && !BattleScript.lose && !BattleScript.draw)) {
            if (((BattleScript.startFight == truthy) && ((UnitScript)(this.myMount.GetComponent(typeof(UnitScript)))).inPosition)) {
                this.animation.Play("fight");
            }
            else {
                this.animation.Play("idle");
            }
            if ((BattleScript.startFight == false)) {
                this.animation.Play("idle");
            }
        }
        else {
            this.animation.Play("idle");
        }
    }
    
    public virtual void Main() {
    }
}
