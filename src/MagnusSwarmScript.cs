/// <summary>
/// Each frame, sets the particle emitter's maximum emission to 200 only while
/// BattleScript.SwarmAttack is 1 and the game is not in town; in every other case it is 0.
/// </summary>
[System.Serializable]
public class MagnusSwarmScript : UnityEngine.MonoBehaviour {
    
    public virtual void Update() {
        if ((BattleScript.SwarmAttack == 1)) {
            if (WorldStats.intown) {
                this.gameObject.particleEmitter.maxEmission = 0;
            }
            else {
                this.gameObject.particleEmitter.maxEmission = 200;
            }
        }
        else {
            this.gameObject.particleEmitter.maxEmission = 0;
        }
    }
    
    public virtual void Main() {
    }
}
