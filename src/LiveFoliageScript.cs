/// <summary>
/// Shows a plant only in its own time of day, as read from DayScript.Day: a plant that is not
/// nocturnal shows by day and a nocturnal one by night. Start sets the right size at once and gives
/// a random yaw. Update, on each change of day state, waits a random 0 to 99 frames and then grows
/// or shrinks the plant by 0.01 per axis each frame. The renderer is hidden once the x scale
/// reaches 0.
/// </summary>
[System.Serializable]
public class LiveFoliageScript : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Whether the plant should be shown now; Update flips it when DayScript.Day changes against
    /// nocturnal.
    /// </summary>
    private bool myOn;
    
    /// <summary>
    /// Frames left before the scale starts to move; 0 means the size is moving or resting at its
    /// limit.
    /// </summary>
    private int myCount;
    
    public bool nocturnal;
    
    public virtual void Start() {
        // Integer Range excludes the top value, so the yaw is 0 to 358 degrees.
        int randy = UnityEngine.Random.Range(0, 359);
        UnityEngine.Vector3 angles;
        angles = this.transform.eulerAngles;
        angles.y = randy;
        this.transform.eulerAngles = angles;
        // Start snaps the scale to 0 or 1 with no delay, so a plant placed in its own time appears
        // at full size immediately.
        if (DayScript.Day) {
            if (this.nocturnal) {
                this.gameObject.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
                this.myOn = false;
                this.myCount = 0;
            }
            else {
                this.gameObject.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                this.myOn = true;
            }
        }
        else {
            if (!this.nocturnal) {
                this.gameObject.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
                this.myOn = false;
                this.myCount = 0;
            }
            else {
                this.gameObject.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                this.myOn = true;
            }
        }
    }
    
    public virtual void Update() {
        bool truthy = true;
        if (DayScript.Day) {
            if (this.nocturnal) {
                if (this.myOn) {
                    this.myOn = false;
                    // Each flip starts a fresh delay of 0 to 99 frames, so plants of one kind
                    // change at different moments.
                    this.myCount = UnityEngine.Random.Range(0, 100);
                }
            }
            else {
                if (this.myOn) {
                }
                else {
                    this.myOn = true;
                    this.myCount = UnityEngine.Random.Range(0, 100);
                }
            }
        }
        else {
            if (this.nocturnal) {
                if (this.myOn) {
                }
                else {
                    this.myOn = true;
                    this.myCount = UnityEngine.Random.Range(0, 100);
                }
            }
            else {
                if (this.myOn == truthy) {
                    this.myOn = false;
                    this.myCount = UnityEngine.Random.Range(0, 100);
                }
                else {
                }
            }
        }
        // Counting down before the check means a delay of 1 starts the change in the same frame: 1
        // becomes 0 and the scale moves at once.
        if ((this.myCount > 0)) {
            this.myCount = (this.myCount - 1);
        }
        if ((this.myCount == 0)) {
            if (this.myOn) {
                // From 0, a hundred steps of 0.01 reach about full size, so a change takes about
                // 100 frames after its delay.
                if ((this.gameObject.transform.localScale.x < 1)) {
                    float growX;
                    UnityEngine.Vector3 growScaleX;
                    growX = (this.gameObject.transform.localScale.x + 0.01f);
                    growScaleX = this.gameObject.transform.localScale;
                    growScaleX.x = growX;
                    this.gameObject.transform.localScale = growScaleX;
                    float growY;
                    UnityEngine.Vector3 growScaleY;
                    growY = (this.gameObject.transform.localScale.y + 0.01f);
                    growScaleY = this.gameObject.transform.localScale;
                    growScaleY.y = growY;
                    this.gameObject.transform.localScale = growScaleY;
                    float growZ;
                    UnityEngine.Vector3 growScaleZ;
                    growZ = (this.gameObject.transform.localScale.z + 0.01f);
                    growScaleZ = this.gameObject.transform.localScale;
                    growScaleZ.z = growZ;
                    this.gameObject.transform.localScale = growScaleZ;
                }
            }
            else {
                if ((this.gameObject.transform.localScale.x > 0)) {
                    float shrinkX;
                    UnityEngine.Vector3 shrinkScaleX;
                    shrinkX = (this.gameObject.transform.localScale.x - 0.01f);
                    shrinkScaleX = this.gameObject.transform.localScale;
                    shrinkScaleX.x = shrinkX;
                    this.gameObject.transform.localScale = shrinkScaleX;
                    float shrinkY;
                    UnityEngine.Vector3 shrinkScaleY;
                    shrinkY = (this.gameObject.transform.localScale.y - 0.01f);
                    shrinkScaleY = this.gameObject.transform.localScale;
                    shrinkScaleY.y = shrinkY;
                    this.gameObject.transform.localScale = shrinkScaleY;
                    float shrinkZ;
                    UnityEngine.Vector3 shrinkScaleZ;
                    shrinkZ = (this.gameObject.transform.localScale.z - 0.01f);
                    shrinkScaleZ = this.gameObject.transform.localScale;
                    shrinkScaleZ.z = shrinkZ;
                    this.gameObject.transform.localScale = shrinkScaleZ;
                }
            }
            // This is checked only while the count is 0, so the renderer keeps its last state
            // during a delay.
            if ((this.gameObject.transform.localScale.x <= 0)) {
                this.renderer.enabled = false;
            }
            else {
                this.renderer.enabled = true;
            }
        }
    }
    
    public virtual void Main() {
    }
}
