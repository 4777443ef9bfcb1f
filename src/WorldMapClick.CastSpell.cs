/*
 * Game-map rules for a 100-tile world, numbered 1 to 100, whose tiles are held in static arrays on
 * WorldMapClick. CheckBuildings rebuilds each tile's defense, damage and buildable flags from the
 * citadels and towers near it. CastSpell checks one spell against one tile, sets that spell's
 * per-tile or global flag, shows the effect and takes the mana cost. AssignArmy puts a unit into
 * an army on its tile, or creates a new army when no matching army there has a free slot. "Near"
 * always means a distance test between tile positions, not a grid lookup, so the loops cost 100 ×
 * 100 checks in CheckBuildings and 100 per area spell.
 */
using System;
using UnityEngine;

public partial class WorldMapClick : MonoBehaviour
{
    /// <summary>
    /// For every tile, rebuilds TileDefense and TileDamage from citadels and towers within 1.5
    /// units, and clears Buildable near any structure, theglenspot or enemyCapital; it only ever
    /// sets Buildable to false, never back to true. StructureScript.CheckBuildings runs first,
    /// before any tile value is reset.
    /// </summary>
    public virtual void CheckBuildings()
    {
        StructureScript.CheckBuildings();
        // Indices run from 1 to 100 inclusive, so slot 0 of every tile array is never read or
        // written here.
        var tileIndex = 1;
        while (tileIndex <= 100)
        {
            if (tileIndex != theglenspot)
            {
                TileDefense[tileIndex] = 0;
            }
            TileDamage[tileIndex] = 0;
            // The inner scan also visits tileIndex itself at distance 0, so a tile's own citadel
            // or tower clears its own Buildable flag.
            var otherIndex = 1;
            while (otherIndex <= 100)
            {
                if (Vector3.Distance(TileID[tileIndex].transform.position, TileID[otherIndex].transform.position) <= 1.5f)
                {
                    // Any citadel level above zero within range blocks building, whichever branch
                    // below then runs.
                    if (CitadelStat[otherIndex] != 0)
                    {
                        Buildable[tileIndex] = false;
                    }
                    // Neighbour citadel bonuses only apply to tiles with no citadel of their own;
                    // a citadel tile instead gets its own level bonus after this loop. Example: an
                    // empty tile next to a level-2 and a level-3 citadel gets 10 + 14 = 24 without
                    // tech 32, or 18 + 26 = 44 with it.
                    if (CitadelStat[tileIndex] == 0)
                    {
                        if (!WorldStats.MyTechs[32].isResearched)
                        {
                            if (CitadelStat[otherIndex] == 1)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 6;
                            }
                            if (CitadelStat[otherIndex] == 2)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 10;
                            }
                            if (CitadelStat[otherIndex] == 3)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 14;
                            }
                            if (CitadelStat[otherIndex] == 4)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 18;
                            }
                        }
                        else
                        {
                            // With tech 32 researched, the neighbour bonus for levels 1–4
                            // (10/18/26/34) matches the own-citadel bonus given after the loop.
                            if (CitadelStat[otherIndex] == 1)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 10;
                            }
                            if (CitadelStat[otherIndex] == 2)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 18;
                            }
                            if (CitadelStat[otherIndex] == 3)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 26;
                            }
                            if (CitadelStat[otherIndex] == 4)
                            {
                                TileDefense[tileIndex] = TileDefense[tileIndex] + 34;
                            }
                        }
                    }
                }
                // Second pass over the same pair for towers. It only adds damage from level-2
                // towers: each one in range gives 8 to a tile that has no tower of its own, so two
                // such neighbours give 16.
                if (Vector3.Distance(TileID[tileIndex].transform.position, TileID[otherIndex].transform.position) <= 1.5f)
                {
                    if (TowerStat[otherIndex] > 0)
                    {
                        Buildable[tileIndex] = false;
                    }
                    if (TowerStat[tileIndex] == 0 && TowerStat[otherIndex] == 2)
                    {
                        TileDamage[tileIndex] = TileDamage[tileIndex] + 8;
                    }
                }
                otherIndex++;
            }
            // Own-citadel bonus, added after all neighbours. Levels 1 to 4 give 10, 18, 26 or 34,
            // whatever tech 32's state.
            if (CitadelStat[tileIndex] == 1)
            {
                TileDefense[tileIndex] = TileDefense[tileIndex] + 10;
            }
            if (CitadelStat[tileIndex] == 2)
            {
                TileDefense[tileIndex] = TileDefense[tileIndex] + 18;
            }
            if (CitadelStat[tileIndex] == 3)
            {
                TileDefense[tileIndex] = TileDefense[tileIndex] + 26;
            }
            if (CitadelStat[tileIndex] == 4)
            {
                TileDefense[tileIndex] = TileDefense[tileIndex] + 34;
            }
            // A level-2 tower gives its own tile 14 damage, and the neighbour bonus above does not
            // apply to it.
            if (TowerStat[tileIndex] == 2)
            {
                TileDamage[tileIndex] = TileDamage[tileIndex] + 14;
            }
            // theglenspot itself is within 0 of itself, so it is always marked unbuildable here
            // too.
            if (Vector3.Distance(TileID[tileIndex].transform.position, TileID[theglenspot].transform.position) <= 1.5f)
            {
                Buildable[tileIndex] = false;
                // With tech 32, each tile next to theglenspot gains theglenspot's whole current
                // TileDefense, read at that moment in the loop.
                if (tileIndex != theglenspot && WorldStats.MyTechs[32].isResearched)
                {
                    TileDefense[tileIndex] = TileDefense[tileIndex] + TileDefense[theglenspot];
                }
            }
            // Tiles next to enemyCapital are unbuildable, but they get no defense or damage change
            // from it.
            if (Vector3.Distance(TileID[tileIndex].transform.position, TileID[enemyCapital].transform.position) <= 1.5f)
            {
                Buildable[tileIndex] = false;
            }
            tileIndex++;
        }
    }

    /// <summary>
    /// spell and tile arrive boxed and are cast to int on every use, so a caller must pass boxed
    /// ints. The checks share the static tempBool: each failing check sets it false and writes
    /// WorldStats.Error, so when several checks fail, the message from the last one is the one
    /// shown. SpellSelected is cleared and HideMagic runs on success and failure alike.
    /// </summary>
    public static void CastSpell(object spell, object tile)
    {
        var showEffect = false;
        // tempBool is static and shared, so it must be reset here; otherwise a failed earlier cast
        // would block this one.
        tempBool = true;
        // MAura holds boxed values and is unboxed to bool. A tile without enough tower power fails
        // here for every spell number.
        if (!(bool)MAura[((int)tile)])
        {
            tempBool = false;
            WorldStats.Error = "There are no nearby Towers with enough power to cast that spell.";
            WorldStats.TimeError = 200;
        }
        // A shielded tile rejects every spell, including a second shield. The error timer of 200
        // is shorter than the 300 used by the spell-specific checks.
        if (Arcane_Shield[((int)tile)])
        {
            tempBool = false;
            WorldStats.Error = "The spell fizzles against the Arcane Shield...";
            WorldStats.TimeError = 200;
        }
        // Spell 1 never sets showEffect. It places its effect itself and then calls FoW so the
        // newly scouted tiles are shown at once.
        if ((int)spell == 1 && tempBool)
        {
            int areaTile;
            areaTile = 1;
            while (areaTile < 101)
            {
                // Uses TilePosition rather than the GameObject transforms, with a radius of 1,
                // which is smaller than the 1.5 used in CheckBuildings.
                if (Vector3.Distance(TilePosition[((int)tile)], TilePosition[areaTile]) <= 1)
                {
                    Scouted[areaTile] = true;
                    HasBeenScouted[areaTile] = true;
                }
                areaTile++;
            }
            Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[((int)tile)].transform.position, new Quaternion(0, 0, 0, 1));
            FoW();
        }
        // Spells 2, 3, 6, 12, 13, 15, 16 and 17 follow one pattern: refuse enemyCapital (and 12,
        // 13 and 15–17 also refuse a tile already carrying that flag), then set the per-tile flag
        // and request the shared effect.
        if ((int)spell == 2 && tempBool)
        {
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Firestorm[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 3 && tempBool)
        {
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Gale_Of_Striking[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 4 && tempBool)
        {
            // Spell 4 sets the shield and clears the listed per-tile spell flags on that tile. It
            // leaves Weather and the area flags set by spells 18–21 as they are.
            Arcane_Shield[((int)tile)] = true;
            showEffect = true;
            Firestorm[((int)tile)] = false;
            Gale_Of_Striking[((int)tile)] = false;
            Plagued[((int)tile)] = false;
            Shroud_Of_Darkness[((int)tile)] = false;
            Rain_Of_Suffering[((int)tile)] = false;
            Curse_Of_Malignancy[((int)tile)] = false;
            Torturous_Wrath[((int)tile)] = false;
            Briar_Blight[((int)tile)] = false;
            Smoldering_Blades[((int)tile)] = false;
            Flight_Foot[((int)tile)] = false;
            Cycloned[((int)tile)] = false;
            Light_Of_Purity[((int)tile)] = false;
            Hand_Of_Winter[((int)tile)] = false;
            Font_Of_Power[((int)tile)] = false;
            Cleansing_Inferno[((int)tile)] = false;
            Celestial_Tears[((int)tile)] = false;
            Blade_Of_The_Reaper[((int)tile)] = false;
            Torturous_Wrath[((int)tile)] = false;
            Briar_Blight[((int)tile)] = false;
            Smoldering_Blades[((int)tile)] = false;
        }
        // Spell 5 turns a tile that is not towered and is not enemyCapital into TerrainStat 2 by
        // replacing its GameObject. Spell 9 later refuses tiles with TerrainStat 2 as "your own
        // tiles".
        if ((int)spell == 5 && tempBool)
        {
            if (TowerStat[((int)tile)] > 0)
            {
                tempBool = false;
                WorldStats.Error = "Powerful wards block the spell...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[((int)tile)].transform.position, new Quaternion(0, 0, 0, 1));
                TerrainStat[((int)tile)] = 2;
                // Position, rotation and the MapTileScript.mine value are saved before the old
                // tile is destroyed. The new object takes the same place, and mine is copied onto
                // it after creation.
                tempVector = TileID[((int)tile)].transform.position;
                tempRotation = TileID[((int)tile)].transform.rotation;
                tempVar = ((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).mine;
                // The targeted, highlight and selected marker objects belong to the old tile
                // script and are destroyed with it, so they do not remain on the map.
                if (((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).myTargeted != null)
                {
                    Destroy(((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).myTargeted);
                }
                if (((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).myHighlight != null)
                {
                    Destroy(((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).myHighlight);
                }
                if (((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).mySelected != null)
                {
                    Destroy(((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).mySelected);
                }
                Destroy(TileID[((int)tile)]);
                // GoodieHut 0 rebuilds the tile from TileStat indexed by its TerrainDef. Any other
                // value k uses RefGoodies[k], adds note GNote[k] and sets HasGoodie[k].
                if (GoodieHut[((int)tile)] == 0)
                {
                    TileID[((int)tile)] = (GameObject)Instantiate(TileStat[TerrainDef[((int)tile)]], tempVector, tempRotation);
                }
                else
                {
                    // For k above zero, the block below runs as well, and goodies 4, 5, 6, 8, 9
                    // and 10 each set one WorldStats field or seed flag.
                    TileID[((int)tile)] = (GameObject)Instantiate(RefGoodies[GoodieHut[((int)tile)]], tempVector, tempRotation);
                    WorldStats.AddNote(GNote[GoodieHut[((int)tile)]]);
                    HasGoodie[GoodieHut[((int)tile)]] = true;
                    if (GoodieHut[((int)tile)] > 0)
                    {
                        HasGoodie[GoodieHut[((int)tile)]] = true;
                        WorldStats.AddNote(GNote[GoodieHut[((int)tile)]]);
                        if (GoodieHut[((int)tile)] == 4)
                        {
                            WorldStats.MagnusStat = 1;
                        }
                        if (GoodieHut[((int)tile)] == 6)
                        {
                            WorldStats.UlfvaldrStat = 1;
                        }
                        if (GoodieHut[((int)tile)] == 5)
                        {
                            WorldStats.Seeds[11] = true;
                        }
                        if (GoodieHut[((int)tile)] == 8)
                        {
                            WorldStats.ArchimedesStat = 1;
                        }
                        if (GoodieHut[((int)tile)] == 9)
                        {
                            WorldStats.Seeds[16] = true;
                        }
                        if (GoodieHut[((int)tile)] == 10)
                        {
                            WorldStats.Seeds[17] = true;
                        }
                    }
                }
                ((MapTileScript)TileID[((int)tile)].GetComponent(typeof(MapTileScript))).mine = tempVar;
            }
        }
        // Spell 6 uses the shared pattern: it fails on enemyCapital and otherwise sets Plagued
        // with the shared effect.
        if ((int)spell == 6 && tempBool)
        {
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Plagued[((int)tile)] = true;
                showEffect = true;
            }
        }
        // Spell 7 changes Weather to 2 instead of a spell flag and refreshes FoW. It places no
        // effect object because showEffect stays false.
        if ((int)spell == 7 && tempBool)
        {
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            // Tiles whose TerrainDef is 2 refuse this spell, whatever their TerrainStat.
            if (TerrainDef[((int)tile)] == 2)
            {
                tempBool = false;
                WorldStats.Error = "That spell won't work here...It's too cold...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Weather[((int)tile)] = 2;
                FoW();
            }
        }
        // Spell 8 needs TileGarrison on the tile. Unlike most spells, enemyCapital is not refused
        // here.
        if ((int)spell == 8 && tempBool)
        {
            if (!TileGarrison[((int)tile)])
            {
                tempBool = false;
                WorldStats.Error = "Tile must contain friendly troops...";
                WorldStats.TimeError = 300;
            }
            else
            {
                Flight_Foot[((int)tile)] = true;
                showEffect = true;
            }
        }
        // Spell 9 has three separate refusals. If a tile is towered and also has TerrainStat 2,
        // the "own tiles" message is the one that remains, because it is written last.
        if ((int)spell == 9 && tempBool)
        {
            if (TowerStat[((int)tile)] > 0)
            {
                tempBool = false;
                WorldStats.Error = "Powerful wards block the spell...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (TerrainStat[((int)tile)] == 2)
            {
                tempBool = false;
                WorldStats.Error = "You may not cast that on your own tiles.";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Cycloned[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 10 && tempBool)
        {
            tempBool = true;
            if (TowerStat[((int)tile)] > 0)
            {
                tempBool = false;
                WorldStats.Error = "Powerful wards block the spell...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Light_Of_Purity[((int)tile)] = true;
                showEffect = true;
            }
        }
        // Spells 11 and 14 only work on theglenspot, and they set class-wide flags instead of
        // per-tile arrays, so each can be active only once.
        if ((int)spell == 11 && tempBool)
        {
            if ((int)tile != theglenspot)
            {
                tempBool = false;
                WorldStats.Error = "Must be cast on the Enclave!";
                WorldStats.TimeError = 300;
            }
            if (Vision_Content)
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Vision_Content = true;
                // The AP bonus is a quarter of MaxAP, truncated. Example: MaxAP 50 gives tempVar
                // 12, so AP rises by 12 and MaxAP becomes 62.
                tempVar = (int)(WorldStats.MaxAP * 0.25f);
                WorldStats.AP += tempVar;
                WorldStats.MaxAP += tempVar;
                showEffect = true;
            }
        }
        if ((int)spell == 12 && tempBool)
        {
            if (Hand_Of_Winter[((int)tile)])
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Hand_Of_Winter[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 13 && tempBool)
        {
            if (Font_Of_Power[((int)tile)])
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Font_Of_Power[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 14 && tempBool)
        {
            if ((int)tile != theglenspot)
            {
                tempBool = false;
                WorldStats.Error = "Must be cast on the Enclave!";
                WorldStats.TimeError = 300;
            }
            if (Arcane_Enlightened)
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Arcane_Enlightened = true;
                showEffect = true;
            }
        }
        if ((int)spell == 15 && tempBool)
        {
            if (Cleansing_Inferno[((int)tile)])
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Cleansing_Inferno[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 16 && tempBool)
        {
            if (Celestial_Tears[((int)tile)])
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Celestial_Tears[((int)tile)] = true;
                showEffect = true;
            }
        }
        if ((int)spell == 17 && tempBool)
        {
            if (Blade_Of_The_Reaper[((int)tile)])
            {
                tempBool = false;
                WorldStats.Error = "That spell is already active...";
                WorldStats.TimeError = 300;
            }
            if ((int)tile == enemyCapital)
            {
                tempBool = false;
                WorldStats.Error = "The spell fizzles against an unseen barrier...";
                WorldStats.TimeError = 300;
            }
            if (tempBool)
            {
                Blade_Of_The_Reaper[((int)tile)] = true;
                showEffect = true;
            }
        }
        // Spells 18–21 flag every tile within 2 units of the target and place one effect on each.
        // Only the target tile passed the aura and shield checks, and none of them refuse
        // enemyCapital.
        if ((int)spell == 18 && tempBool && tempBool)
        {
            var areaTile = 1;
            while (areaTile < 101)
            {
                if (Vector3.Distance(TilePosition[((int)tile)], TilePosition[areaTile]) <= 2)
                {
                    Tempest[areaTile] = true;
                    Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[areaTile].transform.position, new Quaternion(0, 0, 0, 1));
                }
                areaTile++;
            }
        }
        if ((int)spell == 19 && tempBool && tempBool)
        {
            var areaTile = 1;
            while (areaTile < 101)
            {
                if (Vector3.Distance(TilePosition[((int)tile)], TilePosition[areaTile]) <= 2)
                {
                    Arcane_Arrows[areaTile] = true;
                    Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[areaTile].transform.position, new Quaternion(0, 0, 0, 1));
                }
                areaTile++;
            }
        }
        if ((int)spell == 20 && tempBool && tempBool)
        {
            var areaTile = 1;
            while (areaTile < 101)
            {
                if (Vector3.Distance(TilePosition[((int)tile)], TilePosition[areaTile]) <= 2)
                {
                    Fizzle[areaTile] = true;
                    Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[areaTile].transform.position, new Quaternion(0, 0, 0, 1));
                }
                areaTile++;
            }
        }
        if ((int)spell == 21 && tempBool && tempBool)
        {
            var areaTile = 1;
            while (areaTile < 101)
            {
                if (Vector3.Distance(TilePosition[((int)tile)], TilePosition[areaTile]) <= 2)
                {
                    Shadows_Bane[areaTile] = true;
                    Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[areaTile].transform.position, new Quaternion(0, 0, 0, 1));
                }
                areaTile++;
            }
        }
        // Cost is charged only when every check passed. The shared effect appears on the target
        // tile only for spells that set showEffect.
        if (tempBool)
        {
            if (showEffect)
            {
                Instantiate(WorldStats.SpellEffect[((int)spell)], TileID[((int)tile)].transform.position, new Quaternion(0, 0, 0, 1));
            }
            // Tech 43 cuts the cost to 75%, truncated toward zero. Example: SpellCost 30 gives
            // (int)22.5 = 22 mana taken.
            if (WorldStats.MyTechs[43].isResearched)
            {
                tempVar = (int)(WorldStats.SpellCost[((int)spell)] * 0.75f);
                WorldStats.Mana -= tempVar;
                WorldStats.ManageMana();
                WorldStats.s_thunder.audio.Stop();
                // Stopping before playing restarts the thunder sound from the beginning, even if
                // it is still playing from an earlier cast.
                WorldStats.s_thunder.audio.Play();
            }
            else
            {
                WorldStats.Mana -= WorldStats.SpellCost[((int)spell)];
                WorldStats.ManageMana();
                WorldStats.s_thunder.audio.Stop();
                WorldStats.s_thunder.audio.Play();
            }
        }
        // Runs whether or not the cast succeeded, so a failed cast also leaves spell mode.
        SpellSelected = 0;
        HideMagic();
    }

    /// <summary>
    /// Puts unit (a row of UnitList, boxed int) into an army on the unit's tile that has the
    /// faction the unit's class calls for: 1 when friendly, 2 otherwise. It uses the first empty
    /// slot from 1 to 12 in the matching armies, in the order found. If those armies are full, or
    /// none exist on the tile, it creates a new army at the first index whose ArmyPos and
    /// ArmyFaction are both 0.
    /// </summary>
    public static void AssignArmy(object unit)
    {
        // assignArmyArray and assignBool are static working state, cleared here so results from an
        // earlier call do not carry over.
        assignArmyArray.Clear();
        assignBool = false;
        var num = 1;
        // Army index 0 is skipped, so an army number of 0 is never assigned here.
        while (num < ArmyPos.Length)
        {
            // The friendly check sets the faction the army must have. Friendly units join only
            // faction 1 armies and the rest join only faction 2 armies.
            if (Unit[UnitList[((int)unit), u_class]].friendly)
            {
                if (ArmyPos[num] == UnitList[((int)unit), u_tile] && ArmyFaction[num] == 1)
                {
                    assignArmyArray.Add(num);
                }
            }
            else if (ArmyPos[num] == UnitList[((int)unit), u_tile] && ArmyFaction[num] == 2)
            {
                assignArmyArray.Add(num);
            }
            num++;
        }
        if (assignArmyArray.length > 0)
        {
            num = 0;
            while (num < assignArmyArray.length)
            {
                var num2 = 1;
                // Slots 1 to 12 are searched, so each army holds at most 12 units here; ArmyList
                // slot 0 is not used.
                while (num2 < 13)
                {
                    // assignBool stops the search after the first free slot, so the unit lands in
                    // exactly one army. The later matches in the scan are only stepped through.
                    if (!assignBool)
                    {
                        if (ArmyList[((int)assignArmyArray[num]), num2] == 0 && ArmyFaction[((int)assignArmyArray[num])] == 1 && Unit[UnitList[((int)unit), u_class]].friendly)
                        {
                            ArmyList[((int)assignArmyArray[num]), num2] = ((int)unit);
                            UnitList[((int)unit), u_army] = ((int)assignArmyArray[num]);
                            assignBool = true;
                            Debug.Log("Unit #" + unit + " has been assigned throught the AssignArmy command to Army #" + num + " " + SM());
                        }
                        if (ArmyList[((int)assignArmyArray[num]), num2] == 0 && ArmyFaction[((int)assignArmyArray[num])] == 2 && !Unit[UnitList[((int)unit), u_class]].friendly)
                        {
                            ArmyList[((int)assignArmyArray[num]), num2] = ((int)unit);
                            UnitList[((int)unit), u_army] = ((int)assignArmyArray[num]);
                            assignBool = true;
                        }
                    }
                    num2++;
                }
                num++;
            }
            // Every matching army on the tile is full. A new army is made at the first free index
            // with the unit in slot 1, so one tile can hold several armies of the same faction.
            // Example: unit 7 at tile 23, army 3 full there and index 5 free, gives ArmyPos[5] =
            // 23, ArmyList[5,1] = 7 and army 5 recorded for unit 7.
            if (!assignBool)
            {
                assignBool2 = false;
                num = 1;
                while (num < ArmyPos.Length)
                {
                    // A free army index is one with ArmyPos 0 and ArmyFaction 0. assignBool2 makes
                    // sure only the first free index is taken.
                    if (!assignBool2 && ArmyPos[num] == 0 && ArmyFaction[num] == 0)
                    {
                        ArmyPos[num] = UnitList[((int)unit), u_tile];
                        ArmyList[num, 1] = ((int)unit);
                        UnitList[((int)unit), u_army] = num;
                        if (Unit[UnitList[((int)unit), u_class]].friendly)
                        {
                            ArmyFaction[num] = 1;
                        }
                        else
                        {
                            ArmyFaction[num] = 2;
                        }
                        assignBool2 = true;
                    }
                    num++;
                }
            }
        }
        else
        {
            // No army of the right faction is on the tile, so the same new-army step runs as
            // above. The random number in the log only makes repeated log lines look different.
            assignBool2 = false;
            Debug.Log("No Army, Making one." + UnityEngine.Random.Range(0, 99999));
            var num2 = 1;
            // This scan uses a fixed bound of 1000 instead of ArmyPos.Length and stops with break
            // at the first free index. If no index is free, the unit is left without an army.
            while (num2 < 1000)
            {
                if (!assignBool2 && ArmyPos[num2] == 0 && ArmyFaction[num2] == 0)
                {
                    ArmyPos[num2] = UnitList[((int)unit), u_tile];
                    ArmyList[num2, 1] = ((int)unit);
                    UnitList[((int)unit), u_army] = num2;
                    if (Unit[UnitList[((int)unit), u_class]].friendly)
                    {
                        ArmyFaction[num2] = 1;
                    }
                    else
                    {
                        ArmyFaction[num2] = 2;
                    }
                    assignBool2 = true;
                    break;
                }
                num2++;
            }
        }
    }
}
