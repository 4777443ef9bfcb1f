/*
 * Drives one battlefield unit. Start reads the unit's stats from its row in
 * WorldMapClick.UnitList, adds hero, tech and item bonuses, and sets animation speeds and the
 * first attack wait from BattlePace. FixedUpdate then walks the unit to its formation slot and
 * counts down its falter, zeal, stun, knockback and attack timers. For leaders it also copies live
 * stats into BattleScript's per-station arrays. CheckFalter, ZealCheck and StanceCheck roll morale
 * states and pick a stance, and that stance sets how fast FixedUpdate drains falter and zeal,
 * while CheckLines spreads faltering between paired stations. Followers made by SpawnFollowers
 * hold an offset from their captain, and the leader removes them as its HP falls.
 */
using UnityScript.Lang;
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class UnitScript : MonoBehaviour
{
    /// <summary>
    /// Runs once per unit. It sets animation speeds by pace and sums world-map bonuses into
    /// bonusHP. Only then does it copy stats from UnitList, so the bonus is added to both HP and
    /// MaxHP and survives the HP clamp in FixedUpdate.
    /// </summary>
    public virtual void Start()
    {
        // A larger BattlePace gives a slower battle, so the multiplier halves as pace doubles. At
        // 500, Random.Range(100, 200) yields 100-199 and walk and idle run at 0.5-0.995. At 250
        // they run at 1.0-1.99, and at 125 at 2.0-3.98. Any other pace leaves the clip speeds
        // unchanged.
        if (WorldStats.BattlePace == 500)
        {
            animation["walk"].speed = Random.Range(100, 200) * 0.005f;
            animation["idle"].speed = Random.Range(100, 200) * 0.005f;
            animation["fight"].speed = Random.Range(50, 100) * 0.005f;
        }
        if (WorldStats.BattlePace == 250)
        {
            animation["walk"].speed = Random.Range(100, 200) * 0.01f;
            animation["idle"].speed = Random.Range(100, 200) * 0.01f;
            animation["fight"].speed = Random.Range(50, 100) * 0.01f;
        }
        if (WorldStats.BattlePace == 125)
        {
            animation["walk"].speed = Random.Range(100, 200) * 0.02f;
            animation["idle"].speed = Random.Range(100, 200) * 0.02f;
            animation["fight"].speed = Random.Range(50, 100) * 0.02f;
        }
        // A stance of 0 counts as unset and becomes 1, the stance whose falter and zeal drain in
        // FixedUpdate is 1x.
        if (myStance == 0)
            myStance = 1;
        // Percentage bonuses are taken from the unmodified UnitList HP, so they add up instead of
        // compounding. With u_hp 100 and both techs 31 and 47, bonusHP gains 15 + 20 = 35, and
        // OldRoot and spinach add 10 more each. The int cast and integer division truncate each
        // step.
        if (BattleScript.ThereIsAWorldMap)
        {
            if (BattleScript.CurrentHero == 4)
                bonusHP += WorldMapClick.Hero[4].Ability1;
            if (WorldStats.MyTechs[31].isResearched)
                bonusHP = (int)(bonusHP + WorldMapClick.UnitList[myEntry, u_hp] * 0.15f);
            if (WorldStats.MyTechs[47].isResearched)
                bonusHP = (int)(bonusHP + WorldMapClick.UnitList[myEntry, u_hp] * 0.2f);
            if (!RuntimeServices.EqualityOperator(WorldMapClick.UnitList[myEntry, u_hp], null))
            {
                if (StructureScript.OldRoot)
                    bonusHP += WorldMapClick.UnitList[myEntry, u_hp] / 10;
                if (BattleScript.HasSpinach)
                    bonusHP += WorldMapClick.UnitList[myEntry, u_hp] / 10;
            }
            // Peppers raise mySpeed before attackTime is derived from it below, so the first
            // attack comes sooner.
            if (BattleScript.HasPeppers)
                mySpeed += 1;
        }
        else
        {
            // Off the world map the hero 4 ability is the only HP bonus applied.
            if (BattleScript.CurrentHero == 4)
                bonusHP += WorldMapClick.Hero[4].Ability1;
        }
        Stamina = WorldMapClick.UnitList[myEntry, u_stm];
        MaxStamina = WorldMapClick.UnitList[myEntry, u_mstm];
        Attack = WorldMapClick.UnitList[myEntry, u_atk];
        Defense = WorldMapClick.UnitList[myEntry, u_def];
        HP = WorldMapClick.UnitList[myEntry, u_hp] + bonusHP;
        MaxHP = WorldMapClick.UnitList[myEntry, u_mhp] + bonusHP;
        // The first wait is half of a normal one. With BattlePace 250 and mySpeed 5 it is 250 *
        // 0.5 / 5 = 25, jittered to 22.5-27.5. Later resets in FixedUpdate use BattlePace /
        // mySpeed = 50. maxTimer keeps the starting value of each countdown.
        attackTime = WorldStats.BattlePace * 0.5f / mySpeed;
        attackTime *= Random.Range(0.9f, 1.1f);
        maxTimer = attackTime;
        myLevel = WorldMapClick.UnitList[myEntry, u_lvl];
    }

    /// <summary>
    /// Called every physics step. Order matters here: Location is first taken from the formation,
    /// then overridden for followers and Big units, and only then tested for arrival. Stats, timers
    /// and animation are handled after that.
    /// </summary>
    public virtual void FixedUpdate()
    {
        var t = true;
        if (HP > MaxHP)
            HP = MaxHP;
        // On the world map only the walk clip plays, and the method returns before any formation,
        // timer or follower logic runs.
        if (WorldStats.inworldmap)
        {
            animation["walk"].speed = Random.Range(100, 150) * 0.01f;
            animation.Play("walk");
            return;
        }
        Location = BattleScript.FormationVector[Station];
        MyRotation = BattleScript.RotationVector[Station];
        // While Faltering is positive, a Sweat effect is created once and parented to the unit so
        // it moves with it. The timer drains only while the fight runs unpaused: 1x in stance 1,
        // 0.75x in stance 2 and 1.5x in stance 3. The effect is destroyed once the timer reaches
        // 0.
        if (Faltering > 0)
        {
            if (!(bool)Sweat)
            {
                Sweat = (GameObject)Instantiate(BattleScript.Sweat, transform.position, transform.rotation);
                Sweat.transform.parent = gameObject.transform;
            }
            if (BattleScript.startFight && !BattleScript.pausefight)
            {
                if (myStance == 1)
                    Faltering -= Time.deltaTime;
                if (myStance == 2)
                    Faltering -= Time.deltaTime * 0.75f;
                if (myStance == 3)
                    Faltering -= Time.deltaTime * 1.5f;
            }
        }
        else if ((bool)Sweat)
            Destroy(Sweat);
        // Follows the same pattern as Faltering, with the Zeal effect held in Rage.
        if (Zealous > 0)
        {
            if (!(bool)Rage)
            {
                Rage = (GameObject)Instantiate(BattleScript.Zeal, transform.position, transform.rotation);
                Rage.transform.parent = gameObject.transform;
            }
            if (BattleScript.startFight && !BattleScript.pausefight)
            {
                if (myStance == 1)
                    Zealous -= Time.deltaTime;
                if (myStance == 2)
                    Zealous -= Time.deltaTime * 0.75f;
                if (myStance == 3)
                    Zealous -= Time.deltaTime * 1.5f;
            }
        }
        else if ((bool)Rage)
            Destroy(Rage);
        // Normal-size followers stand two units to the captain's right (Squad 2) or left (Squad
        // 3), measured along the captain's right axis. A follower whose captain is gone destroys
        // itself.
        if (!Big && !Biggest)
        {
            if (Squad == 2)
            {
                if (captain == null)
                    Destroy(gameObject);
                else
                    Location = captain.transform.localPosition + captain.transform.right * 2;
            }
            if (Squad == 3)
            {
                if (captain == null)
                    Destroy(gameObject);
                else
                    Location = captain.transform.localPosition + captain.transform.right * (-2);
            }
        }
        // A Big leader stands two units forward of its slot and has only one follower (see
        // SpawnFollowers). That follower stands four units to the captain's right for stations
        // below 7 and four to the left otherwise.
        if (Big == t)
        {
            if (Squad == 1)
                Location = BattleScript.FormationVector[Station] + Vector3.forward * 2;
            if (Squad == 2)
            {
                if (captain == null)
                    Destroy(gameObject);
                else if (Station < 7)
                    Location = captain.transform.localPosition + captain.transform.right * 4;
                else
                    Location = captain.transform.localPosition - captain.transform.right * 4;
            }
        }
        // The unit counts as in position only when both x and z are strictly within 0.5 of
        // Location; height is ignored. For example, 0.49 off on x passes, while 0.5 off does not.
        inPosition = true;
        if (Location.x <= transform.position.x - 0.5f)
            inPosition = false;
        if (Location.z <= transform.position.z - 0.5f)
            inPosition = false;
        if (Location.x >= transform.position.x + 0.5f)
            inPosition = false;
        if (Location.z >= transform.position.z + 0.5f)
            inPosition = false;
        // The step per physics tick shrinks as BattlePace grows: 0.2 at 125, 0.1 at 250 and 0.05
        // at 500. A leader that is still walking already claims its slot in StatusFormation and
        // UnitFormation.
        if (!inPosition && !BattleScript.pausefight)
        {
            transform.LookAt(Location);
            if (WorldStats.BattlePace == 500)
                transform.position = Vector3.MoveTowards(transform.position, Location, 0.05f);
            if (WorldStats.BattlePace == 250)
                transform.position = Vector3.MoveTowards(transform.position, Location, 0.1f);
            if (WorldStats.BattlePace == 125)
                transform.position = Vector3.MoveTowards(transform.position, Location, 0.2f);
            animation.Play("walk");
            if (Squad == 1)
                BattleScript.StatusFormation[Station] = 1;
            if (Squad == 1)
                BattleScript.UnitFormation[Station] = WorldMapClick.UnitList[myEntry, u_class];
        }
        // A settled leader snaps to its slot rotation and rewrites its live stats into the
        // per-station arrays on every step. Cooldowns are truncated to int on the way in.
        if (inPosition == t && Squad == 1)
        {
            transform.rotation = MyRotation;
            BattleScript.AttackFormation[Station] = Attack;
            BattleScript.DefenseFormation[Station] = Defense;
            BattleScript.UnitFormation[Station] = WorldMapClick.UnitList[myEntry, u_class];
            BattleScript.HealthFormation[Station] = HP;
            BattleScript.Ammo1Position[Station] = Ammo1;
            BattleScript.Ammo2Position[Station] = Ammo2;
            BattleScript.OneCooldown[Station] = (int)Cooldown1;
            BattleScript.TwoCooldown[Station] = (int)Cooldown2;
            BattleScript.OneCast[Station] = Cast1;
            BattleScript.TwoCast[Station] = Cast2;
            BattleScript.StatusFormation[Station] = 1;
            if (BattleScript.startFight && !BattleScript.pausefight)
            {
                // Stun and knockback last 3 seconds per status stack. Each countdown starts only
                // once the previous one has run out, and one stack is removed when it ends. For
                // example, 2 stun stacks at pace 250 give 6 s, then 3 s on the next step, then
                // nothing.
                if (stunTime <= 0 && myStatus[BattleScript.a_stun] > 0)
                    stunTime = myStatus[BattleScript.a_stun] * 3;
                if (kbTime <= 0 && myStatus[BattleScript.a_knockback] > 0)
                    kbTime = myStatus[BattleScript.a_knockback] * 3;
                // The fire check runs before the countdown, so a timer that reached 0 on one step
                // fires on the next. Later waits are BattlePace / mySpeed with ±10% jitter,
                // stretched a further 1.2-1.4x on a Briar_Blight battleground. UnitAttack resolves
                // the hit for this station, and DamageType 0-3 picks which effect is spawned.
                if (attackTime <= 0)
                {
                    attackTime = WorldStats.BattlePace / mySpeed;
                    attackTime *= Random.Range(0.9f, 1.1f);
                    if (WorldMapClick.Briar_Blight[BattleScript.Battleground])
                        attackTime *= Random.Range(1.2f, 1.4f);
                    maxTimer = attackTime;
                    BattleScript.UnitAttack(Station);
                    if (DamageType == 0)
                        Instantiate(BattleScript.s_magic, transform.position, new Quaternion(0, 0, 0, 1));
                    if (DamageType == 1)
                        Instantiate(BattleScript.s_pierce, transform.position, new Quaternion(0, 0, 0, 1));
                    if (DamageType == 2)
                        Instantiate(BattleScript.s_slash, transform.position, new Quaternion(0, 0, 0, 1));
                    if (DamageType == 3)
                        Instantiate(BattleScript.s_blunt, transform.position, new Quaternion(0, 0, 0, 1));
                }
                // Stun blocks both knockback and the attack countdown, and knockback blocks the
                // attack countdown. The attack timer drains at 5 per second, 7.5 when zealous and
                // 3 when faltering; with no stamina these drop to 3, 4.5 and 1.8. Faltering is
                // checked first, so it wins if both states are set. For example, a 50-unit wait
                // takes 10 s fresh and about 16.7 s exhausted.
                if (stunTime <= 0)
                {
                    if (kbTime <= 0)
                    {
                        if (attackTime > 0)
                        {
                            if (Stamina > 0)
                            {
                                if (Faltering <= 0)
                                {
                                    if (Zealous <= 0)
                                        attackTime -= Time.deltaTime * 5;
                                    else
                                        attackTime -= Time.deltaTime * 7.5f;
                                }
                                else
                                    attackTime -= Time.deltaTime * 3;
                            }
                            else if (Faltering <= 0)
                            {
                                if (Zealous <= 0)
                                    attackTime -= Time.deltaTime * 3;
                                else
                                    attackTime -= Time.deltaTime * 4.5f;
                            }
                            else
                                attackTime -= Time.deltaTime * 1.8f;
                        }
                    }
                    else
                    {
                        kbTime -= Time.deltaTime;
                        if (kbTime <= 0)
                            myStatus[BattleScript.a_knockback] = myStatus[BattleScript.a_knockback] - 1;
                    }
                }
                else
                {
                    // Stun drains relative to pace: at 500 it runs at 2x real time and at 125 at
                    // 0.5x. Knockback above drains in plain real time.
                    stunTime -= Time.deltaTime * (WorldStats.BattlePace / 250f);
                    if (stunTime <= 0)
                        myStatus[BattleScript.a_stun] = myStatus[BattleScript.a_stun] - 1;
                }
            }
            // Fight plays only while a started battle is undecided. Before the start, or after a
            // win, loss or draw, the unit idles.
            if (!BattleScript.win && !BattleScript.lose && !BattleScript.draw)
            {
                if (BattleScript.startFight == t)
                    animation.Play("fight");
                if (!BattleScript.startFight)
                    animation.Play("idle");
            }
            else
                animation.Play("idle");
        }
        // A follower snaps exactly onto its offset and copies the captain's rotation only once
        // both it and the captain are in position. Until then it keeps walking through the earlier
        // branch.
        if (inPosition == t && Squad > 1 && ((UnitScript)captain.GetComponent(typeof(UnitScript))).inPosition == t)
        {
            transform.position = Location;
            transform.rotation = captain.transform.rotation;
            if (!BattleScript.win && !BattleScript.lose && !BattleScript.draw)
            {
                if (BattleScript.startFight == t)
                    animation.Play("fight");
                if (!BattleScript.startFight)
                    animation.Play("idle");
            }
            else
                animation.Play("idle");
        }
        // The squad shrinks as the leader loses HP: at or below 66% of MaxHP Unit1 is removed, and
        // at or below 33% Unit2 is. For example, with MaxHP 90, 59 HP removes Unit1 and 29 removes
        // Unit2. The null test makes each removal happen once, because a destroyed object compares
        // equal to null afterwards. Unit1's death effect plays only after the fight starts.
        if (HP <= MaxHP * 0.66f && Squad == 1 && Unit1 != null)
        {
            Destroy(Unit1);
            if (Station < 7)
            {
                if (BattleScript.startFight)
                    Instantiate(BattleScript.s_turtleDie, transform.position, new Quaternion(0, 0, 0, 1));
            }
            else if (BattleScript.startFight)
                Instantiate(BattleScript.s_owlDie, transform.position, new Quaternion(0, 0, 0, 1));
        }
        if (HP <= MaxHP * 0.33f && Squad == 1 && Unit2 != null)
        {
            Destroy(Unit2);
            if (Station < 7)
                Instantiate(BattleScript.s_turtleDie, transform.position, new Quaternion(0, 0, 0, 1));
            else
                Instantiate(BattleScript.s_owlDie, transform.position, new Quaternion(0, 0, 0, 1));
        }
        // Pausing freezes all three clips. Otherwise speeds are re-rolled on every step, within
        // 1.0-1.49 for walk and idle and 0.5-0.89 for fight, replacing the pace-based speeds set
        // in Start.
        if (BattleScript.pausefight == t)
        {
            animation["walk"].speed = 0;
            animation["idle"].speed = 0;
            animation["fight"].speed = 0;
        }
        else
        {
            animation["walk"].speed = Random.Range(100, 150) * 0.01f;
            animation["idle"].speed = Random.Range(100, 150) * 0.01f;
            animation["fight"].speed = Random.Range(50, 90) * 0.01f;
        }
    }

    /// <summary>
    /// Builds the squad from the MyClass prefab at this unit's position: a normal unit gets two
    /// followers, a Big unit one and a Biggest unit none. Followers share this unit's Station and
    /// point back to it through captain, which FixedUpdate uses to place them and to remove them
    /// once the captain is gone.
    /// </summary>
    public virtual void SpawnFollowers()
    {
        if (!Biggest)
        {
            Unit1 = (GameObject)Instantiate(MyClass, transform.position, transform.rotation);
            ((UnitScript)Unit1.GetComponent(typeof(UnitScript))).Squad = 2;
            ((UnitScript)Unit1.GetComponent(typeof(UnitScript))).Station = Station;
            ((UnitScript)Unit1.GetComponent(typeof(UnitScript))).captain = gameObject;
        }
        if (!Big && !Biggest)
        {
            Unit2 = (GameObject)Instantiate(MyClass, transform.position, transform.rotation);
            ((UnitScript)Unit2.GetComponent(typeof(UnitScript))).Squad = 3;
            ((UnitScript)Unit2.GetComponent(typeof(UnitScript))).Station = Station;
            ((UnitScript)Unit2.GetComponent(typeof(UnitScript))).captain = gameObject;
        }
    }

    /// <summary>
    /// Links stations three apart: 1-3 with 4-6, and 7-9 with 10-12. When the partner slot in
    /// PositionObject is empty and either station's BattleScript Faltering entry is positive, both
    /// entries become 2. Both Broken entries then get the same roll of 2 or 3, since the int
    /// Random.Range excludes its max. For example, me = 5 with slot 2 empty and Faltering[5] &gt; 0
    /// sets both values at stations 2 and 5. Values outside 1-12 match no block.
    /// </summary>
    public virtual void CheckLines(object me)
    {
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", me, 1)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", me, 3)) && BattleScript.PositionObject[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3))] == null)
        {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { me }), 0)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3) }), 0)))
            {
                nowFalter = Random.Range(2, 4);
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { me, 2 });
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3), 2 });
                // nowFalter is static, so a single roll feeds both Broken writes and is shared by
                // every unit.
                BattleScript.Broken[RuntimeServices.UnboxInt32(me)] = nowFalter;
                BattleScript.Broken[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3))] = nowFalter;
            }
        }
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", me, 4)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", me, 6)) && BattleScript.PositionObject[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3))] == null)
        {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { me }), 0)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3) }), 0)))
            {
                nowFalter = Random.Range(2, 4);
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { me, 2 });
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3), 2 });
                BattleScript.Broken[RuntimeServices.UnboxInt32(me)] = nowFalter;
                BattleScript.Broken[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3))] = nowFalter;
            }
        }
        // Applies the same pairing rule to the 7-12 group.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", me, 7)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", me, 9)) && BattleScript.PositionObject[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3))] == null)
        {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { me }), 0)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3) }), 0)))
            {
                nowFalter = Random.Range(2, 4);
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { me, 2 });
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3), 2 });
                BattleScript.Broken[RuntimeServices.UnboxInt32(me)] = nowFalter;
                BattleScript.Broken[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", me, 3))] = nowFalter;
            }
        }
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", me, 10)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", me, 12)) && BattleScript.PositionObject[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3))] == null)
        {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { me }), 0)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3) }), 0)))
            {
                nowFalter = Random.Range(2, 4);
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { me, 2 });
                RuntimeServices.SetSlice(typeof(BattleScript), "Faltering", new object[] { RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3), 2 });
                BattleScript.Broken[RuntimeServices.UnboxInt32(me)] = nowFalter;
                BattleScript.Broken[RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", me, 3))] = nowFalter;
            }
        }
    }

    /// <summary>
    /// Rolls whether this unit starts faltering. Nothing happens while any valor or unwavering
    /// valor stack is present, or while the unit is already zealous or faltering. falterRate starts
    /// at 30 plus the unit's level, and battleground, tech, status and station-group modifiers
    /// shift it; a higher rate makes faltering rarer.
    /// </summary>
    public virtual void CheckFalter()
    {
        if (myStatus[BattleScript.a_valor] <= 0 && myStatus[BattleScript.a_unwaveringValor] <= 0 && !(Zealous > 0) && !(Faltering > 0))
        {
            falterRate = 30;
            falterRate += myLevel;
            if (WorldMapClick.Weather[BattleScript.Battleground] == 1)
                falterRate -= 2;
            if (WorldMapClick.Shroud_Of_Darkness[BattleScript.Battleground] && Station < 7)
                falterRate -= 2;
            if (WorldMapClick.Curse_Of_Malignancy[BattleScript.Battleground] && Station > 6)
                falterRate += 2;
            if (WorldMapClick.Light_Of_Purity[BattleScript.Battleground] && Station > 6)
                falterRate -= 4;
            if (WorldStats.MyTechs[17].isResearched && Station < 7)
                falterRate += 3;
            if (myStatus[BattleScript.a_diviLight] > 0 && Station > 6)
                falterRate -= 2;
            if (BattleScript.g_shroudOfDarkness > 0 && Station < 7)
                falterRate -= 2;
            if (WorldStats.MyTechs[34].isResearched && Station < 7)
                falterRate += 4;
            if (WorldMapClick.Torturous_Wrath[BattleScript.Battleground] && Station > 6)
                falterRate += 4;
            // Random.Range(1, falterRate) returns 1 to falterRate - 1, so the exact match has odds
            // of 1 in falterRate - 1. For example, level 5 with no modifiers gives a rate of 35
            // and odds of 1 in 34. Fear stacks, or blood rage for stations below 7, force a falter
            // regardless of the roll.
            if (falterRate > 0)
            {
                if (Random.Range(1, falterRate) == falterRate - 1 || myStatus[BattleScript.a_fear] > 0 || falterRate <= 0 || BattleScript.g_bloodRage > 0 && Station < 7)
                {
                    // Crop effect 15 shields stations below 7: the duration and popup are skipped,
                    // though the log still runs. Duration grows with pace: 5-9 at 125, 10-19 at
                    // 250 and 20-39 at 500.
                    var self = true;
                    if (Station < 7 && BattleScript.Crop_Active_Effect[15] > 0)
                        self = false;
                    if (WorldStats.BattlePace == 125)
                    {
                        if (self)
                            Faltering = Random.Range(5, 10);
                    }
                    if (WorldStats.BattlePace == 250)
                    {
                        if (self)
                            Faltering = Random.Range(10, 20);
                    }
                    if (WorldStats.BattlePace == 500)
                    {
                        if (self)
                            Faltering = Random.Range(20, 40);
                    }
                    if (self)
                        BattleScript.SpawnPopup(Station, 5);
                    Debug.Log("Position " + Station + " is faltering for " + Faltering);
                }
            }
            else
            {
                // A rate of 0 or less means the modifiers outweighed the base, so the unit falters
                // without a roll, with the same shield, durations and popup as above.
                var self = true;
                if (Station < 7 && BattleScript.Crop_Active_Effect[15] > 0)
                    self = false;
                if (WorldStats.BattlePace == 125)
                {
                    if (self)
                        Faltering = Random.Range(5, 10);
                }
                if (WorldStats.BattlePace == 250)
                {
                    if (self)
                        Faltering = Random.Range(10, 20);
                }
                if (WorldStats.BattlePace == 500)
                {
                    if (self)
                        Faltering = Random.Range(20, 40);
                }
                if (self)
                    BattleScript.SpawnPopup(Station, 5);
                Debug.Log("Position " + Station + " is faltering for " + RuntimeServices.GetSlice(typeof(BattleScript), "Faltering", new object[] { Station }));
            }
        }
    }

    /// <summary>
    /// Rolls whether this unit becomes zealous, skipped while faltering or already zealous. The
    /// threshold starts at 30 minus level, and hero 3, tech 34 and Torturous_Wrath on stations
    /// above 6 each lower it by 3; a lower value makes zeal likelier. For example, level 10 with
    /// hero 3 gives 17, so the roll must hit 16 out of 1-16. At 0 or below, zeal is certain.
    /// Duration is 4-7, 8-15 or 16-31 for pace 125, 250 or 500.
    /// </summary>
    public virtual void ZealCheck()
    {
        if (!(Faltering > 0) && !(Zealous > 0))
        {
            var self = 30;
            self -= myLevel;
            if (BattleScript.CurrentHero == 3)
                self -= 3;
            if (!RuntimeServices.EqualityOperator(WorldStats.MyTechs[34], null) && WorldStats.MyTechs[34].isResearched)
                self -= 3;
            if (WorldMapClick.Torturous_Wrath[BattleScript.Battleground] && Station > 6)
                self -= 3;
            if (self > 0)
            {
                if (Random.Range(1, self) == self - 1)
                {
                    if (WorldStats.BattlePace == 125)
                        Zealous = Random.Range(4, 8);
                    if (WorldStats.BattlePace == 250)
                        Zealous = Random.Range(8, 16);
                    if (WorldStats.BattlePace == 500)
                        Zealous = Random.Range(16, 32);
                    BattleScript.SpawnPopup(Station, 6);
                }
            }
            else
            {
                if (WorldStats.BattlePace == 125)
                    Zealous = Random.Range(4, 8);
                if (WorldStats.BattlePace == 250)
                    Zealous = Random.Range(8, 16);
                if (WorldStats.BattlePace == 500)
                    Zealous = Random.Range(16, 32);
                BattleScript.SpawnPopup(Station, 6);
            }
        }
    }

    /// <summary>
    /// Scores balanced (stance 1), aggressive (2) and defensive (3), with balanced starting 0.5
    /// ahead. For the damage or magic pairs 1-3, 2-1 and 3-2 (own type, enemy type), defensive
    /// gains 1.25. For 1-2, 2-3 and 3-1, aggressive gains 1.25. Balanced gains 0.25 in either case.
    /// </summary>
    public virtual void StanceCheck(int enemyType, int enemyAlign, int enemy)
    {
        var defensive = 0f;
        var balanced = 0.5f;
        var aggressive = 0f;
        if (DamageType == 1 && enemyType == 3 || DamageType == 2 && enemyType == 1 || DamageType == 3 && enemyType == 2)
        {
            defensive += 1.25f;
            balanced += 0.25f;
        }
        if (MagicType == 1 && enemyAlign == 3 || MagicType == 2 && enemyAlign == 1 || MagicType == 3 && enemyAlign == 2)
        {
            defensive += 1.25f;
            balanced += 0.25f;
        }
        if (DamageType == 1 && enemyType == 2 || DamageType == 2 && enemyType == 3 || DamageType == 3 && enemyType == 1)
        {
            aggressive += 1.25f;
            balanced += 0.25f;
        }
        if (MagicType == 1 && enemyAlign == 2 || MagicType == 2 && enemyAlign == 3 || MagicType == 3 && enemyAlign == 1)
        {
            aggressive += 1.25f;
            balanced += 0.25f;
        }
        // Low HP means a third of MaxHP or less, using integer division. It pushes toward
        // defensive for stations below 10, and for higher stations only when the slot three below
        // is empty.
        if (HP <= MaxHP / 3)
        {
            if (Station < 10 || BattleScript.PositionObject[Station - 3] == null && Station > 9)
            {
                defensive++;
                balanced += 0.25f;
                aggressive -= 0.5f;
            }
        }
        if (Stamina <= MaxStamina / 3)
        {
            aggressive -= 0.5f;
            defensive += 0.5f;
            balanced += 0.25f;
        }
        // A ranged unit at station 10 or above with the slot three below filled leans aggressive.
        // A unit below 10 whose slot three below holds a ranged unit gains 0.5 defensive for the
        // DamageType pairs 1-2, 2-3 and 3-1 (that unit, then this one).
        if (Station > 9 && Ranged && BattleScript.PositionObject[Station - 3] != null)
        {
            aggressive += 1.25f;
            balanced += 0.25f;
        }
        if (Station < 10 && BattleScript.PositionObject[Station - 3] != null && ((UnitScript)BattleScript.PositionObject[Station - 3].GetComponent(typeof(UnitScript))).Ranged)
        {
            if (((UnitScript)BattleScript.PositionObject[Station - 3].GetComponent(typeof(UnitScript))).DamageType == 1 && DamageType == 2)
                defensive += 0.5f;
            if (((UnitScript)BattleScript.PositionObject[Station - 3].GetComponent(typeof(UnitScript))).DamageType == 2 && DamageType == 3)
                defensive += 0.5f;
            if (((UnitScript)BattleScript.PositionObject[Station - 3].GetComponent(typeof(UnitScript))).DamageType == 3 && DamageType == 1)
                defensive += 0.5f;
        }
        if (Faltering > 0)
        {
            defensive += 1.5f;
            balanced += 0.75f;
            aggressive -= 0.5f;
        }
        if (Zealous > 0)
        {
            aggressive += 1.5f;
            balanced += 0.75f;
            defensive -= 0.5f;
        }
        // Each score gets 0-1 of noise, so a margin under 1 can flip. For example, with DamageType
        // 1 against enemyType 3 and nothing else, scores before noise are balanced 0.75, defensive
        // 1.25 and aggressive 0.
        balanced += UnityEngine.Random.Range(0f, 1);
        aggressive += UnityEngine.Random.Range(0f, 1);
        defensive += UnityEngine.Random.Range(0f, 1);
        // Above difficulty 1 the strict maximum wins. An exact tie passes none of the three tests
        // and keeps the previous stance.
        if (WorldStats.BattleDiff > 1)
        {
            if (balanced > aggressive && balanced > defensive)
                myStance = 1;
            if (aggressive > balanced && aggressive > defensive)
                myStance = 2;
            if (defensive > aggressive && defensive > balanced)
                myStance = 3;
        }
        else if (Random.Range(0, 3) == 3)
        {
            if (balanced > aggressive && balanced > defensive)
                myStance = 1;
            if (aggressive > balanced && aggressive > defensive)
                myStance = 2;
            if (defensive > aggressive && defensive > balanced)
                myStance = 3;
        }
        else
            myStance = 1;
    }
    /// <summary>
    /// These are column indices into a WorldMapClick.UnitList row, with myEntry as the row. Being
    /// static and NonSerialized, they are shared by all units and not saved with the component.
    /// </summary>
    [NonSerialized]
    public static int u_hp = 1;
    [NonSerialized]
    public static int u_atk = 2;
    [NonSerialized]
    public static int u_def = 3;
    [NonSerialized]
    public static int u_spd = 4;
    [NonSerialized]
    public static int u_stm = 5;
    [NonSerialized]
    public static int u_exp = 6;
    [NonSerialized]
    public static int u_lvl = 7;
    [NonSerialized]
    public static int u_army = 8;
    [NonSerialized]
    public static int u_tile = 9;
    [NonSerialized]
    public static int u_moved = 10;
    [NonSerialized]
    public static int u_mhp = 11;
    [NonSerialized]
    public static int u_mstm = 12;
    [NonSerialized]
    public static int u_fought = 13;
    public GameObject Ref;
    /// <summary>
    /// Index into every BattleScript per-station array. Stations below 7 and above 6 get different
    /// modifiers and death effects.
    /// </summary>
    public int Station;
    /// <summary>
    /// 1 marks a leader that publishes stats and runs the timers; 2 and 3 mark followers placed
    /// beside their captain.
    /// </summary>
    public int Squad;
    public int MaxLife;
    public GameObject MyClass;
    public int MyUnit;
    /// <summary>
    /// The leader's GameObject, set on followers by SpawnFollowers; once it is gone, FixedUpdate
    /// destroys the follower.
    /// </summary>
    public GameObject captain;
    /// <summary>
    /// Target position, rebuilt from FormationVector on every FixedUpdate before any squad offset
    /// is applied.
    /// </summary>
    public Vector3 Location;
    public Quaternion MyRotation;
    public bool Ranged;
    public bool Support;
    public bool Big;
    public bool Biggest;
    /// <summary>
    /// Seconds of faltering left; any positive value is active and slows the attack countdown.
    /// </summary>
    public float Faltering;
    /// <summary>
    /// Seconds of zeal left; any positive value speeds the attack countdown.
    /// </summary>
    public float Zealous;
    /// <summary>
    /// Effect instances created and destroyed by FixedUpdate as the matching timer starts and ends.
    /// </summary>
    public GameObject Sweat;
    public GameObject Rage;
    /// <summary>
    /// Extra HP summed in Start and added to both HP and MaxHP.
    /// </summary>
    public int bonusHP;
    /// <summary>
    /// Values 0-3 choose the attack effect, and 1-3 also take part in the matchup pairs in
    /// StanceCheck.
    /// </summary>
    public int DamageType;
    public int MagicType;
    public int myEntry;
    public int myLevel;
    public int Stamina;
    public int MaxStamina;
    public int Attack;
    public int Defense;
    public int HP;
    public int MaxHP;
    public float Cooldown1;
    public float Cooldown2;
    public int Ammo1;
    public int Ammo2;
    public int Cast1;
    public int Cast2;
    /// <summary>
    /// Divides BattlePace to give the attack wait, so a higher value means more frequent attacks.
    /// </summary>
    public float mySpeed;
    /// <summary>
    /// Attack countdown, drained in FixedUpdate at a stamina- and morale-dependent rate; the unit
    /// attacks when it reaches 0.
    /// </summary>
    public float attackTime;
    public float maxTimer;
    /// <summary>
    /// Remaining stun and knockback time; each is refilled from myStatus stacks.
    /// </summary>
    public float stunTime;
    public float kbTime;
    [NonSerialized]
    public static int u_class;
    public bool MetalArmor;
    public bool MetalWeapon;
    public bool BowWielding;
    /// <summary>
    /// Chosen by StanceCheck; it sets how fast Faltering and Zealous drain.
    /// </summary>
    public int myStance;
    public bool spawned;
    /// <summary>
    /// Follower objects owned by a leader, destroyed at the 66% and 33% HP marks.
    /// </summary>
    public GameObject Unit1;
    public GameObject Unit2;
    /// <summary>
    /// Followers read this from their captain before snapping into place.
    /// </summary>
    public bool inPosition;
    [NonSerialized]
    public static int nowFalter;
    [NonSerialized]
    public static int falterRate;
    /// <summary>
    /// Status stack counts, indexed by BattleScript's a_ constants.
    /// </summary>
    public int[] myStatus;
    /// <summary>
    /// Allocates 100 status slots so every a_ index can be read before any effect has been applied.
    /// </summary>
    public UnitScript()
    {
        myStatus = new int[100];
    }

    public virtual void Main()
    {
    }
}
