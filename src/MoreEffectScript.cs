/// <summary>
/// Plays the object's animation on Awake and stops it while the battle is paused. It plays again
/// when the "pause" key is released with no pause in force.
/// </summary>
[System.Serializable]
public class MoreEffectScript : UnityEngine.MonoBehaviour {
    
    public virtual void Awake() {
        this.animation.Play();
    }
    
    public virtual void Update() {
        bool truthy = true;
        if (BattleScript.pausefight == truthy) {
            this.animation.Stop();
        }
        if ((UnityEngine.Input.GetKeyUp("pause") && !BattleScript.pausefight)) {
            this.animation.Play();
        }
        // The pause check keeps an animation stopped by a pause from counting as finished; outside
        // a pause, a finished animation destroys the object.
        if ((!this.animation.isPlaying && !BattleScript.pausefight)) {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Main() {
    }
}
