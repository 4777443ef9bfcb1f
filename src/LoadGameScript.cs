/// <summary>
/// Loads "The Town" as soon as the object starts.
/// </summary>
[System.Serializable]
public class LoadGameScript : UnityEngine.MonoBehaviour {
    
    public virtual void Start() {
        UnityEngine.Application.LoadLevel("The Town");
    }
    
    public virtual void Main() {
    }
}
