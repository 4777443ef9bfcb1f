/// <summary>
/// Handles one map tile on the world map: hover highlighting, tile selection, army movement, spell
/// targeting, and a set of cheat keys. Every action is keyed by the tile index `mine`. That index
/// reads and writes the shared arrays and methods on `WorldMapClick` and `WorldStats`, either
/// directly through their static members or by name through the cached `refscript` component.
/// OnMouseOver does nearly all the work, once per frame while the cursor is on the tile. Update
/// runs every frame and keeps the selected, targeted and move markers in step with the shared
/// selection state. OnMouseExit removes the hover highlight.
/// </summary>
[System.Serializable]
public class MapTileScript : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Index of this tile in every per-tile array on `WorldMapClick`, such as TerrainStrength,
    /// TileID, Movable and Sieged. When the tile is replaced, it is copied onto the replacement so
    /// the same index keeps being used.
    /// </summary>
    public int mine;
    
    /// <summary>
    /// Scene object whose `WorldMapClick` component is looked up in Start; it must be assigned
    /// before Start runs.
    /// </summary>
    public UnityEngine.GameObject @ref;
    
    /// <summary>
    /// Holds the `WorldMapClick` component as a plain object. Every member access through it is
    /// resolved by name at runtime, so a misspelt member name fails only when that line executes.
    /// </summary>
    public object refscript;
    
    /// <summary>
    /// The `me*` fields are prefabs. The matching `my*` fields hold the live instance spawned from
    /// each one at this tile's position.
    /// </summary>
    public UnityEngine.GameObject meSelected;
    
    public UnityEngine.GameObject meTargeted;
    
    public UnityEngine.GameObject meHightlight;
    
    public UnityEngine.GameObject meMove;
    
    /// <summary>
    /// Magic value of the tile while it is hovered; set from `WorldMapClick.Magic` and cleared to 0
    /// on mouse exit.
    /// </summary>
    public int MagicPower;
    
    /// <summary>
    /// Live selection marker; destroyed whenever the shared `selectedtile` no longer equals `mine`.
    /// </summary>
    public UnityEngine.GameObject mySelected;
    
    public UnityEngine.GameObject myTargeted;
    
    public UnityEngine.GameObject myHighlight;
    
    public UnityEngine.GameObject myMove;
    
    /// <summary>
    /// Shared by all tiles; holds the index of the tile most recently under the cursor.
    /// </summary>
    [System.NonSerialized()]
    public static int OverVar;
    
    public virtual void Start() {
        // Caches the component once, so later per-frame calls skip the GetComponent lookup.
        this.refscript = ((WorldMapClick)(this.@ref.GetComponent(typeof(WorldMapClick))));
    }
    
    /// <summary>
    /// Unity calls this every frame while the cursor is over the tile's collider. Each GetKeyUp
    /// test therefore fires once, in the frame the key is released over this tile.
    /// </summary>
    public virtual void OnMouseOver() {
        bool truthy = true;
        // Written on every hovered frame, so it follows the cursor from tile to tile.
        MapTileScript.OverVar = this.mine;
        // Only positive magic values overwrite MagicPower. A value of 0 leaves the current one in
        // place until OnMouseExit clears it.
        if ((WorldMapClick.Magic[this.mine] > 0)) {
            this.MagicPower = WorldMapClick.Magic[this.mine];
        }
        // Replaces this tile with a new tile object. First the markers are removed and the terrain
        // stats are reset. Then the new object is spawned, given this index, and placed on the
        // map. Finally movement and fog of war are recomputed and this object is destroyed.
        if ((UnityEngine.Input.GetKeyUp("return") && (WorldStats.Cheats == truthy))) {
            if ((this.myTargeted != null)) {
                UnityEngine.Object.Destroy(this.myTargeted);
            }
            if ((this.myHighlight != null)) {
                UnityEngine.Object.Destroy(this.myHighlight);
            }
            if ((this.mySelected != null)) {
                UnityEngine.Object.Destroy(this.mySelected);
            }
            // Sets the terrain stat to 2, raises TurtleTiles by one and clears the presence on
            // this tile before the replacement prefab is chosen.
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainStat", new object[] {
                    this.mine,
                    2});
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.refscript, "TurtleTiles", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "TurtleTiles"), 1));
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainPresence", new object[] {
                    this.mine,
                    0});
            // A GoodieHut value of 0 means the prefab comes from TileStat, indexed by this tile's
            // TerrainDef entry. Any other value selects a goodie prefab, note and reward from the
            // goodie tables.
            if ((WorldMapClick.GoodieHut[this.mine] == 0)) {
                object tileStat = Boo.Lang.Runtime.RuntimeServices.GetSlice(this.refscript, "TileStat", new object[] {
                        Boo.Lang.Runtime.RuntimeServices.GetSlice(this.refscript, "TerrainDef", new object[] {
                                this.mine})});
                // Instantiate needs a `UnityEngine.Object`, so a value of another runtime type is
                // converted first.
                if (!(tileStat is UnityEngine.Object)) {
                    tileStat = Boo.Lang.Runtime.RuntimeServices.Coerce(tileStat, typeof(UnityEngine.Object));
                }
                Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TileID", new object[] {
                        this.mine,
                        UnityEngine.Object.Instantiate(((UnityEngine.Object)(tileStat)), this.transform.position, new UnityEngine.Quaternion(0, 0, 0, 1))});
            }
            else {
                WorldMapClick.HasGoodie[WorldMapClick.GoodieHut[this.mine]] = true;
                WorldMapClick.TileID[this.mine] = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(WorldMapClick.RefGoodies[WorldMapClick.GoodieHut[this.mine]], this.transform.position, new UnityEngine.Quaternion(0, 0, 0, 1))));
                // The goodie prefab is turned about Y by this tile's stored rotation. The -90 tilt
                // on X further down is applied to both branches.
                WorldMapClick.TileID[this.mine].transform.eulerAngles = new UnityEngine.Vector3(0, WorldMapClick.TileRotation[this.mine], 0);
                WorldStats.AddNote(WorldMapClick.GNote[WorldMapClick.GoodieHut[this.mine]]);
                // Certain goodie indices also set a story stat from 0 to 1 or set a flag in
                // `WorldStats.Seeds`. Stats that are already nonzero are left unchanged.
                if ((WorldMapClick.GoodieHut[this.mine] == 4)) {
                    if ((WorldStats.MagnusStat == 0)) {
                        WorldStats.MagnusStat = 1;
                    }
                }
                if ((WorldMapClick.GoodieHut[this.mine] == 6)) {
                    if ((WorldStats.UlfvaldrStat == 0)) {
                        WorldStats.UlfvaldrStat = 1;
                    }
                }
                if ((WorldMapClick.GoodieHut[this.mine] == 5)) {
                    WorldStats.Seeds[11] = true;
                }
                if ((WorldMapClick.GoodieHut[this.mine] == 8)) {
                    if ((WorldStats.ArchimedesStat == 0)) {
                        WorldStats.ArchimedesStat = 1;
                    }
                }
                if ((WorldMapClick.GoodieHut[this.mine] == 9)) {
                    WorldStats.Seeds[16] = true;
                }
                if ((WorldMapClick.GoodieHut[this.mine] == 10)) {
                    WorldStats.Seeds[17] = true;
                }
            }
            // Copies `mine` to the replacement's own MapTileScript so it handles input for the
            // same index. This needs TileID to be set first, which both branches above do.
            Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityScript.Lang.UnityRuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetSlice(this.refscript, "TileID", new object[] {
                            this.mine}), "GetComponent", new object[] {
                            typeof(MapTileScript)}, typeof(UnityEngine.MonoBehaviour)), "mine", this.mine);
            // Checks unit slots 1 to 100; slot 0 is not touched. Every non-friendly unit is
            // removed from this tile's garrison and inbound lists.
            for (int x = 1; (x <= 100); x++) {
                if (!WorldMapClick.Unit[x].friendly) {
                    WorldMapClick.TroopTile[this.mine].garrison[x] = 0;
                    WorldMapClick.TroopTile[this.mine].inbound[x] = 0;
                }
            }
            // Checks villains 1 to 5. A villain that has an army and a tower elsewhere, and whose
            // army stands on this tile, has that army moved back onto its tower tile.
            for (int o = 1; (o < 6); o++) {
                if ((((WorldMapClick.Villain[o].myArmy != 0) 
                            && (WorldMapClick.Villain[o].Tower != 0)) 
                            && (WorldMapClick.Villain[o].Tower != this.mine))) {
                    if ((WorldMapClick.ArmyPos[WorldMapClick.Villain[o].myArmy] == this.mine)) {
                        WorldMapClick.ArmyPos[WorldMapClick.Villain[o].myArmy] = WorldMapClick.Villain[o].Tower;
                    }
                }
            }
            WorldMapClick.TileID[this.mine].transform.Rotate(-90, 0, 0);
            // Fog of war and move markers are recomputed only after the new tile exists. The old
            // object is destroyed last, and the rest of this frame's handling still uses `mine`.
            WorldMapClick.FoW();
            WorldMapClick.CheckMoves(this.mine);
            UnityEngine.Object.Destroy(this.gameObject);
        }
        // Marks a road on this tile, then rebuilds roads through `BuildRoads(1)`.
        if ((UnityEngine.Input.GetKeyUp("r") && (WorldStats.Cheats == truthy))) {
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "RoadBuilt", new object[] {
                    this.mine,
                    true});
            WorldMapClick.BuildRoads(1);
        }
        // Marks the tile as both scouted and visible.
        if ((UnityEngine.Input.GetKeyUp("x") && (WorldStats.Cheats == truthy))) {
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "Scouted", new object[] {
                    this.mine,
                    true});
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "Visible", new object[] {
                            this.mine, true});
        }
        // Moves villain 1's tower onto this tile and sets that villain's Status to 1.
        if ((UnityEngine.Input.GetKeyUp("v") && (WorldStats.Cheats == truthy))) {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.GetSlice(this.refscript, "Villain", new object[] {
                        1}), "Tower", this.mine);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.GetSlice(this.refscript, "Villain", new object[] {
                        1}), "Status", 1);
        }
        // Raises this tile's strength by one, then runs OwlsInvade on it.
        if ((UnityEngine.Input.GetKeyUp("o") && (WorldStats.Cheats == truthy))) {
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainStrength", new object[] {
                    this.mine,
                    Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetSlice(this.refscript, "TerrainStrength", new object[] {
                                this.mine}), 1)});
            UnityScript.Lang.UnityRuntimeServices.Invoke(this.refscript, "OwlsInvade", new object[] {
                        this.mine}, typeof(UnityEngine.MonoBehaviour));
        }
        // Holding `i` and releasing a digit key sets presence to 5 and strength to twice the
        // digit, with `0` standing for 10. For example, `3` gives strength 6 and `0` gives 20.
        if ((UnityEngine.Input.GetKey("i") && (WorldStats.Cheats == truthy))) {
            if (UnityEngine.Input.GetKeyUp("1")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 2;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("2")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 4;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("3")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 6;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("4")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 8;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("5")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 10;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("6")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 12;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("7")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 14;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("8")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 16;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("9")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 18;
                WorldMapClick.OwlArmy(this.mine);
            }
            if (UnityEngine.Input.GetKeyUp("0")) {
                WorldMapClick.TerrainPresence[this.mine] = 5;
                WorldMapClick.TerrainStrength[this.mine] = 20;
                WorldMapClick.OwlArmy(this.mine);
            }
            // Runs on every frame while `i` is held over the tile, whether or not a digit key was
            // released.
            WorldMapClick.CheckForFight(this.mine);
        }
        if ((UnityEngine.Input.GetKeyUp("z") && (WorldStats.Cheats == truthy))) {
            // Puts the tile under siege with value 3. It then fills the tile with owls based on
            // the current owl stats and adds note 9.
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "Sieged", new object[] {
                    this.mine,
                    3});
            // Presence is twice OwlAggro, capped at 20. For example, OwlAggro 7 gives 14, and
            // OwlAggro 12 gives 24, which is capped to 20.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "OwlAggro"), 2), 20))) {
                Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainPresence", new object[] {
                        this.mine,
                        20});
            }
            else {
                Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainPresence", new object[] {
                        this.mine,
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "OwlAggro"), 2)});
            }
            // Strength is twice OwlToughness, capped at the length of MeleeUnits. For example,
            // toughness 4 with 6 melee units gives min(8, 6) = 6.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "OwlToughness"), 2), UnityScript.Lang.Extensions.get_length(WorldMapClick.MeleeUnits)))) {
                Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainStrength", new object[] {
                        this.mine,
                        UnityScript.Lang.Extensions.get_length(WorldMapClick.MeleeUnits)});
            }
            else {
                Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "TerrainStrength", new object[] {
                        this.mine,
                        Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "OwlToughness"), 2)});
            }
            UnityScript.Lang.UnityRuntimeServices.Invoke(this.refscript, "OwlArmy", new object[] {
                        this.mine}, typeof(UnityEngine.MonoBehaviour));
            WorldStats.AddNote(9);
        }
        if ((UnityEngine.Input.GetKeyUp("m") && (WorldStats.Cheats == truthy))) {
            // The integer overload of Random.Range excludes its upper bound, so weather becomes 1,
            // 2, 3 or 4.
            Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "Weather", new object[] {
                    this.mine,
                    UnityEngine.Random.Range(1, 5)});
        }
        // The highlight is created on the first hovered frame, and again whenever it is missing;
        // OnMouseExit destroys it.
        if (!((bool)this.myHighlight)) {
            this.myHighlight = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.meHightlight, this.transform.position, new UnityEngine.Quaternion(0, 0, 0, 1))));
        }
        // Mouse clicks are handled only when TileZoom is 0.
        if ((WorldMapClick.TileZoom == 0)) {
            // A left click on an unselected tile selects it, clears every unit, hero and army
            // selection, and picks a default army. A left click on the already selected tile
            // deselects it by setting `selectedtile` to 0.
            if (UnityEngine.Input.GetMouseButtonUp(0)) {
                WorldMapClick.sr = false;
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "selectedtile"), this.mine)) {
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(this.refscript, "selectedtile", this.mine);
                    if ((WorldMapClick.Sieged[this.mine] > 0)) {
                        UnityEngine.Debug.Log(("Tile is Sieged! " + UnityEngine.Random.Range(0, 9999)));
                    }
                    if ((this.mySelected != null)) {
                        UnityEngine.Object.Destroy(this.mySelected);
                    }
                    this.mySelected = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.meSelected, this.transform.position, new UnityEngine.Quaternion(0, 0, 0, 1))));
                    // Clears unit selection slots 1 to 100 and hero slots 1 to 9, matching the
                    // index ranges used elsewhere in this script.
                    for (int s = 1; (s <= 100); s++) {
                        Boo.Lang.Runtime.RuntimeServices.SetSlice(this.refscript, "SelectedUnits", new object[] {
                                s,
                                0});
                    }
                    for (int h = 1; (h < 10); h++) {
                        WorldMapClick.SelectHeroes[h] = false;
                    }
                    WorldMapClick.a_sel = 0;
                    WorldMapClick.u_sel = 0;
                    WorldMapClick.arm_sel.Clear();
                    WorldMapClick.uni_sel.Clear();
                    // Fills `TileArmies` with the armies on this tile; the default-army choice
                    // below reads that list.
                    WorldMapClick.CountArmies(this.mine);
                    if ((WorldMapClick.TileArmies.length > 0)) {
                        // On a garrisoned tile, the stored defender is selected, or the first
                        // faction-1 army if no defender is stored. If owls also garrison the tile,
                        // the first faction-2 army is selected as well. On any other tile, the
                        // first listed army is selected.
                        if (WorldMapClick.TileGarrison[this.mine]) {
                            if ((WorldMapClick.TileDefender[this.mine] == 0)) {
                                for (int i = 0; (i < WorldMapClick.TileArmies.length); i++) {
                                    if ((WorldMapClick.ArmyFaction[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[i])] == 1)) {
                                        WorldMapClick.ClickArmy(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[i]));
                                        break;
                                    }
                                }
                            }
                            else {
                                WorldMapClick.ClickArmy(WorldMapClick.TileDefender[this.mine]);
                            }
                            if (WorldMapClick.OwlGarrison[this.mine]) {
                                for (int i = 0; (i < WorldMapClick.TileArmies.length); i++) {
                                    if ((WorldMapClick.ArmyFaction[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[i])] == 2)) {
                                        WorldMapClick.ClickArmy(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[i]));
                                        break;
                                    }
                                }
                            }
                        }
                        else {
                            WorldMapClick.ClickArmy(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(WorldMapClick.TileArmies[0]));
                        }
                    }
                    // Recomputes Movable from the newly selected tile; Update then spawns or
                    // removes the move markers to match.
                    WorldMapClick.CheckMoves(this.mine);
                }
                else {
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(this.refscript, "selectedtile", 0);
                    if ((this.mySelected != null)) {
                        UnityEngine.Object.Destroy(this.mySelected);
                    }
                    for (int h = 1; (h < 10); h++) {
                        WorldMapClick.SelectHeroes[h] = false;
                    }
                    WorldMapClick.sr = false;
                    WorldMapClick.CountArmies(this.mine);
                    WorldMapClick.a_sel = 0;
                    WorldMapClick.u_sel = 0;
                    WorldMapClick.arm_sel.Clear();
                    WorldMapClick.uni_sel.Clear();
                    WorldMapClick.CheckMoves(this.mine);
                }
            }
            // A right click casts the selected spell on this tile if there is one. Otherwise it
            // tries to move the selected armies from the selected tile to this one.
            if (UnityEngine.Input.GetMouseButtonUp(1)) {
                WorldMapClick.sr = false;
                if ((WorldMapClick.SpellSelected > 0)) {
                    WorldMapClick.CastSpell(WorldMapClick.SpellSelected, this.mine);
                }
                else {
                    if (((WorldMapClick.selectedtile > 0) && (WorldMapClick.arm_sel.length > 0))) {
                        // Movable is recomputed from the source tile first, so the reachability
                        // test on this tile reflects the current selection.
                        WorldMapClick.CheckMoves(WorldMapClick.selectedtile);
                        if (WorldMapClick.Movable[this.mine]) {
                            if ((WorldMapClick.arm_sel.length > 0)) {
                                // Removes faction-2 armies from the selection before moving.
                                // Decrementing `i` after RemoveAt keeps the element that shifted
                                // into slot `i` from being skipped.
                                for (int i = 0; (i < WorldMapClick.arm_sel.length); i++) {
                                    if ((WorldMapClick.ArmyFaction[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(WorldMapClick.arm_sel[i])] == 2)) {
                                        WorldMapClick.arm_sel.RemoveAt(i);
                                        i--;
                                    }
                                }
                                WorldMapClick.MoveArmies(this.mine);
                                // Recomputes moves from this tile, then restarts the march sound
                                // from the beginning.
                                WorldMapClick.CheckMoves(this.mine);
                                WorldStats.s_march.audio.Stop();
                                WorldStats.s_march.audio.Play();
                            }
                            else {
                                WorldStats.Error = "You must select armies to move them.";
                                WorldStats.TimeError = 200;
                            }
                        }
                        else {
                            // The message is shown through `WorldStats.Error` with a TimeError of
                            // 200.
                            WorldStats.Error = "Your troops cannot move that far...";
                            WorldStats.TimeError = 200;
                        }
                    }
                }
            }
        }
        // Removes this tile's selected or targeted marker once the shared `selectedtile` or
        // `targettile` points elsewhere.
        if (((bool)this.mySelected 
                    && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "selectedtile"), this.mine))) {
            UnityEngine.Object.Destroy(this.mySelected);
        }
        if (((bool)this.myTargeted 
                    && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "targettile"), this.mine))) {
            UnityEngine.Object.Destroy(this.myTargeted);
        }
    }
    
    /// <summary>
    /// Runs every frame whether or not the tile is hovered. This lets markers disappear when
    /// another tile's click changes the shared selection.
    /// </summary>
    public virtual void Update() {
        bool truthy = true;
        if (((bool)this.mySelected 
                    && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "selectedtile"), this.mine))) {
            UnityEngine.Object.Destroy(this.mySelected);
        }
        if (((bool)this.myTargeted 
                    && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.refscript, "targettile"), this.mine))) {
            UnityEngine.Object.Destroy(this.myTargeted);
        }
        // At most one move marker exists per tile. It is spawned while `Movable[mine]` is true and
        // destroyed as soon as it turns false.
        if (((WorldMapClick.Movable[this.mine] == truthy) 
                    && (this.myMove == null))) {
            this.myMove = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.meMove, this.transform.position, new UnityEngine.Quaternion(0, 0, 0, 1))));
        }
        if ((!WorldMapClick.Movable[this.mine] && (this.myMove != null))) {
            UnityEngine.Object.Destroy(this.myMove);
        }
    }
    
    /// <summary>
    /// Removes the hover highlight and clears MagicPower, which OnMouseOver set while the tile was
    /// hovered.
    /// </summary>
    public virtual void OnMouseExit() {
        if ((bool)this.myHighlight) {
            UnityEngine.Object.Destroy(this.myHighlight);
        }
        this.MagicPower = 0;
    }
    
    public virtual void Main() {
    }
}
