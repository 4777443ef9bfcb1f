public partial class WorldMapClick : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Builds the multi-line tooltip text for one unit type: name, cost, stats, damage and
    /// alignment kind, melee or ranged, and the buildings it needs. The unit argument is turned
    /// into an index into Unit by parsing its string form, so it must print as an integer. The stat
    /// block depends on USBuilt, a shared static field that this method reads but never sets.
    /// </summary>
    public static string MakeUnitTooltip(object unit)
    {
        // Called before any unitCost read, because every cost line below takes its figures from
        // unitCost.
        GetUnitCost(unit);
        string RGB="";
        // RGB starts with the unit name and the cost header, so it is never empty from here on.
        RGB=((Unit[System.Int32.Parse(unit.ToString())].myName+"\n COST: "));
        // Tech 40 changes only the food line. Without it, food is shown at full value.
        if (!(WorldStats.MyTechs[40].isResearched))
        {
            if (unitCost[c_food] > 0)
            {
                RGB=((RGB+((unitCost[c_food]+" ~ Food\n "))));
            }

        }
        else
        {
            // With tech 40 the food shown is 80% of the cost, truncated toward zero. For example,
            // 25 becomes 20 and 3 becomes 2. The check on the next line still uses the
            // undiscounted cost, so a cost of 1 is listed as 0 Food.
            tempInt = ((int)(unitCost[c_food]*0.8f));
            if (unitCost[c_food] > 0)
            {
                RGB=((RGB+((tempInt+" ~ Food\n"))));
            }

        }
        // Lumber, stone and iron are shown without any discount. Each line appears only when its
        // cost is above zero.
        if (unitCost[c_wood] > 0)
        {
            RGB=((RGB+((unitCost[c_wood]+" ~ Lumber\n"))));
        }

        if (unitCost[c_stone] > 0)
        {
            RGB=((RGB+((unitCost[c_stone]+" ~ Stone\n"))));
        }

        if (unitCost[c_iron] > 0)
        {
            RGB=((RGB+((unitCost[c_iron]+" ~ Iron\n"))));
        }

        // Tech 24 plays the same role for crystal that tech 40 plays for food.
        if (!(WorldStats.MyTechs[24].isResearched))
        {
            if (unitCost[c_crystal] > 0)
            {
                RGB=((RGB+((unitCost[c_crystal]+" ~ Crystal\n"))));
            }

        }
        else
        {
            // Crystal is shown at 75% and truncated. For example, 10 becomes 7 (7.5 cut down) and
            // 4 becomes 3.
            tempInt = ((int)(unitCost[c_crystal]*0.75f));
            if (unitCost[c_crystal] > 0)
            {
                RGB=((RGB+((tempInt+" ~ Crystal\n"))));
            }

        }
        // USBuilt holds the result of the last CheckUnitStructure call, which may have been made
        // for another unit. When it is true, HP, stamina, attack and defense are shown scaled up.
        if (USBuilt)
        {
            // Each stat is multiplied by 1.2 and rounded up, twice. For example, HP 10 gives
            // ceil(12) = 12, then ceil(14.4) = 15. HP 7 gives ceil(8.4) = 9, then ceil(10.8) = 11.
            tempFloat = UnityEngine.Mathf.CeilToInt((Unit[System.Int32.Parse(unit.ToString())].s_hp*1.2f));
            tempFloat = UnityEngine.Mathf.CeilToInt((tempFloat*1.2f));
            tempInt = UnityEngine.Mathf.CeilToInt(tempFloat);
            RGB=((RGB+(("STATS: "+tempInt.ToString()))+" ~ HP\n"));
            tempFloat = UnityEngine.Mathf.CeilToInt((Unit[System.Int32.Parse(unit.ToString())].s_sta*1.2f));
            tempFloat = UnityEngine.Mathf.CeilToInt((tempFloat*1.2f));
            tempInt = UnityEngine.Mathf.CeilToInt(tempFloat);
            RGB=((RGB+((tempInt.ToString()+" ~ Stamina\n"))));
            tempFloat = UnityEngine.Mathf.CeilToInt((Unit[System.Int32.Parse(unit.ToString())].s_atk*1.2f));
            tempFloat = UnityEngine.Mathf.CeilToInt((tempFloat*1.2f));
            tempInt = UnityEngine.Mathf.CeilToInt(tempFloat);
            RGB=((RGB+((tempInt.ToString()+" ~ Attack\n"))));
            tempFloat = UnityEngine.Mathf.CeilToInt((Unit[System.Int32.Parse(unit.ToString())].s_def*1.2f));
            tempFloat = UnityEngine.Mathf.CeilToInt((tempFloat*1.2f));
            tempInt = UnityEngine.Mathf.CeilToInt(tempFloat);
            RGB=((RGB+((tempInt.ToString()+" ~ Defense\n"))));
            // Speed is the one stat left unscaled in this branch.
            RGB=((RGB+((Unit[System.Int32.Parse(unit.ToString())].s_spd.ToString()+" ~ Speed\n"))));
        }
        else
        {
            // Without the building requirements met, all five base stats are printed as they are
            // stored.
            RGB=((RGB+(("STATS: "+Unit[System.Int32.Parse(unit.ToString())].s_hp.ToString()+" ~ HP\n"))));
            RGB=((RGB+((Unit[System.Int32.Parse(unit.ToString())].s_sta.ToString()+" ~ Stamina\n"))));
            RGB=((RGB+((Unit[System.Int32.Parse(unit.ToString())].s_atk.ToString()+" ~ Attack\n"))));
            RGB=((RGB+((Unit[System.Int32.Parse(unit.ToString())].s_def.ToString()+" ~ Defense\n"))));
            RGB=((RGB+((Unit[System.Int32.Parse(unit.ToString())].s_spd.ToString()+" ~ Speed\n"))));
        }
        // Damage type codes 0 to 3 map to Magic, Piercing, Slashing and Blunt. Any other value
        // adds no damage word.
        if (Unit[System.Int32.Parse(unit.ToString())].damageType == 0)
        {
            RGB=((RGB+("Magic/")));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].damageType == 1)
        {
            RGB=((RGB+("Piercing/")));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].damageType == 2)
        {
            RGB=((RGB+("Slashing/")));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].damageType == 3)
        {
            RGB=((RGB+("Blunt/")));
        }

        // Alignment codes 1 to 3 add Divine, Dark or Arcane. Code 0 or any other value adds
        // nothing, so the line may read just "Slashing/Melee".
        if (Unit[System.Int32.Parse(unit.ToString())].alignmentType == 1)
        {
            RGB=((RGB+("Divine ")));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].alignmentType == 2)
        {
            RGB=((RGB+("Dark ")));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].alignmentType == 3)
        {
            RGB=((RGB+("Arcane ")));
        }

        // The ranged flag chooses the last word of the kind line.
        if (!(Unit[System.Int32.Parse(unit.ToString())].ranged))
        {
            RGB=((RGB+("Melee")));
        }
        else 
        {
            RGB=((RGB+("Ranged")));
        }

        // Each building the unit needs is listed by its tier name. TierString is indexed by the
        // required level, so every level used in Unit must have an entry there.
        RGB=((RGB+("\n Building Req:\n")));
        // A requirement of 0 means the building is not needed, and nothing is added for it.
        if (Unit[System.Int32.Parse(unit.ToString())].recBarracks > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recBarracks]+"Barracks "))));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].recShrine > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recShrine]+"Shrine "))));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].recForge > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recForge]+"Forge "))));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].recLibrary > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recLibrary]+"Library "))));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].recRange > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recRange]+"Range "))));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].recAlchemy > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recAlchemy]+"Alchemist "))));
        }

        if (Unit[System.Int32.Parse(unit.ToString())].recSiege > 0)
        {
            RGB=((RGB+((TierString[Unit[System.Int32.Parse(unit.ToString())].recSiege]+"Siegeworks "))));
        }

        // RGB already holds the name and cost header here, so TTCode is set to 2 on each return.
        if (RGB != string.Empty)
        {
            TTCode = 2;
        }

        return RGB;
    }

    /// <summary>
    /// Sets the shared USBuilt flag to say whether the current building levels in WorldStats meet
    /// every requirement of one unit type. The unit argument is parsed from its string form, as in
    /// MakeUnitTooltip. The flag starts true, and any single building below its required level
    /// clears it.
    /// </summary>
    public static void CheckUnitStructure(object unit)
    {
        // Reset first so a result left by an earlier unit cannot carry over. The checks below only
        // ever clear the flag.
        USBuilt = true;
        // A requirement of 0 is met whenever the building level is 0 or more. A level equal to the
        // requirement passes.
        if (WorldStats.BarracksLevel < Unit[System.Int32.Parse(unit.ToString())].recBarracks)
        {
            USBuilt = false;
        }

        if (WorldStats.ShrineLevel < Unit[System.Int32.Parse(unit.ToString())].recShrine)
        {
            USBuilt = false;
        }

        if (WorldStats.ForgeLevel < Unit[System.Int32.Parse(unit.ToString())].recForge)
        {
            USBuilt = false;
        }

        if (WorldStats.LibraryLevel < Unit[System.Int32.Parse(unit.ToString())].recLibrary)
        {
            USBuilt = false;
        }

        if (WorldStats.RangeLevel < Unit[System.Int32.Parse(unit.ToString())].recRange)
        {
            USBuilt = false;
        }

        if (WorldStats.AlchemyLevel < Unit[System.Int32.Parse(unit.ToString())].recAlchemy)
        {
            USBuilt = false;
        }

        if (WorldStats.SiegeLevel < Unit[System.Int32.Parse(unit.ToString())].recSiege)
        {
            USBuilt = false;
        }

    }

    /// <summary>
    /// Runs the same seven building checks as CheckUnitStructure for unit types 1 to 99. The
    /// results go into KeepScript.sb, one entry per type, rather than into USBuilt.
    /// </summary>
    public static void CheckAllUnitStructures()
    {
        // Index 0 is skipped and left as it was, so unit type numbering starts at 1 here.
        for (int i = 1; i < 100; i++)
        {
            // Each entry starts true and is cleared by any unmet requirement, just like USBuilt.
            KeepScript.sb[i] = true;
            if (WorldStats.BarracksLevel < Unit[i].recBarracks)
            {
                KeepScript.sb[i] = false;
            }

            if (WorldStats.ShrineLevel < Unit[i].recShrine)
            {
                KeepScript.sb[i] = false;
            }

            if (WorldStats.ForgeLevel < Unit[i].recForge)
            {
                KeepScript.sb[i] = false;
            }

            if (WorldStats.LibraryLevel < Unit[i].recLibrary)
            {
                KeepScript.sb[i] = false;
            }

            if (WorldStats.RangeLevel < Unit[i].recRange)
            {
                KeepScript.sb[i] = false;
            }

            if (WorldStats.AlchemyLevel < Unit[i].recAlchemy)
            {
                KeepScript.sb[i] = false;
            }

            if (WorldStats.SiegeLevel < Unit[i].recSiege)
            {
                KeepScript.sb[i] = false;
            }

        }

    }

    /// <summary>
    /// Reports whether any unit in the selected armies of faction 1 has less than its maximum HP.
    /// The answer is also left in the static wounded field.
    /// </summary>
    public static bool CheckWounded()
    {
        // Cleared first so the answer reflects only the current selection. With nothing selected
        // the method returns false.
        wounded = false;
        if (arm_sel.length > 0)
        {
            // arm_sel entries are parsed from their string form into army indices.
            for (int fred = 0; fred < arm_sel.length; fred++)
            {
                // Only armies whose faction is 1 are checked. Armies of other factions in the
                // selection are ignored.
                if (ArmyFaction[System.Int32.Parse(arm_sel[fred].ToString())] == 1)
                {
                    // Army slots run from 1 to 12, and slot 0 is not used.
                    for (int i = 1; i < 13; i++)
                    {
                        // A slot value of 0 means there is no unit there, so it is skipped.
                        if (ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i] > 0)
                        {
                            if (UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_hp] < UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_mhp])
                            {
                                wounded = true;
                            }

                        }

                    }

                }

            }

        }

        return wounded;
    }

    /// <summary>
    /// Totals the resources needed to heal every wounded unit in the selected faction-1 armies and
    /// formats the total as text. It uses the same per-unit formula that DoHealAll charges. It
    /// returns null when nothing is selected, and an empty string when nothing needs paying.
    /// </summary>
    public static string HealAllCost()
    {
        if (arm_sel.length > 0)
        {
            // Both the running totals and the per-unit temporaries are shared static fields. They
            // are reset here so earlier calls do not leak into this total.
            FoodCost = 0;
            WoodCost = 0;
            StoneCost = 0;
            IronCost = 0;
            CrystalCost = 0;
            tempFood = 0;
            tempWood = 0;
            tempStone = 0;
            tempIron = 0;
            tempCrystal = 0;
            for (int fred = 0; fred < arm_sel.length; fred++)
            {
                if (ArmyFaction[System.Int32.Parse(arm_sel[fred].ToString())] == 1)
                {
                    for (int i = 1; i < 13; i++)
                    {
                        // Only units below their maximum HP add to the cost. Full-health units
                        // cost nothing.
                        if (UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_hp] < UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_mhp])
                        {
                            hp_float = UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_hp];
                            mhp_float = UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_mhp];
                            // The ratio of current HP to maximum HP. One minus this ratio is the
                            // share of the unit's build cost charged for healing.
                            tempFloat = (hp_float/mhp_float);
                            // Each resource costs its base cost times the missing share,
                            // truncated. For example, a food cost of 50 at 30 of 60 HP gives 50 -
                            // 25 = 25.
                            tempFood = ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].foodcost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].foodcost*tempFloat)));
                            tempWood = ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].woodcost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].woodcost*tempFloat)));
                            tempStone = ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].stonecost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].stonecost*tempFloat)));
                            tempIron = ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].metalcost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].metalcost*tempFloat)));
                            tempCrystal = ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].magiccost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].magiccost*tempFloat)));
                            // Each level above 1 adds 20%, compounding and truncating at every
                            // step. For example, 25 at level 3 gives 30, then 36.
                            if (UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_lvl] > 1)
                            {
                                for (int fio = 1; fio < UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_lvl]; fio++)
                                {
                                    tempFood = ((int)(tempFood+(tempFood*0.2f)));
                                    tempWood = ((int)(tempWood+(tempWood*0.2f)));
                                    tempStone = ((int)(tempStone+(tempStone*0.2f)));
                                    tempIron = ((int)(tempIron+(tempIron*0.2f)));
                                    tempCrystal = ((int)(tempCrystal+(tempCrystal*0.2f)));
                                }

                            }

                            // Where the heal happens changes the price. On theglenspot the cost is
                            // halved with integer division, so 36 becomes 18 and 1 becomes 0. On
                            // any other tile whose CitadelStat is 0 or less, the cost is doubled.
                            // Otherwise it is unchanged.
                            if (selectedtile != theglenspot)
                            {
                                if (CitadelStat[selectedtile] <= 0)
                                {
                                    tempFood = tempFood*2;
                                    tempWood = tempWood*2;
                                    tempStone = tempStone*2;
                                    tempIron = tempIron*2;
                                    tempCrystal = tempCrystal*2;
                                }

                            }
                            else 
                            {
                                tempFood = tempFood/2;
                                tempWood = tempWood/2;
                                tempStone = tempStone/2;
                                tempIron = tempIron/2;
                                tempCrystal = tempCrystal/2;
                            }

                            // This overwrites the shared USBuilt flag for this unit's class. If
                            // any of the class's required buildings is below its level, the cost
                            // doubles again. Continuing the example, 36 doubled for no citadel is
                            // 72, and 144 without the buildings.
                            CheckUnitStructure(UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]);
                            if (!(USBuilt))
                            {
                                tempFood = tempFood*2;
                                tempWood = tempWood*2;
                                tempStone = tempStone*2;
                                tempIron = tempIron*2;
                                tempCrystal = tempCrystal*2;
                            }

                            // Per-unit costs are added after all modifiers, so each unit's
                            // rounding is done on its own before summing.
                            FoodCost += tempFood;
                            WoodCost += tempWood;
                            StoneCost += tempStone;
                            IronCost += tempIron;
                            CrystalCost += tempCrystal;
                        }

                    }

                }

            }

            // Only resources with a positive total are listed, in the order food, lumber, stone,
            // iron, crystal, each as "Name: amount. ".
            tempString = string.Empty;
            if (FoodCost > 0)
            {
                tempString = ((tempString+(("Food: "+FoodCost.ToString()))+". "));
            }

            if (WoodCost > 0)
            {
                tempString = ((tempString+(("Lumber: "+WoodCost.ToString()))+". "));
            }

            if (StoneCost > 0)
            {
                tempString = ((tempString+(("Stone: "+StoneCost.ToString()))+". "));
            }

            if (IronCost > 0)
            {
                tempString = ((tempString+(("Iron: "+IronCost.ToString()))+". "));
            }

            if (CrystalCost > 0)
            {
                tempString = ((tempString+(("Crystal: "+CrystalCost.ToString()))+". "));
            }

            return tempString;
        }

        return null;
    }

    /// <summary>
    /// Heals each wounded unit in the selected faction-1 armies to full HP, paying for each unit
    /// separately. It uses the same formula as HealAllCost.
    /// </summary>
    public static void DoHealAll()
    {
        if (arm_sel.length > 0)
        {
            for (int fred = 0; fred < arm_sel.length; fred++)
            {
                if (ArmyFaction[System.Int32.Parse(arm_sel[fred].ToString())] == 1)
                {
                    for (int i = 1; i < 13; i++)
                    {
                        // The cost fields are reset for every slot, so they hold one unit's price
                        // at a time, not a running total.
                        FoodCost = 0;
                        WoodCost = 0;
                        StoneCost = 0;
                        IronCost = 0;
                        CrystalCost = 0;
                        if (UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_hp] < UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_mhp])
                        {
                            hp_float = UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_hp];
                            mhp_float = UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_mhp];
                            tempFloat = (hp_float/mhp_float);
                            // Logs each wounded unit's HP ratio to the Unity console.
                            UnityEngine.Debug.Log(tempFloat+" Health Ratio");
                            // Uses the same missing-HP share as HealAllCost, but adds straight
                            // into the just-reset cost fields.
                            FoodCost += ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].foodcost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].foodcost*tempFloat)));
                            WoodCost += ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].woodcost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].woodcost*tempFloat)));
                            StoneCost += ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].stonecost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].stonecost*tempFloat)));
                            IronCost += ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].metalcost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].metalcost*tempFloat)));
                            CrystalCost += ((int)(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].magiccost-(Unit[UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]].magiccost*tempFloat)));
                            // The same compounding 20% per level above 1, truncated at each step.
                            if (UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_lvl] > 1)
                            {
                                for (int fio = 1; fio < UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_lvl]; fio++)
                                {
                                    FoodCost = ((int)(FoodCost+(FoodCost*0.2f)));
                                    WoodCost = ((int)(WoodCost+(WoodCost*0.2f)));
                                    StoneCost = ((int)(StoneCost+(StoneCost*0.2f)));
                                    IronCost = ((int)(IronCost+(IronCost*0.2f)));
                                    CrystalCost = ((int)(CrystalCost+(CrystalCost*0.2f)));
                                }

                            }

                            // The same location rule as HealAllCost: halved on theglenspot,
                            // doubled on other tiles with CitadelStat 0 or less.
                            if (selectedtile != theglenspot)
                            {
                                if (CitadelStat[selectedtile] <= 0)
                                {
                                    FoodCost = FoodCost*2;
                                    WoodCost = WoodCost*2;
                                    StoneCost = StoneCost*2;
                                    IronCost = IronCost*2;
                                    CrystalCost = CrystalCost*2;
                                }

                            }
                            else 
                            {
                                FoodCost = FoodCost/2;
                                WoodCost = WoodCost/2;
                                StoneCost = StoneCost/2;
                                IronCost = IronCost/2;
                                CrystalCost = CrystalCost/2;
                            }

                            // The same building check as in HealAllCost, which again overwrites
                            // USBuilt. Unmet requirements double the price.
                            CheckUnitStructure(UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_class]);
                            if (!(USBuilt))
                            {
                                FoodCost = FoodCost*2;
                                WoodCost = WoodCost*2;
                                StoneCost = StoneCost*2;
                                IronCost = IronCost*2;
                                CrystalCost = CrystalCost*2;
                            }

                            // Each unit is checked against the stockpile as already reduced by the
                            // units paid for before it. A unit that cannot be afforded is skipped,
                            // but later, cheaper units may still be healed.
                            if (WorldStats.RFood >= FoodCost && WorldStats.RLumber >= WoodCost && WorldStats.RStone >= StoneCost && WorldStats.RMetal >= IronCost && WorldStats.RMagic >= CrystalCost)
                            {
                                // Healing sets HP to exactly the unit's maximum. All five
                                // resources are then taken together, so a unit is never paid for
                                // in part.
                                UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_hp] = UnitList[ArmyList[System.Int32.Parse(arm_sel[fred].ToString()), i], u_mhp];
                                WorldStats.RFood -= FoodCost;
                                WorldStats.RLumber -= WoodCost;
                                WorldStats.RStone -= StoneCost;
                                WorldStats.RMetal -= IronCost;
                                WorldStats.RMagic -= CrystalCost;
                            }
                            else 
                            {
                                // The message is set again for every unit that cannot be afforded.
                                // TimeError is set to 200 alongside it, and healing of the
                                // remaining units goes on.
                                WorldStats.Error = "Some of the selected units couldn't be healed as you lack the required resources.";
                                WorldStats.TimeError = 200;
                            }

                        }

                    }

                }

            }

        }

    }
}
