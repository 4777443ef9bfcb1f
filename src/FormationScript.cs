/*
 * Places one formation slot object (index posclass, laid out for 1 to 12) every frame at a fixed
 * offset from the AllPosition anchor of a BattleScript, choosing among nine layouts by the static
 * BattleScript.BattleShape, and publishes the resulting position and rotation into the shared
 * static arrays BattleScript.FormationVector and RotationVector at index posclass. In every layout
 * slots 1 to 6 get a yaw between 45 and 135 degrees and slots 7 to 12 between 225 and 315, so the
 * two groups of six face each other across the x axis. For friendly slots, FixedUpdate sets the
 * material alpha from whether BattleScript.PositionObject holds a unit for the slot, and
 * OnMouseOver turns left and right clicks into selection and swap requests. The private counter go
 * ties OnMouseOver, Update and OnGUI together: hovering raises it, Update lowers it, and OnGUI
 * draws the unit's stat bars and type icons only while it is above zero or the slot is the
 * selected one.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// One component per formation slot. Every callback reads or writes BattleScript.FormationVector,
/// RotationVector or PositionObject at index posclass, so posclass must be a valid index into each
/// of those arrays.
/// </summary>
[System.Serializable]
public class FormationScript : MonoBehaviour
{
    /// <summary>
    /// Must be assigned and must carry a BattleScript, because Update reads its AllPosition
    /// transform at the start of every frame before doing anything else.
    /// </summary>
    public GameObject battle;
    public string posname;
    /// <summary>
    /// Slot number. Values 1 to 12 get a layout position and yaw in every shape; any other value
    /// leaves the transform where it is, but it is still used as the array index in Awake, Update,
    /// FixedUpdate and OnGUI.
    /// </summary>
    public int posclass;
    /// <summary>
    /// Gates FixedUpdate's alpha change and both click actions in OnMouseOver; OnGUI draws the bars
    /// whatever its value.
    /// </summary>
    public bool posfriendly;
    /// <summary>
    /// Assigned to GUI.skin at the start of OnGUI, so the named styles StatBackdrop, SpecialHealth,
    /// StaminaBar, Healthbar, AggroHealth and DefendHealth are resolved against this skin.
    /// </summary>
    public GUISkin MySkin;
    /// <summary>
    /// tempHP through tempMaxTimer are copied from the slot unit's UnitScript in OnGUI only while
    /// the bars are drawn; at other times they keep their last copied values.
    /// </summary>
    public float tempHP;
    public float tempMaxHP;
    public float tempStamina;
    public float tempMaxStamina;
    public float tempTimer;
    public float tempMaxTimer;
    /// <summary>
    /// The three ratio fields hold bar widths in pixels, each 50 times a fraction, and 50 is the
    /// backdrop width, so a fraction of 1 exactly fills its backdrop.
    /// </summary>
    public float healthRatio;
    public float attackRatio;
    public float staminaRatio;
    /// <summary>
    /// Alpha written into the material color by FixedUpdate; it starts at 0 until the first
    /// FixedUpdate of a friendly slot.
    /// </summary>
    public float glow;
    /// <summary>
    /// Hover counter shared by three callbacks: OnMouseOver adds 10 while it is below 12, Update
    /// subtracts 1 and then 5 while it is above zero, and OnGUI draws the bars while it is above
    /// zero.
    /// </summary>
    private int go = 0;
    /// <summary>
    /// Anchor copied from AllPosition at the start of each Update; every layout offset below is
    /// added to it.
    /// </summary>
    private Vector3 Base;
    /// <summary>
    /// Publishes the slot's starting pose before the first Update, so FormationVector and
    /// RotationVector hold this slot's scene placement before any layout has been applied.
    /// </summary>
    public virtual void Awake()
    {
        {
            var __my_0 = this.transform;
            // When the transform compares equal to null, the zero vector is stored in place of a
            // position.
            var __filtered_0 = __my_0 != null ? __my_0.position : default(Vector3);
            BattleScript.FormationVector[posclass] = __filtered_0;
        }
        {
            var __my_1 = this.transform;
            // default(Quaternion) has all four components zero, which is not the identity
            // rotation, so that fallback does not stand for "no rotation".
            var __filtered_1 = __my_1 != null ? __my_1.rotation : default(Quaternion);
            BattleScript.RotationVector[posclass] = __filtered_1;
        }
    }

    /// <summary>
    /// Each frame: read the anchor, decay go, record the current pose, then, for the active
    /// BattleShape, move and turn this slot to its layout entry and record the new pose; go decays
    /// once more at the end.
    /// </summary>
    public virtual void Update()
    {
        // GetComponent is called every frame. Reading the anchor first means all offsets below use
        // this frame's AllPosition. Example: AllPosition at (100, 0, 50), shape 1, slot 5 ends at
        // (-8, 0, 0) + (100, 0, 50) = (92, 0, 50).
        Base = battle.GetComponent<BattleScript>().AllPosition.transform.position;
        // First of two decrements; together with the one at the end of Update, go drops by 6 per
        // frame while it stays positive.
        if (go > 0) { go -= 1; };
        {
            // This write stores the pose left from the previous frame. When BattleShape is 1 to 9
            // the matching block below overwrites it; for any other value it is the only write
            // this frame and the transform is not moved.
            var __my_2 = this.transform;
            var __filtered_2 = __my_2 != null ? __my_2.position : default(Vector3);
            BattleScript.FormationVector[posclass] = __filtered_2;
        }
        {
            // Stores the rotation as a quaternion, not as euler angles, so readers get the
            // transform's full orientation.
            var __my_3 = this.transform;
            var __filtered_3 = __my_3 != null ? __my_3.rotation : default(Quaternion);
            BattleScript.RotationVector[posclass] = __filtered_3;
        }
        // Layout 1 is a plain grid. The z offsets 10, 0 and -10 form three rows; slots 1 to 3
        // stand at x = -3, slots 4 to 6 at x = -8, slots 7 to 9 at x = 3 and slots 10 to 12 at x =
        // 8, so the two inner columns are 6 apart. Only one shape block runs per frame, because
        // each tests BattleShape for a different value.
        if ((BattleScript.BattleShape == 1))
        {
            //oblique
            if ((posclass == 1))
            {
                {
                    // The y offset is 0 in every layout, so every slot takes the anchor's height.
                    var __p_0 = this.transform;
                    if (__p_0 != null)
                        __p_0.position = new Vector3(-3, 0, 10) + Base;
                }
                {
                    // Assigning eulerAngles replaces the whole rotation, so any x or z tilt is
                    // cleared every frame. Yaw 90 turns forward to +x, toward slots 7 to 12.
                    var __eu_0 = this.transform;
                    if (__eu_0 != null)
                        __eu_0.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //oblique
            if ((posclass == 2))
            {
                {
                    var __p_1 = this.transform;
                    if (__p_1 != null)
                        __p_1.position = new Vector3(-3, 0, 0) + Base;
                }
                {
                    var __eu_1 = this.transform;
                    if (__eu_1 != null)
                        __eu_1.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //oblique
            if ((posclass == 3))
            {
                {
                    var __p_2 = this.transform;
                    if (__p_2 != null)
                        __p_2.position = new Vector3(-3, 0, -10) + Base;
                }
                {
                    var __eu_2 = this.transform;
                    if (__eu_2 != null)
                        __eu_2.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line
            if ((posclass == 4))
            {
                {
                    // Slots 4 to 6 repeat slots 1 to 3 five units further along -x, keeping the
                    // second column directly behind the first.
                    var __p_3 = this.transform;
                    if (__p_3 != null)
                        __p_3.position = new Vector3(-8, 0, 10) + Base;
                }
                {
                    var __eu_3 = this.transform;
                    if (__eu_3 != null)
                        __eu_3.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line
            if ((posclass == 5))
            {
                {
                    var __p_4 = this.transform;
                    if (__p_4 != null)
                        __p_4.position = new Vector3(-8, 0, 0) + Base;
                }
                {
                    var __eu_4 = this.transform;
                    if (__eu_4 != null)
                        __eu_4.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line
            if ((posclass == 6))
            {
                {
                    var __p_5 = this.transform;
                    if (__p_5 != null)
                        __p_5.position = new Vector3(-8, 0, -10) + Base;
                }
                {
                    var __eu_5 = this.transform;
                    if (__eu_5 != null)
                        __eu_5.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //first line
            if ((posclass == 7))
            {
                {
                    // Yaw 270 turns forward to -x, so slots 7 to 9 face slots 1 to 3 across the 6
                    // unit gap.
                    var __p_6 = this.transform;
                    if (__p_6 != null)
                        __p_6.position = new Vector3(3, 0, 10) + Base;
                }
                {
                    var __eu_6 = this.transform;
                    if (__eu_6 != null)
                        __eu_6.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //first line
            if ((posclass == 8))
            {
                {
                    var __p_7 = this.transform;
                    if (__p_7 != null)
                        __p_7.position = new Vector3(3, 0, 0) + Base;
                }
                {
                    var __eu_7 = this.transform;
                    if (__eu_7 != null)
                        __eu_7.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //first line
            if ((posclass == 9))
            {
                {
                    var __p_8 = this.transform;
                    if (__p_8 != null)
                        __p_8.position = new Vector3(3, 0, -10) + Base;
                }
                {
                    var __eu_8 = this.transform;
                    if (__eu_8 != null)
                        __eu_8.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line
            if ((posclass == 10))
            {
                {
                    // Slots 10 to 12 repeat slots 7 to 9 five units further along +x, behind them
                    // relative to the facing direction.
                    var __p_9 = this.transform;
                    if (__p_9 != null)
                        __p_9.position = new Vector3(8, 0, 10) + Base;
                }
                {
                    var __eu_9 = this.transform;
                    if (__eu_9 != null)
                        __eu_9.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line
            if ((posclass == 11))
            {
                {
                    var __p_10 = this.transform;
                    if (__p_10 != null)
                        __p_10.position = new Vector3(8, 0, 0) + Base;
                }
                {
                    var __eu_10 = this.transform;
                    if (__eu_10 != null)
                        __eu_10.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line
            if ((posclass == 12))
            {
                {
                    var __p_11 = this.transform;
                    if (__p_11 != null)
                        __p_11.position = new Vector3(8, 0, -10) + Base;
                }
                {
                    var __eu_11 = this.transform;
                    if (__eu_11 != null)
                        __eu_11.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            {
                var __my_4 = this.transform;
                var __filtered_4 = __my_4 != null ? __my_4.position : default(Vector3);
                // Publishes the pose just placed, so anything reading the shared arrays after this
                // Update sees the layout position rather than the pose recorded at the top of the
                // frame.
                BattleScript.FormationVector[posclass] = __filtered_4;
            }
            {
                var __my_5 = this.transform;
                var __filtered_5 = __my_5 != null ? __my_5.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_5;
            }
        }
        // Layout 2 bends both sides. On the -x side the end slots stand forward of the centre (x =
        // -4 against -6 for slots 1 to 3, -7 against -11 for slots 4 to 6) and turn toward the z =
        // 0 row. On the +x side slot 8 sits at x = -3, across the anchor, facing slot 2 at x = -6
        // over a 3 unit gap.
        if ((BattleScript.BattleShape == 2))
        {
            //first line default
            if ((posclass == 1))
            {
                {
                    var __p_12 = this.transform;
                    // Yaw 135 gives forward (0.71, 0, -0.71): toward +x and toward the z = 0 row
                    // from z = 10.
                    if (__p_12 != null)
                        __p_12.position = new Vector3(-4, 0, 10) + Base;
                }
                {
                    var __eu_12 = this.transform;
                    if (__eu_12 != null)
                        __eu_12.eulerAngles = new Vector3(0, 135, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_13 = this.transform;
                    if (__p_13 != null)
                        __p_13.position = new Vector3(-6, 0, 0) + Base;
                }
                {
                    var __eu_13 = this.transform;
                    if (__eu_13 != null)
                        __eu_13.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_14 = this.transform;
                    if (__p_14 != null)
                        __p_14.position = new Vector3(-4, 0, -10) + Base;
                }
                {
                    var __eu_14 = this.transform;
                    // Yaw 45 gives forward (0.71, 0, 0.71), the mirror of slot 1 across the z = 0
                    // row.
                    if (__eu_14 != null)
                        __eu_14.eulerAngles = new Vector3(0, 45, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_15 = this.transform;
                    // Slots 4 and 6 sit at z = 13 and -13, three units wider than slots 1 and 3,
                    // with the same inward yaws.
                    if (__p_15 != null)
                        __p_15.position = new Vector3(-7, 0, 13) + Base;
                }
                {
                    var __eu_15 = this.transform;
                    if (__eu_15 != null)
                        __eu_15.eulerAngles = new Vector3(0, 135, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_16 = this.transform;
                    if (__p_16 != null)
                        __p_16.position = new Vector3(-11, 0, 0) + Base;
                }
                {
                    var __eu_16 = this.transform;
                    if (__eu_16 != null)
                        __eu_16.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_17 = this.transform;
                    if (__p_17 != null)
                        __p_17.position = new Vector3(-7, 0, -13) + Base;
                }
                {
                    var __eu_17 = this.transform;
                    if (__eu_17 != null)
                        __eu_17.eulerAngles = new Vector3(0, 45, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_18 = this.transform;
                    // Slot 7 stands on the anchor's x with yaw 315, forward (-0.71, 0, 0.71), so
                    // it turns away from the z = 0 row; slot 9 mirrors it with yaw 225.
                    if (__p_18 != null)
                        __p_18.position = new Vector3(0, 0, 8) + Base;
                }
                {
                    var __eu_18 = this.transform;
                    if (__eu_18 != null)
                        __eu_18.eulerAngles = new Vector3(0, 315, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_19 = this.transform;
                    if (__p_19 != null)
                        __p_19.position = new Vector3(-3, 0, 0) + Base;
                }
                {
                    var __eu_19 = this.transform;
                    if (__eu_19 != null)
                        __eu_19.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_20 = this.transform;
                    if (__p_20 != null)
                        __p_20.position = new Vector3(0, 0, -8) + Base;
                }
                {
                    var __eu_20 = this.transform;
                    if (__eu_20 != null)
                        __eu_20.eulerAngles = new Vector3(0, 225, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_21 = this.transform;
                    // Slots 10 and 12 turn 10 degrees off 270 in opposite directions (280 and
                    // 260), each angled slightly outward in z.
                    if (__p_21 != null)
                        __p_21.position = new Vector3(5, 0, 12) + Base;
                }
                {
                    var __eu_21 = this.transform;
                    if (__eu_21 != null)
                        __eu_21.eulerAngles = new Vector3(0, 280, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_22 = this.transform;
                    if (__p_22 != null)
                        __p_22.position = new Vector3(3, 0, 0) + Base;
                }
                {
                    var __eu_22 = this.transform;
                    if (__eu_22 != null)
                        __eu_22.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_23 = this.transform;
                    if (__p_23 != null)
                        __p_23.position = new Vector3(5, 0, -12) + Base;
                }
                {
                    var __eu_23 = this.transform;
                    if (__eu_23 != null)
                        __eu_23.eulerAngles = new Vector3(0, 260, 0);
                }
            }
            {
                var __my_6 = this.transform;
                var __filtered_6 = __my_6 != null ? __my_6.position : default(Vector3);
                // Same publish step as after every layout block; without it the arrays would keep
                // the pose recorded at the top of Update for the rest of the frame.
                BattleScript.FormationVector[posclass] = __filtered_6;
            }
            {
                var __my_7 = this.transform;
                var __filtered_7 = __my_7 != null ? __my_7.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_7;
            }
        }
        // Layout 3 slants both sides along z. From z = 10 to z = -10 the first -x column steps x =
        // -8, -6, -4 and the second -13, -11, -9, with the centre slots 2 and 5 moved to z = -2
        // and -3 and turned to yaw 70 and 60. The +x side slants the same way: slots 7 to 9 go x =
        // -3, 0, 3 and slots 10 to 12 go 1, 5, 8, with yaws from 230 to 270.
        if ((BattleScript.BattleShape == 3))
        {
            //first Line default
            if ((posclass == 1))
            {
                {
                    var __p_24 = this.transform;
                    if (__p_24 != null)
                        __p_24.position = new Vector3(-8, 0, 10) + Base;
                }
                {
                    var __eu_24 = this.transform;
                    if (__eu_24 != null)
                        __eu_24.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_25 = this.transform;
                    if (__p_25 != null)
                        __p_25.position = new Vector3(-6, 0, -2) + Base;
                }
                {
                    var __eu_25 = this.transform;
                    // Yaw 70 gives forward about (0.94, 0, 0.34), turning the -x centre slot
                    // slightly toward +z.
                    if (__eu_25 != null)
                        __eu_25.eulerAngles = new Vector3(0, 70, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_26 = this.transform;
                    if (__p_26 != null)
                        __p_26.position = new Vector3(-4, 0, -10) + Base;
                }
                {
                    var __eu_26 = this.transform;
                    if (__eu_26 != null)
                        __eu_26.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_27 = this.transform;
                    if (__p_27 != null)
                        __p_27.position = new Vector3(-13, 0, 10) + Base;
                }
                {
                    var __eu_27 = this.transform;
                    if (__eu_27 != null)
                        __eu_27.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_28 = this.transform;
                    if (__p_28 != null)
                        __p_28.position = new Vector3(-11, 0, -3) + Base;
                }
                {
                    var __eu_28 = this.transform;
                    if (__eu_28 != null)
                        __eu_28.eulerAngles = new Vector3(0, 60, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_29 = this.transform;
                    if (__p_29 != null)
                        __p_29.position = new Vector3(-9, 0, -10) + Base;
                }
                {
                    var __eu_29 = this.transform;
                    if (__eu_29 != null)
                        __eu_29.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_30 = this.transform;
                    // Slot 7 at x = -3 stands on the -x side of the anchor; its yaw 230 gives
                    // forward about (-0.77, 0, -0.64), toward -x and the centre row.
                    if (__p_30 != null)
                        __p_30.position = new Vector3(-3, 0, 8) + Base;
                }
                {
                    var __eu_30 = this.transform;
                    if (__eu_30 != null)
                        __eu_30.eulerAngles = new Vector3(0, 230, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_31 = this.transform;
                    // Slot 8 sits exactly on the anchor, so its position equals AllPosition.
                    if (__p_31 != null)
                        __p_31.position = new Vector3(0, 0, 0) + Base;
                }
                {
                    var __eu_31 = this.transform;
                    if (__eu_31 != null)
                        __eu_31.eulerAngles = new Vector3(0, 260, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_32 = this.transform;
                    if (__p_32 != null)
                        __p_32.position = new Vector3(3, 0, -10) + Base;
                }
                {
                    var __eu_32 = this.transform;
                    if (__eu_32 != null)
                        __eu_32.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_33 = this.transform;
                    if (__p_33 != null)
                        __p_33.position = new Vector3(1, 0, 8) + Base;
                }
                {
                    var __eu_33 = this.transform;
                    if (__eu_33 != null)
                        __eu_33.eulerAngles = new Vector3(0, 250, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_34 = this.transform;
                    if (__p_34 != null)
                        __p_34.position = new Vector3(5, 0, 0) + Base;
                }
                {
                    var __eu_34 = this.transform;
                    if (__eu_34 != null)
                        __eu_34.eulerAngles = new Vector3(0, 250, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_35 = this.transform;
                    if (__p_35 != null)
                        __p_35.position = new Vector3(8, 0, -10) + Base;
                }
                {
                    var __eu_35 = this.transform;
                    if (__eu_35 != null)
                        __eu_35.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            {
                var __my_8 = this.transform;
                var __filtered_8 = __my_8 != null ? __my_8.position : default(Vector3);
                // Publishes the layout 3 pose at index posclass, overwriting the value recorded at
                // the top of Update.
                BattleScript.FormationVector[posclass] = __filtered_8;
            }
            {
                var __my_9 = this.transform;
                var __filtered_9 = __my_9 != null ? __my_9.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_9;
            }
        }

        // Layout 4 slants the -x side the opposite way to layout 3: from z = 10 to z = -10 the
        // first column steps x = -4, -6, -8 and the second -9, -11, -13, with the centre slots at
        // z = 2 and 3 turned to yaw 110 and 120. On the +x side the z = -8 slots 9 and 12 come
        // forward to x = -3 and 1, while slots 7, 8, 10 and 11 stay between x = 2 and 8.
        if ((BattleScript.BattleShape == 4))
        {
            //first Line default
            if ((posclass == 1))
            {
                {
                    var __p_36 = this.transform;
                    if (__p_36 != null)
                        __p_36.position = new Vector3(-4, 0, 10) + Base;
                }
                {
                    var __eu_36 = this.transform;
                    if (__eu_36 != null)
                        __eu_36.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_37 = this.transform;
                    if (__p_37 != null)
                        __p_37.position = new Vector3(-6, 0, 2) + Base;
                }
                {
                    var __eu_37 = this.transform;
                    // Yaw 110 gives forward about (0.94, 0, -0.34), the mirror in z of layout 3's
                    // yaw 70 for this slot.
                    if (__eu_37 != null)
                        __eu_37.eulerAngles = new Vector3(0, 110, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_38 = this.transform;
                    if (__p_38 != null)
                        __p_38.position = new Vector3(-8, 0, -10) + Base;
                }
                {
                    var __eu_38 = this.transform;
                    if (__eu_38 != null)
                        __eu_38.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_39 = this.transform;
                    if (__p_39 != null)
                        __p_39.position = new Vector3(-9, 0, 10) + Base;
                }
                {
                    var __eu_39 = this.transform;
                    if (__eu_39 != null)
                        __eu_39.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_40 = this.transform;
                    if (__p_40 != null)
                        __p_40.position = new Vector3(-11, 0, 3) + Base;
                }
                {
                    var __eu_40 = this.transform;
                    if (__eu_40 != null)
                        __eu_40.eulerAngles = new Vector3(0, 120, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_41 = this.transform;
                    if (__p_41 != null)
                        __p_41.position = new Vector3(-13, 0, -10) + Base;
                }
                {
                    var __eu_41 = this.transform;
                    if (__eu_41 != null)
                        __eu_41.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_42 = this.transform;
                    if (__p_42 != null)
                        __p_42.position = new Vector3(3, 0, 10) + Base;
                }
                {
                    var __eu_42 = this.transform;
                    if (__eu_42 != null)
                        __eu_42.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_43 = this.transform;
                    if (__p_43 != null)
                        __p_43.position = new Vector3(2, 0, 0) + Base;
                }
                {
                    var __eu_43 = this.transform;
                    if (__eu_43 != null)
                        __eu_43.eulerAngles = new Vector3(0, 280, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_44 = this.transform;
                    // Slot 9 crosses to x = -3; yaw 310 gives forward about (-0.77, 0, 0.64), back
                    // toward +z.
                    if (__p_44 != null)
                        __p_44.position = new Vector3(-3, 0, -8) + Base;
                }
                {
                    var __eu_44 = this.transform;
                    if (__eu_44 != null)
                        __eu_44.eulerAngles = new Vector3(0, 310, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_45 = this.transform;
                    if (__p_45 != null)
                        __p_45.position = new Vector3(8, 0, 10) + Base;
                }
                {
                    var __eu_45 = this.transform;
                    if (__eu_45 != null)
                        __eu_45.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_46 = this.transform;
                    if (__p_46 != null)
                        __p_46.position = new Vector3(7, 0, 0) + Base;
                }
                {
                    var __eu_46 = this.transform;
                    if (__eu_46 != null)
                        __eu_46.eulerAngles = new Vector3(0, 290, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_47 = this.transform;
                    if (__p_47 != null)
                        __p_47.position = new Vector3(1, 0, -8) + Base;
                }
                {
                    var __eu_47 = this.transform;
                    if (__eu_47 != null)
                        __eu_47.eulerAngles = new Vector3(0, 290, 0);
                }
            }
            {
                var __my_10 = this.transform;
                var __filtered_10 = __my_10 != null ? __my_10.position : default(Vector3);
                // Publishes the layout 4 pose for this slot.
                BattleScript.FormationVector[posclass] = __filtered_10;
            }
            {
                var __my_11 = this.transform;
                var __filtered_11 = __my_11 != null ? __my_11.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_11;
            }
        }

        // Layout 5 keeps every -x slot at yaw 90 but pushes the centre row 3 units toward +x: x =
        // -6, -3, -6 for slots 1 to 3 and -11, -8, -11 for slots 4 to 6. On the +x side slots 7
        // and 9 cross to x = -3 at z = 8 and -8, and slots 10 and 12 sit at x = 2, so only slots 8
        // and 11 keep x = 3 and 8 with yaw 270.
        if ((BattleScript.BattleShape == 5))
        {
            //first line default
            if ((posclass == 1))
            {
                {
                    var __p_48 = this.transform;
                    if (__p_48 != null)
                        __p_48.position = new Vector3(-6, 0, 10) + Base;
                }
                {
                    var __eu_48 = this.transform;
                    if (__eu_48 != null)
                        __eu_48.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_49 = this.transform;
                    if (__p_49 != null)
                        __p_49.position = new Vector3(-3, 0, 0) + Base;
                }
                {
                    var __eu_49 = this.transform;
                    if (__eu_49 != null)
                        __eu_49.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_50 = this.transform;
                    if (__p_50 != null)
                        __p_50.position = new Vector3(-6, 0, -10) + Base;
                }
                {
                    var __eu_50 = this.transform;
                    if (__eu_50 != null)
                        __eu_50.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_51 = this.transform;
                    if (__p_51 != null)
                        __p_51.position = new Vector3(-11, 0, 10) + Base;
                }
                {
                    var __eu_51 = this.transform;
                    if (__eu_51 != null)
                        __eu_51.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_52 = this.transform;
                    if (__p_52 != null)
                        __p_52.position = new Vector3(-8, 0, 0) + Base;
                }
                {
                    var __eu_52 = this.transform;
                    if (__eu_52 != null)
                        __eu_52.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_53 = this.transform;
                    if (__p_53 != null)
                        __p_53.position = new Vector3(-11, 0, -10) + Base;
                }
                {
                    var __eu_53 = this.transform;
                    if (__eu_53 != null)
                        __eu_53.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_54 = this.transform;
                    // Yaw 225 gives forward (-0.71, 0, -0.71), so slot 7 turns toward the z = 0
                    // row; slot 9 mirrors it with 315 from z = -8.
                    if (__p_54 != null)
                        __p_54.position = new Vector3(-3, 0, 8) + Base;
                }
                {
                    var __eu_54 = this.transform;
                    if (__eu_54 != null)
                        __eu_54.eulerAngles = new Vector3(0, 225, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_55 = this.transform;
                    if (__p_55 != null)
                        __p_55.position = new Vector3(3, 0, 0) + Base;
                }
                {
                    var __eu_55 = this.transform;
                    if (__eu_55 != null)
                        __eu_55.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_56 = this.transform;
                    if (__p_56 != null)
                        __p_56.position = new Vector3(-3, 0, -8) + Base;
                }
                {
                    var __eu_56 = this.transform;
                    if (__eu_56 != null)
                        __eu_56.eulerAngles = new Vector3(0, 315, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_57 = this.transform;
                    // Slots 10 and 12 repeat the 225 and 315 turns of slots 7 and 9, five units
                    // further toward +x and two units wider in z.
                    if (__p_57 != null)
                        __p_57.position = new Vector3(2, 0, 10) + Base;
                }
                {
                    var __eu_57 = this.transform;
                    if (__eu_57 != null)
                        __eu_57.eulerAngles = new Vector3(0, 225, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_58 = this.transform;
                    if (__p_58 != null)
                        __p_58.position = new Vector3(8, 0, 0) + Base;
                }
                {
                    var __eu_58 = this.transform;
                    if (__eu_58 != null)
                        __eu_58.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_59 = this.transform;
                    if (__p_59 != null)
                        __p_59.position = new Vector3(2, 0, -10) + Base;
                }
                {
                    var __eu_59 = this.transform;
                    if (__eu_59 != null)
                        __eu_59.eulerAngles = new Vector3(0, 315, 0);
                }
            }
            {
                var __my_12 = this.transform;
                var __filtered_12 = __my_12 != null ? __my_12.position : default(Vector3);
                // Publishes the layout 5 pose for this slot.
                BattleScript.FormationVector[posclass] = __filtered_12;
            }
            {
                var __my_13 = this.transform;
                var __filtered_13 = __my_13 != null ? __my_13.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_13;
            }
        }

        // Layout 6 moves both groups toward +x: slots 1 to 3 at x = 0, 3, 0 and slots 4 to 6 at
        // -5, -2, -5, while slots 7 to 12 run from x = 4 to 11 with z reaching 14 and -14. Slot 2
        // at x = 3 and slot 8 at x = 6 face each other across 3 units on the z = 0 row.
        if ((BattleScript.BattleShape == 6))
        {
            //first line default
            if ((posclass == 1))
            {
                {
                    var __p_60 = this.transform;
                    // Yaw 45 turns slot 1 toward +x and +z, away from the z = 0 row; slot 3
                    // mirrors it with 135 toward -z.
                    if (__p_60 != null)
                        __p_60.position = new Vector3(0, 0, 8) + Base;
                }
                {
                    var __eu_60 = this.transform;
                    if (__eu_60 != null)
                        __eu_60.eulerAngles = new Vector3(0, 45, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_61 = this.transform;
                    if (__p_61 != null)
                        __p_61.position = new Vector3(3, 0, 0) + Base;
                }
                {
                    var __eu_61 = this.transform;
                    if (__eu_61 != null)
                        __eu_61.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_62 = this.transform;
                    if (__p_62 != null)
                        __p_62.position = new Vector3(0, 0, -8) + Base;
                }
                {
                    var __eu_62 = this.transform;
                    if (__eu_62 != null)
                        __eu_62.eulerAngles = new Vector3(0, 135, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_63 = this.transform;
                    // Yaw 80 gives forward about (0.98, 0, 0.17), turning slot 4 slightly away
                    // from the centre row; slot 6 mirrors it with 100.
                    if (__p_63 != null)
                        __p_63.position = new Vector3(-5, 0, 12) + Base;
                }
                {
                    var __eu_63 = this.transform;
                    if (__eu_63 != null)
                        __eu_63.eulerAngles = new Vector3(0, 80, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_64 = this.transform;
                    if (__p_64 != null)
                        __p_64.position = new Vector3(-2, 0, 0) + Base;
                }
                {
                    var __eu_64 = this.transform;
                    if (__eu_64 != null)
                        __eu_64.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_65 = this.transform;
                    if (__p_65 != null)
                        __p_65.position = new Vector3(-5, 0, -12) + Base;
                }
                {
                    var __eu_65 = this.transform;
                    if (__eu_65 != null)
                        __eu_65.eulerAngles = new Vector3(0, 100, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_66 = this.transform;
                    // Slots 7, 9, 10 and 12 use yaw 225 at positive z and 315 at negative z, so
                    // all four turn toward the z = 0 row.
                    if (__p_66 != null)
                        __p_66.position = new Vector3(4, 0, 10) + Base;
                }
                {
                    var __eu_66 = this.transform;
                    if (__eu_66 != null)
                        __eu_66.eulerAngles = new Vector3(0, 225, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_67 = this.transform;
                    if (__p_67 != null)
                        __p_67.position = new Vector3(6, 0, 0) + Base;
                }
                {
                    var __eu_67 = this.transform;
                    if (__eu_67 != null)
                        __eu_67.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_68 = this.transform;
                    if (__p_68 != null)
                        __p_68.position = new Vector3(4, 0, -10) + Base;
                }
                {
                    var __eu_68 = this.transform;
                    if (__eu_68 != null)
                        __eu_68.eulerAngles = new Vector3(0, 315, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_69 = this.transform;
                    // Slots 10 and 12 sit at z = 14 and -14, the widest z offsets in any layout.
                    if (__p_69 != null)
                        __p_69.position = new Vector3(8, 0, 14) + Base;
                }
                {
                    var __eu_69 = this.transform;
                    if (__eu_69 != null)
                        __eu_69.eulerAngles = new Vector3(0, 225, 0);
                }
            }

            if ((posclass == 11))
            {
                {
                    var __p_70 = this.transform;
                    if (__p_70 != null)
                        __p_70.position = new Vector3(11, 0, 0) + Base;
                }
                {
                    var __eu_70 = this.transform;
                    if (__eu_70 != null)
                        __eu_70.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_71 = this.transform;
                    if (__p_71 != null)
                        __p_71.position = new Vector3(8, 0, -14) + Base;
                }
                {
                    var __eu_71 = this.transform;
                    if (__eu_71 != null)
                        __eu_71.eulerAngles = new Vector3(0, 315, 0);
                }
            }
            {
                var __my_14 = this.transform;
                var __filtered_14 = __my_14 != null ? __my_14.position : default(Vector3);
                // Publishes the layout 6 pose for this slot.
                BattleScript.FormationVector[posclass] = __filtered_14;
            }
            {
                var __my_15 = this.transform;
                var __filtered_15 = __my_15 != null ? __my_15.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_15;
            }
        }

        // Layout 7 slants the -x side toward +x as z falls: slots 1 to 3 at (-3, 10), (0, 0), (3,
        // -8) and slots 4 to 6 five units behind at (-8, 10), (-5, 0), (-2, -8), with yaw dropping
        // to 50 at the z = -8 end. The +x side is set further back at that end: slots 9 and 12 at
        // x = 8 and 13 against 3 and 8 at z = 10.
        if ((BattleScript.BattleShape == 7))
        {
            //first line default
            if ((posclass == 1))
            {
                {
                    var __p_72 = this.transform;
                    if (__p_72 != null)
                        __p_72.position = new Vector3(-3, 0, 10) + Base;
                }
                {
                    var __eu_72 = this.transform;
                    if (__eu_72 != null)
                        __eu_72.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_73 = this.transform;
                    // Slot 2 sits exactly on the anchor, so its position equals AllPosition.
                    if (__p_73 != null)
                        __p_73.position = new Vector3(0, 0, 0) + Base;
                }
                {
                    var __eu_73 = this.transform;
                    if (__eu_73 != null)
                        __eu_73.eulerAngles = new Vector3(0, 80, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_74 = this.transform;
                    if (__p_74 != null)
                        __p_74.position = new Vector3(3, 0, -8) + Base;
                }
                {
                    var __eu_74 = this.transform;
                    // Yaw 50 gives forward about (0.77, 0, 0.64), turning the z = -8 slots back
                    // toward the centre row.
                    if (__eu_74 != null)
                        __eu_74.eulerAngles = new Vector3(0, 50, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_75 = this.transform;
                    if (__p_75 != null)
                        __p_75.position = new Vector3(-8, 0, 10) + Base;
                }
                {
                    var __eu_75 = this.transform;
                    if (__eu_75 != null)
                        __eu_75.eulerAngles = new Vector3(0, 80, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_76 = this.transform;
                    if (__p_76 != null)
                        __p_76.position = new Vector3(-5, 0, 0) + Base;
                }
                {
                    var __eu_76 = this.transform;
                    if (__eu_76 != null)
                        __eu_76.eulerAngles = new Vector3(0, 80, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_77 = this.transform;
                    if (__p_77 != null)
                        __p_77.position = new Vector3(-2, 0, -8) + Base;
                }
                {
                    var __eu_77 = this.transform;
                    if (__eu_77 != null)
                        __eu_77.eulerAngles = new Vector3(0, 50, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_78 = this.transform;
                    if (__p_78 != null)
                        __p_78.position = new Vector3(3, 0, 10) + Base;
                }
                {
                    var __eu_78 = this.transform;
                    if (__eu_78 != null)
                        __eu_78.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_79 = this.transform;
                    if (__p_79 != null)
                        __p_79.position = new Vector3(4, 0, 0) + Base;
                }
                {
                    var __eu_79 = this.transform;
                    if (__eu_79 != null)
                        __eu_79.eulerAngles = new Vector3(0, 260, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_80 = this.transform;
                    if (__p_80 != null)
                        __p_80.position = new Vector3(8, 0, -10) + Base;
                }
                {
                    var __eu_80 = this.transform;
                    if (__eu_80 != null)
                        __eu_80.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_81 = this.transform;
                    if (__p_81 != null)
                        __p_81.position = new Vector3(8, 0, 10) + Base;
                }
                {
                    var __eu_81 = this.transform;
                    if (__eu_81 != null)
                        __eu_81.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_82 = this.transform;
                    if (__p_82 != null)
                        __p_82.position = new Vector3(9, 0, 0) + Base;
                }
                {
                    var __eu_82 = this.transform;
                    if (__eu_82 != null)
                        __eu_82.eulerAngles = new Vector3(0, 250, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_83 = this.transform;
                    if (__p_83 != null)
                        __p_83.position = new Vector3(13, 0, -10) + Base;
                }
                {
                    var __eu_83 = this.transform;
                    if (__eu_83 != null)
                        __eu_83.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            {
                var __my_16 = this.transform;
                var __filtered_16 = __my_16 != null ? __my_16.position : default(Vector3);
                // Publishes the layout 7 pose for this slot.
                BattleScript.FormationVector[posclass] = __filtered_16;
            }

            {
                var __my_17 = this.transform;
                var __filtered_17 = __my_17 != null ? __my_17.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_17;
            }
        }

        // Layout 8 reverses layout 7's slant in z: the -x side runs from (3, 8) through (0, 0) to
        // (-3, -10), its second column from (-2, 8) through (-5, 0) to (-8, -10), turned to 130
        // and 100. The +x side is set back at the z = 10 end, with slots 7 and 10 at x = 8 and 13
        // against 3 and 8 at z = -10.
        if ((BattleScript.BattleShape == 8))
        {
            //first line default
            if ((posclass == 1))
            {
                {
                    var __p_84 = this.transform;
                    if (__p_84 != null)
                        __p_84.position = new Vector3(3, 0, 8) + Base;
                }
                {
                    var __eu_84 = this.transform;
                    // Yaw 130 gives forward about (0.77, 0, -0.64), turning the forward z = 8 end
                    // toward the centre row.
                    if (__eu_84 != null)
                        __eu_84.eulerAngles = new Vector3(0, 130, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_85 = this.transform;
                    // Slot 2 sits exactly on the anchor here as well, with yaw 100.
                    if (__p_85 != null)
                        __p_85.position = new Vector3(0, 0, 0) + Base;
                }
                {
                    var __eu_85 = this.transform;
                    if (__eu_85 != null)
                        __eu_85.eulerAngles = new Vector3(0, 100, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_86 = this.transform;
                    if (__p_86 != null)
                        __p_86.position = new Vector3(-3, 0, -10) + Base;
                }
                {
                    var __eu_86 = this.transform;
                    if (__eu_86 != null)
                        __eu_86.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_87 = this.transform;
                    if (__p_87 != null)
                        __p_87.position = new Vector3(-2, 0, 8) + Base;
                }
                {
                    var __eu_87 = this.transform;
                    if (__eu_87 != null)
                        __eu_87.eulerAngles = new Vector3(0, 130, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_88 = this.transform;
                    if (__p_88 != null)
                        __p_88.position = new Vector3(-5, 0, 0) + Base;
                }
                {
                    var __eu_88 = this.transform;
                    if (__eu_88 != null)
                        __eu_88.eulerAngles = new Vector3(0, 100, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_89 = this.transform;
                    if (__p_89 != null)
                        __p_89.position = new Vector3(-8, 0, -10) + Base;
                }
                {
                    var __eu_89 = this.transform;
                    if (__eu_89 != null)
                        __eu_89.eulerAngles = new Vector3(0, 100, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_90 = this.transform;
                    if (__p_90 != null)
                        __p_90.position = new Vector3(8, 0, 10) + Base;
                }
                {
                    var __eu_90 = this.transform;
                    if (__eu_90 != null)
                        __eu_90.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_91 = this.transform;
                    if (__p_91 != null)
                        __p_91.position = new Vector3(4, 0, 0) + Base;
                }
                {
                    var __eu_91 = this.transform;
                    if (__eu_91 != null)
                        __eu_91.eulerAngles = new Vector3(0, 280, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_92 = this.transform;
                    if (__p_92 != null)
                        __p_92.position = new Vector3(3, 0, -10) + Base;
                }
                {
                    var __eu_92 = this.transform;
                    if (__eu_92 != null)
                        __eu_92.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_93 = this.transform;
                    if (__p_93 != null)
                        __p_93.position = new Vector3(13, 0, 10) + Base;
                }
                {
                    var __eu_93 = this.transform;
                    if (__eu_93 != null)
                        __eu_93.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_94 = this.transform;
                    if (__p_94 != null)
                        __p_94.position = new Vector3(9, 0, 0) + Base;
                }
                {
                    var __eu_94 = this.transform;
                    if (__eu_94 != null)
                        __eu_94.eulerAngles = new Vector3(0, 290, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_95 = this.transform;
                    if (__p_95 != null)
                        __p_95.position = new Vector3(8, 0, -10) + Base;
                }
                {
                    var __eu_95 = this.transform;
                    if (__eu_95 != null)
                        __eu_95.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            {
                var __my_18 = this.transform;
                var __filtered_18 = __my_18 != null ? __my_18.position : default(Vector3);
                // Publishes the layout 8 pose for this slot.
                BattleScript.FormationVector[posclass] = __filtered_18;
            }

            {
                var __my_19 = this.transform;
                var __filtered_19 = __my_19 != null ? __my_19.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_19;
            }
        }

        // Layout 9 pulls the -x side's centre back and its ends forward: slots 1 and 3 at x = 3
        // and slots 4 and 6 at x = -2, angled inward with yaw 130 and 50, while slot 2 at x = -3
        // and slot 5 at x = -8 face straight along +x. Every +x slot uses yaw 270, with the centre
        // slots 8 and 11 at x = 3 and 8 ahead of the ends at 8 and 13.
        if ((BattleScript.BattleShape == 9))
        {
            //first line default
            if ((posclass == 1))
            {
                {
                    var __p_96 = this.transform;
                    if (__p_96 != null)
                        __p_96.position = new Vector3(3, 0, 8) + Base;
                }
                {
                    var __eu_96 = this.transform;
                    if (__eu_96 != null)
                        __eu_96.eulerAngles = new Vector3(0, 130, 0);
                }
            }
            if ((posclass == 2))
            {
                {
                    var __p_97 = this.transform;
                    if (__p_97 != null)
                        __p_97.position = new Vector3(-3, 0, 0) + Base;
                }
                {
                    var __eu_97 = this.transform;
                    if (__eu_97 != null)
                        __eu_97.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 3))
            {
                {
                    var __p_98 = this.transform;
                    if (__p_98 != null)
                        __p_98.position = new Vector3(3, 0, -8) + Base;
                }
                {
                    var __eu_98 = this.transform;
                    // Yaw 50 turns slot 3 toward +z, mirroring slot 1's yaw 130 across the z = 0
                    // row.
                    if (__eu_98 != null)
                        __eu_98.eulerAngles = new Vector3(0, 50, 0);
                }
            }
            //second line default
            if ((posclass == 4))
            {
                {
                    var __p_99 = this.transform;
                    if (__p_99 != null)
                        __p_99.position = new Vector3(-2, 0, 10) + Base;
                }
                {
                    var __eu_99 = this.transform;
                    if (__eu_99 != null)
                        __eu_99.eulerAngles = new Vector3(0, 130, 0);
                }
            }
            if ((posclass == 5))
            {
                {
                    var __p_100 = this.transform;
                    if (__p_100 != null)
                        __p_100.position = new Vector3(-8, 0, 0) + Base;
                }
                {
                    var __eu_100 = this.transform;
                    if (__eu_100 != null)
                        __eu_100.eulerAngles = new Vector3(0, 90, 0);
                }
            }
            if ((posclass == 6))
            {
                {
                    var __p_101 = this.transform;
                    if (__p_101 != null)
                        __p_101.position = new Vector3(-2, 0, -10) + Base;
                }
                {
                    var __eu_101 = this.transform;
                    if (__eu_101 != null)
                        __eu_101.eulerAngles = new Vector3(0, 50, 0);
                }
            }
            if ((posclass == 7))
            {
                {
                    var __p_102 = this.transform;
                    if (__p_102 != null)
                        __p_102.position = new Vector3(8, 0, 10) + Base;
                }
                {
                    var __eu_102 = this.transform;
                    if (__eu_102 != null)
                        __eu_102.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 8))
            {
                {
                    var __p_103 = this.transform;
                    // Slot 8 at x = 3 faces slot 2 at x = -3, six units apart on the centre row.
                    if (__p_103 != null)
                        __p_103.position = new Vector3(3, 0, 0) + Base;
                }
                {
                    var __eu_103 = this.transform;
                    if (__eu_103 != null)
                        __eu_103.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 9))
            {
                {
                    var __p_104 = this.transform;
                    if (__p_104 != null)
                        __p_104.position = new Vector3(8, 0, -10) + Base;
                }
                {
                    var __eu_104 = this.transform;
                    if (__eu_104 != null)
                        __eu_104.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            //second line default
            if ((posclass == 10))
            {
                {
                    var __p_105 = this.transform;
                    if (__p_105 != null)
                        __p_105.position = new Vector3(13, 0, 10) + Base;
                }
                {
                    var __eu_105 = this.transform;
                    if (__eu_105 != null)
                        __eu_105.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 11))
            {
                {
                    var __p_106 = this.transform;
                    if (__p_106 != null)
                        __p_106.position = new Vector3(8, 0, 0) + Base;
                }
                {
                    var __eu_106 = this.transform;
                    if (__eu_106 != null)
                        __eu_106.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            if ((posclass == 12))
            {
                {
                    var __p_107 = this.transform;
                    if (__p_107 != null)
                        __p_107.position = new Vector3(13, 0, -10) + Base;
                }
                {
                    var __eu_107 = this.transform;
                    if (__eu_107 != null)
                        __eu_107.eulerAngles = new Vector3(0, 270, 0);
                }
            }
            {
                var __my_20 = this.transform;
                var __filtered_20 = __my_20 != null ? __my_20.position : default(Vector3);
                // Publishes the layout 9 pose for this slot.
                BattleScript.FormationVector[posclass] = __filtered_20;
            }

            {
                var __my_21 = this.transform;
                var __filtered_21 = __my_21 != null ? __my_21.rotation : default(Quaternion);
                BattleScript.RotationVector[posclass] = __filtered_21;
            }
        }
        // Second decrement. It only checks go > 0, so go can end below zero. After the cursor
        // leaves at 14, the value falls 14, 8, 2, then -4, and a later hover adds 10 to that
        // negative value. Starting from 1, the first step gives 0 and this one is skipped.
        if (go > 0) { go -= 5; };
    }

    /// <summary>
    /// Runs only for friendly slots and sets the material alpha from whether the slot currently
    /// holds a unit.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (posfriendly)
        {
            //sets up selected unit tracker

            if (!BattleScript.PositionObject[posclass])
            {
                // Mathf.MoveTowards takes (current, target, maxDelta); here 1 is current and glow
                // is target, so the result stays within 0.005 of 1. From glow = 0 it returns
                // 0.995, and from 0.995 it returns 0.995 again. An empty slot, or one whose object
                // was destroyed (a UnityEngine.Object then tests false), shows almost fully opaque
                // from the first step.
                glow = Mathf.MoveTowards(1f, glow, 0.005f);
            }
            else
            {
                // Same call shape with 0 as current: any glow above 0.005 becomes 0.005 in one
                // step, so an occupied slot is almost transparent.
                glow = Mathf.MoveTowards(0, glow, 0.005f);
            }
            // Color is a struct, so it is read, changed and written back whole; assigning .a
            // directly on the property result would not compile.
            Color __c =((Renderer) this.renderer).material.color;

            __c.a = glow;
            ((Renderer) this.renderer).material.color = __c;
        }
    }

    /// <summary>
    /// Unity calls this every frame the cursor is over the object's collider; it keeps go topped up
    /// and turns clicks into selection and swap requests.
    /// </summary>
    public virtual void OnMouseOver()
    {
        // player_farm is always true, so both click checks below amount to posfriendly being true.
        var player_farm = true;
        // Adds 10 only while go is below 12, so go never exceeds 21 from this step. While the
        // cursor stays over the slot, the +10 outweighs Update's -6 and go stays positive.
        if (go < 12) { go += 10; };
        // GetMouseButton is true on every frame the left button is held, so holding it over this
        // slot reselects it each frame.
        if (Input.GetMouseButton(0) && posfriendly == player_farm)
        {
            BattleScript.SelectedFormation = posclass;

        }

        // GetMouseButtonUp is true only on the frame the right button is released.
        // SelectedFormation is read by name through the UnityScript runtime and compared with 0,
        // so with 0 selected no swap is made.
        if (Input.GetMouseButtonUp(1) && posfriendly == player_farm && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(typeof(BattleScript), "SelectedFormation"), 0))
        {

            // Passes the selected slot first and this slot second; right-releasing over the
            // selected slot itself passes the same number twice.
            BattleScript.SuperSwap(BattleScript.SelectedFormation, posclass);
        }
    }



    /// <summary>
    /// Unity can call this several times per frame, once per GUI event. It draws only when the slot
    /// holds a unit and either go is positive or this slot is the selected one.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin = MySkin;
        // WorldToScreenPoint measures y up from the bottom of the screen, while GUI rectangles
        // measure down from the top, hence the Screen.height - offsetpos.y terms below.
        Vector3 offsetpos = Camera.main.WorldToScreenPoint(this.transform.position);
        // A missing or destroyed unit tests false here, so nothing is drawn for an empty slot.
        if (BattleScript.PositionObject[posclass])
        {
            // Selection alone keeps the bars up, so a selected slot shows them even while go is
            // zero or negative.
            if (go > 0 || BattleScript.SelectedFormation == posclass)
            {
                // Replaces the slot's own projected position with the unit's, so the bars are
                // drawn over the unit.
                offsetpos = Camera.main.WorldToScreenPoint(BattleScript.PositionObject[posclass].transform.position);
                /* start of the selection bar */

                tempHP = BattleScript.PositionObject[posclass].GetComponent<UnitScript>().HP;
                // GetComponent is repeated for every read, and the unit object must carry a
                // UnitScript, or these reads fail on a null component.
                tempMaxHP = BattleScript.PositionObject[posclass].GetComponent<UnitScript>().MaxHP;
                tempStamina = BattleScript.PositionObject[posclass].GetComponent<UnitScript>().Stamina;
                tempMaxStamina = BattleScript.PositionObject[posclass].GetComponent<UnitScript>().MaxStamina;
                tempTimer = BattleScript.PositionObject[posclass].GetComponent<UnitScript>().attackTime;
                tempMaxTimer = BattleScript.PositionObject[posclass].GetComponent<UnitScript>().maxTimer;
                // Example: HP 30 of MaxHP 60 gives 0.5, then 25 pixels. A MaxHP of 0 gives
                // infinity or NaN from float division rather than an exception.
                healthRatio = (tempHP / tempMaxHP);
                healthRatio = 50 * healthRatio;

                // Inverts the timer: attackTime equal to maxTimer gives 0 pixels, and attackTime 0
                // gives the full 50. Example: attackTime 2 of maxTimer 8 gives 6 / 8 = 0.75, then
                // 37.5 pixels.
                attackRatio = (tempMaxTimer - tempTimer) / tempMaxTimer;
                attackRatio = 50 * attackRatio;

                // Stamina 0 gives width 0, and the > 0 test below then skips drawing the stamina
                // fill.
                staminaRatio = (tempStamina / tempMaxStamina);
                staminaRatio = 50 * staminaRatio;
                /* end of the selection bar */
                // backgrounds
                GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 8, 50, 6), string.Empty, (GUIStyle)"StatBackdrop");
                // Three 50 by 6 backdrops stack at 8, 14 and 20 pixels above the projected point,
                // centred on it by the -25 x shift; attack uses the lowest row, health the middle
                // one and stamina the top one.
                GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 14, 50, 6), string.Empty, (GUIStyle)"StatBackdrop");
                GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 20, 50, 6), string.Empty, (GUIStyle)"StatBackdrop");

                // attack bar
                if (attackRatio > 0)
                    GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 8, attackRatio, 6), string.Empty, (GUIStyle)"SpecialHealth");

                //health bars        
                if (staminaRatio > 0)
                    GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 20, staminaRatio, 6), string.Empty, (GUIStyle)"StaminaBar");

                // The health fill style follows myStance: 1, 2 and 3 pick Healthbar, AggroHealth
                // and DefendHealth, and any other stance draws no health fill. The fill carries
                // the current HP as its text, and its width is not tested for being positive as
                // the other two bars are.
                if (BattleScript.PositionObject[posclass].GetComponent<UnitScript>().myStance == 1)
                {
                    GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 14, healthRatio, 6), BattleScript.PositionObject[posclass].GetComponent<UnitScript>().HP.ToString(), (GUIStyle)"Healthbar");
                }

                if (BattleScript.PositionObject[posclass].GetComponent<UnitScript>().myStance == 2)
                {
                    GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 14, healthRatio, 6), BattleScript.PositionObject[posclass].GetComponent<UnitScript>().HP.ToString(), (GUIStyle)"AggroHealth");
                }

                if (BattleScript.PositionObject[posclass].GetComponent<UnitScript>().myStance == 3)
                {
                    GUI.Label(new Rect(offsetpos.x - 25, Screen.height - offsetpos.y - 14, healthRatio, 6), BattleScript.PositionObject[posclass].GetComponent<UnitScript>().HP.ToString(), (GUIStyle)"DefendHealth");
                }

                //symbols
                GUI.Label(new Rect(offsetpos.x - 49, Screen.height - offsetpos.y - 20, 24, 24), string.Empty, (GUIStyle)BattleScript.DamageButton[WorldMapClick.Unit[WorldMapClick.UnitList[BattleScript.PositionObject[posclass].GetComponent<UnitScript>().myEntry, BattleScript.u_class]].damageType]);
                // Both icons follow the same lookup: the unit's myEntry and BattleScript.u_class
                // index the two-dimensional WorldMapClick.UnitList, its value indexes
                // WorldMapClick.Unit, and that entry's damageType or alignmentType picks a style
                // from BattleScript.DamageButton or AlignButton. The 24 pixel icons sit just left
                // of the bars (x - 49 to x - 25) and just right of them (from x + 25).
                GUI.Label(new Rect(offsetpos.x + 25, Screen.height - offsetpos.y - 20, 24, 24), string.Empty, (GUIStyle)BattleScript.AlignButton[WorldMapClick.Unit[WorldMapClick.UnitList[BattleScript.PositionObject[posclass].GetComponent<UnitScript>().myEntry, BattleScript.u_class]].alignmentType]);
            }

        }
    }

    public virtual void Main()
    {
    }
}
