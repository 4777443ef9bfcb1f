/*
 * Main copies the values of the pub-prefixed fields (prefabs, sounds, 200 spell entries and six
 * weather references) into their unprefixed counterparts, then fills the battle's lookup tables.
 * Those tables hold the screen rectangles for each slot's bars, status-effect text, damage and
 * alignment labels, and per-unit ability data, indexed by number. It also resets the fight flags
 * and the Broken markers. Readers of these tables find only the indices written here filled; every
 * other index keeps whatever the arrays held before.
 */
using System;
using UnityEngine;



public partial class BattleScript : MonoBehaviour {
   
   /// <summary>
   /// Runs straight through with no branching. Each array index it writes must already exist in the
   /// target array, or the assignment throws IndexOutOfRangeException.
   /// </summary>
   public override void  Main (){
      popup = pub_popup;
      smoldering = pub_Smoldering;
      ShadeCloud = PubShadeCloud;
      Sweat = PubSweat;
      Zeal = PubZeal;
      // Copies indices 0 through 199, so both Spells and pubSpells need at least 200 elements.
      for (int i = 0; i < 200; i++) {
         Spells[i] = pubSpells[i];
      }
      s_slash = pub_s_slash;
      s_blunt = pub_s_blunt;
      s_pierce = pub_s_pierce;
      s_magic = pub_s_magic;
      s_turtleDie = pub_s_turtleDie;
      s_owlDie = pub_s_owlDie;
      s_heroDie = pub_s_heroDie;
      s_villainDie = pub_s_villainDie;
      s_power = pub_s_power;
      s_deploy = pub_s_deploy;
      s_heroSlash = pub_s_heroSlash;
      s_ArchAttack = pub_s_ArchAttack;
      s_click = pub_s_click;
      // Only indices 1 through 6 are copied, so index 0 of RefBattleWeather is left as it was.
      for (int i = 1; i < 7; i++) {
         RefBattleWeather[i] = PubRefBattleWeather[i];
      }
      
      // Both damage values start at 10 each time Main runs.
      turtleDamage = 10;
      owlDamage = 10;
      // hp positioning
      ref Rect ui_hp_ref1 = ref ui_hp[1];
      // Unity GUI rectangles take (x, y, width, height) with y measured down from the top, so -196
      // + Screen.height sits 196 px above the bottom edge. For example, on a 768 px screen y =
      // 572. Slots 1 to 3 form a row at x 28, 101 and 174, a 73 px step that is a 70 px bar plus a
      // 3 px gap. Slots 4 to 6 form a second row 24 px lower. The positions are computed from
      // Screen.height at this moment, so they do not follow a later resize unless Main runs again.
      ui_hp_ref1 = new Rect(28, -196 + Screen.height, 70, 7);
      ref Rect ui_hp_ref2 = ref ui_hp[2];
      ui_hp_ref2 = new Rect(101, -196 + Screen.height, 70, 7);
      ref Rect ui_hp_ref3 = ref ui_hp[3];
      ui_hp_ref3 = new Rect(174, -196 + Screen.height, 70, 7);
      ref Rect ui_hp_ref4 = ref ui_hp[4];
      ui_hp_ref4 = new Rect(28, -172 + Screen.height, 70, 7);
      ref Rect ui_hp_ref5 = ref ui_hp[5];
      ui_hp_ref5 = new Rect(101, -172 + Screen.height, 70, 7);
      ref Rect ui_hp_ref6 = ref ui_hp[6];
      ui_hp_ref6 = new Rect(174, -172 + Screen.height, 70, 7);
      
      // STM positioning
      ref Rect ui_stm_ref1 = ref ui_stm[1];
      // Each stamina bar sits 7 px below its hp bar (-189 against -196), which equals the bar
      // height, so the two touch without a gap. The second row again sits at -165, 24 px lower.
      ui_stm_ref1 = new Rect(28, -189 + Screen.height, 70, 7);
      ref Rect ui_stm_ref2 = ref ui_stm[2];
      ui_stm_ref2 = new Rect(101, -189 + Screen.height, 70, 7);
      ref Rect ui_stm_ref3 = ref ui_stm[3];
      ui_stm_ref3 = new Rect(174, -189 + Screen.height, 70, 7);
      ref Rect ui_stm_ref4 = ref ui_stm[4];
      ui_stm_ref4 = new Rect(28, -165 + Screen.height, 70, 7);
      ref Rect ui_stm_ref5 = ref ui_stm[5];
      ui_stm_ref5 = new Rect(101, -165 + Screen.height, 70, 7);
      ref Rect ui_stm_ref6 = ref ui_stm[6];
      ui_stm_ref6 = new Rect(174, -165 + Screen.height, 70, 7);
      
      // Attack positioning
      ref Rect ui_at_ref1 = ref ui_at[1];
      // Attack bars continue the stack another 7 px down (-182 and -158), so each slot shows hp,
      // stamina and attack as three adjacent 7 px strips.
      ui_at_ref1 = new Rect(28, -182 + Screen.height, 70, 7);
      ref Rect ui_at_ref2 = ref ui_at[2];
      ui_at_ref2 = new Rect(101, -182 + Screen.height, 70, 7);
      ref Rect ui_at_ref3 = ref ui_at[3];
      ui_at_ref3 = new Rect(174, -182 + Screen.height, 70, 7);
      ref Rect ui_at_ref4 = ref ui_at[4];
      ui_at_ref4 = new Rect(28, -158 + Screen.height, 70, 7);
      ref Rect ui_at_ref5 = ref ui_at[5];
      ui_at_ref5 = new Rect(101, -158 + Screen.height, 70, 7);
      ref Rect ui_at_ref6 = ref ui_at[6];
      ui_at_ref6 = new Rect(174, -158 + Screen.height, 70, 7);
      
      // SS holds the status-effect text, indexed by status number, each with a title line and an
      // effect line. Indices 0, 10, 13 and 15 are not written here. Entry 26 has only its title.
      SS[1] = "Pikewall:\n Enemies take 1/2 Atk back as Damage.\n";
      SS[2] = "Skirmish:\n Dodging attacks.\n";
      SS[3] = "Cleaved:\n Defense reduced to zero.\n";
      SS[4] = "Strange Mushroom:\n +10% Atk power.\n";
      SS[5] = "Hide:\n +33% Def. -50% Atk.\n";
      SS[6] = "Enchant Weapons:\n +15% Atk.\n";
      SS[7] = "Melee Mode:\n +25% Def.\n";
      SS[8] = "Stunned:\n Attack timer halted.\n";
      SS[9] = "Feigned Retreat:\n -15% Def.\n";
      SS[11] = "Acid Cloud:\n 8 damage per tick.\n";
      SS[12] = "Shield Wall:\n +50% Defense.\n";
      SS[14] = "Arcane Torrent:\n -10% Def.\n";
      SS[16] = "Shield Spell:\n +33% Def.\n";
      SS[17] = "Hurl Peasant:\n 10d per tick.\n";
      SS[18] = "Herbs:\n +10% Atk.\n";
      SS[19] = "Fervor:\n +10% Atk.\n";
      SS[20] = "Hurl Rot:\n 6d per tick.\n";
      SS[21] = "Poison Barrage:\n 6d per tick.\n";
      SS[22] = "Finesse:\n +25% Def.\n";
      SS[23] = "Kiss of Evil:\n +8hp per tick.\n";
      SS[24] = "Barbed Arrows:\n 6d per tick.\n";
      SS[25] = "Blight:\n 6d per tick.\n";
      SS[26] = "Illusion:\n ";

      
      // StringDamage uses index 0 for Magic, then 1 to 3 for Piercing, Slashing and Blunt.
      // DamageButton below uses the same index order.
      StringDamage[0] = "Magic";
      StringDamage[1] = "Piercing";
      StringDamage[2] = "Slashing";
      StringDamage[3] = "Blunt";
      
      // The alignment tables start at index 1; index 0 of StringAlign and AlignButton is not
      // written.
      StringAlign[1] = "Divine";
      StringAlign[2] = "Dark";
      StringAlign[3] = "Arcane";
      
      DamageButton[0] = "MagicDamage";
      DamageButton[1] = "PiercingDamage";
      DamageButton[2] = "SlashingDamage";
      DamageButton[3] = "BluntDamage";
      
      AlignButton[1] = "DivineAlign";
      AlignButton[2] = "DarkAlign";
      AlignButton[3] = "ArcaneAlign";
      
      // damagesDB has no index 0 and uses "Bludgeoning" where StringDamage says "Blunt". Each
      // entry ends in a space so it can be joined directly to following text; alignsDB below does
      // the same and calls index 1 "Good" rather than "Divine".
      damagesDB[1] = "Piercing ";
      damagesDB[2] = "Slashing ";
      damagesDB[3] = "Bludgeoning ";
      
      alignsDB[1] = "Good ";
      alignsDB[2] = "Dark ";
      alignsDB[3] = "Arcane ";

      
      // Both fight flags are cleared, so a new battle starts neither running nor paused.
      startFight = false;
      pausefight = false;
      BattleShape = 1;

      // Indices 1 through 12 of Broken are set to -1; index 0 is not touched.
      for (int i = 1; i <=12; i++) {
         Broken[i] = -1;
      }
      
      // unit abilities
      LookupSpell[1].Spell1 = 1;
      // LookupSpell is indexed by unit number. Each entry can describe two abilities:
      // Spell1/Spell2 ids, Name1/Name2 tooltip text, Effect1/Effect2 methods, Ammo1/Ammo2 counts,
      // and for some entries Power1 and TechReq. Indices not listed here (such as 4 to 6, 8, 11,
      // 31 to 45, 62 to 73 and 80 to 85) keep their defaults. Entry 1 sets Power1 = 10, matching
      // the base 10 in its text.
      LookupSpell[1].Power1 = 10;
      LookupSpell[1].Name1 = "Forage\n Restores 10hp + caster level to Frontline.";
      LookupSpell[1].Effect1 = Forage_Effect;
      LookupSpell[1].Ammo1 = 1;
      
      // Entries 2 and 10 share Spell1 = 4 and the same PikeWall_Effect, so one spell id can be
      // given to several units.
      LookupSpell[2].Spell1 = 4;
      LookupSpell[2].Name1 = "Pike Wall:\n Deals 1/2 enemy attack power as additional damage.";
      LookupSpell[2].Effect1 = PikeWall_Effect;
      
      LookupSpell[3].Spell1 = 2;
      LookupSpell[3].Power1 = 5;
      LookupSpell[3].Name1 = "Barrage:\n Causes 5 + caster level as damage to enemy support.";
      LookupSpell[3].Effect1 = Barrage_Effect;
      LookupSpell[3].Ammo1 = 5;
      // Entry 3 is the only one here that sets TechReq, and the only one of the early entries with
      // a second ability wired to an Effect.
      LookupSpell[3].Spell2 = 3;
      LookupSpell[3].Name2 = "Skirmish:\n Next 2 attacks miss this unit.";
      LookupSpell[3].Effect2 = Skirmish_Effect;
      LookupSpell[3].TechReq = 1;
      
      LookupSpell[7].Spell1 = 5;
      LookupSpell[7].Name1 = "Channel:\n Causes 2 + caster level as damage to all enemies.";
      LookupSpell[7].Effect1 = Channel_Effect;
      LookupSpell[7].Ammo1 = 2;
      
      // Entry 9 sets spell ids and names but no Effect for either ability, unlike entries 1, 2, 3,
      // 7, 10, 12, 14 and 15.
      LookupSpell[9].Spell1 = 9;
      LookupSpell[9].Name1 = "Cleave:\n Reduces opposite enemy defense to zero for 3 ticks. Must be in Frontline.";
      LookupSpell[9].Spell2 = 10;
      LookupSpell[9].Name2 = "Throw Axe:\n Deals 5 + caster level as damage to enemy Support. Must be in Frontline.";
      LookupSpell[9].Ammo2 = 1;
      
      LookupSpell[10].Spell1 = 4;
      LookupSpell[10].Name1 = "Pike Wall:\n Deals 1/2 enemy attack power as additional damage.";
      LookupSpell[10].Effect1 = PikeWall_Effect;
      
      LookupSpell[12].Spell1 = 6;
      LookupSpell[12].Name1 = "Volley:\n Causes 4 + caster level damage to all enemy Support units.";
      LookupSpell[12].Effect1 = Volley_Effect;
      LookupSpell[12].Ammo1 = 3;
      
      // From entry 13 on, most entries set only names and Ammo counts, without spell ids or
      // effects. Entry 24 is the exception, with Spell1 = 11 and Spell2 = 12.
      LookupSpell[13].Name1 = "Strange Mushroom:\n +10% Attack for Frontline units for 5 ticks.";
      LookupSpell[13].Ammo1 = 2;
      
      LookupSpell[14].Spell1 = 7;
      LookupSpell[14].Name1 = "Scorch:\n Causes 8 damage for 3 ticks to opposite Frontline & Support.";
      LookupSpell[14].Effect1 = Scorch_Effect;
      LookupSpell[14].Ammo1 = 2;
      
      LookupSpell[15].Spell1 = 8;
      LookupSpell[15].Name1 = "Throw Pilum:\n Causes 15 + caster level as Damage to opposite Frontline or Support.";
      LookupSpell[15].Effect1 = Pilum_Effect;
      LookupSpell[15].Ammo1 = 2;
      // Entry 15's second ability has a name but no spell id, effect or Ammo set here.
      LookupSpell[15].Name2 = "Discipline:\n Ends faltering status of the frontline.";
      
      LookupSpell[16].Name1 = "Knockback:\n Swap Enemy Frontline & Support.";
      LookupSpell[16].Name2 = "Stun:\n Stuns enemy for 3 seconds.";
      
      LookupSpell[17].Name1 = "Hide:\n Defense +33%. Attack = 1/2 for next 2 incoming attacks.";
      LookupSpell[17].Name2 = "Knockback:\n Swap Enemy Frontline & Support.";
      
      LookupSpell[18].Name1 = "Discipline:\n Ends faltering status of the frontline.";
      
      LookupSpell[19].Name1 = "Farmer's Salve:\n Restores +20 HP + caster level to Frontline.";
      LookupSpell[19].Ammo1 = 2;
      LookupSpell[19].Name2 = "Feigned Retreat:\n Reduces opposite enemy Defense by -15%.";
      LookupSpell[19].Ammo2 = 1;
      
      LookupSpell[20].Name1 = "Shield Spell:\n +33% Defense to Frontline units for 3 ticks.";
      LookupSpell[20].Ammo1 = 2;
      LookupSpell[20].Name2 = "Bolt:\n 30 + caster level as Damage to random enemy unit.";
      LookupSpell[20].Ammo2 = 2;
      
      LookupSpell[21].Name1 = "Shield Wall:\n +50% Defense for next 2 ticks.";
      
      LookupSpell[22].Name1 = "Melee Mode:\n +25% Defense for next 3 ticks.";
      
      LookupSpell[23].Name1 = "Greater Barrage:\n 10 + caster level as Damage to enemy Support.";
      LookupSpell[23].Ammo1 = 3;
      LookupSpell[23].Name2 = "Disorient:\n Enemy Support stunned for 3 seconds.";
      LookupSpell[23].Ammo2 = 2;
      
      // Spell ids 11 and 12 are the highest assigned in this table, so ids run from 1 to 12.
      LookupSpell[24].Spell1 = 11;
      LookupSpell[24].Name1 = "Arcane Torrent\n 8 + caster level as Damage to all enemies, & -10% Defense for 3 ticks.";
      LookupSpell[24].Ammo1 = 2;
      LookupSpell[24].Spell2 = 12;
      LookupSpell[24].Name2 = "Enchant Weapons\n Increases friendly units attack by +15% for next 5 ticks.";
      LookupSpell[24].Ammo2 = 1;
      
      LookupSpell[25].Name1 = "Skirmish:\n Next 2 attacks miss this unit.";
      
      LookupSpell[26].Name1 = "Throw Pilum:\n Causes 15 + caster level as Damage to opposite Frontline or Support.";
      LookupSpell[26].Ammo1 = 2;
      LookupSpell[26].Name2 = "Shield Wall:\n +50% Defense for next 2 ticks.";
      
      LookupSpell[27].Name1 = "Hurl Peasant:\n 10 + caster level as Damage to enemy Support and an additional 10 Damage per tick for 3 ticks.";
      LookupSpell[27].Ammo1 = 2;
      
      LookupSpell[28].Name1 = "Acid Cloud:\n 8 damage to all enemies for 3 ticks.";
      LookupSpell[28].Ammo1 = 1;
      LookupSpell[28].Name2 = "Tonic:\n Restores 10HP + caster level to all Frontline units.";
      LookupSpell[28].Ammo2 = 2;
      
      LookupSpell[29].Name1 = "Reckless Charge:\n 20 + caster level as Damage to opposite enemy, 10 Damage to caster.";
      LookupSpell[29].Name2 = "Fear:\n Opposite enemy falters.";
      LookupSpell[29].Ammo2 = 1;
      
      LookupSpell[30].Name1 = "Shatter:\n Opposite enemy defense reduced to zero.";
      
      // Indices jump from 30 to 46; the entries between are not written.
      LookupSpell[46].Name1 = "Scorched Earth:\n Ignites position for 5 ticks, enemy melee takes 10 damage when they attack this position.";
      LookupSpell[46].Ammo1 = 1;
      
      LookupSpell[47].Name1 = "Poison Darts:\n 10 damage to opposite Support for 3 ticks.";
      LookupSpell[47].Ammo1 = 2;
      LookupSpell[47].Name2 = "Blinding Strike:\n Opposite Frontline enemy attack power reduced by 1/2 for 2 ticks.";
      LookupSpell[47].Ammo2 = 1;
      
      LookupSpell[48].Name1 = "Decapitate:\n Opposite enemy HP halved.";
      
      LookupSpell[49].Name1 = "Poison Weapons:\n Friendly weapons poison enemies dealing 16 damage for 2 ticks. Weapons effected for 4 ticks.";
      LookupSpell[49].Ammo1 = 1;
      LookupSpell[49].Name2 = "Sack of Herbs:\n All units are healed by 15 + caster level HP and get a 10% bonus to their Atk for 2 ticks.";
      LookupSpell[49].Ammo2 = 2;
      
      LookupSpell[50].Name1 = "Woodland Wrath:\n All enemies take 25 + caster level as Damage.";
      LookupSpell[50].Ammo1 = 2;
      LookupSpell[50].Name2 = "Nature's Aid:\n All units recieve +8 Defense for next 3 incoming attacks.";
      LookupSpell[50].Ammo2 = 1;
      
      LookupSpell[51].Name1 = "Greater Stun:\n Opposite enemy stunned for 6 seconds.";
      LookupSpell[51].Name2 = "Rage:\n Unit recieves + 25% Attack power for next 3 attacks.";
      LookupSpell[51].Ammo2 = 1;
      
      LookupSpell[52].Name1 = "Consussive Strike:\n Opposite enemy receives 15 + caster level as damage and is stunned for 3 seconds.";
      LookupSpell[52].Name2 = "Skull Crack:\n Opposite enemy bleeds out 10 Damage each tick until death.";
      LookupSpell[52].Ammo2 = 2;
      
      LookupSpell[53].Name1 = "Valor:\n This position will not falter & unit gets +15% Attack for next 4 attacks.";
      
      LookupSpell[54].Name1 = "Ruthless Knockback:\n Deals 20 + caster level as damage to and swaps enemy frontline with Support.";
      LookupSpell[54].Name2 = "Obliterate:\n Opposite enemy recieves 25 + caster level as Damage and their Defense is reduced to zero.";
      
      LookupSpell[55].Name1 = "Divine Light:\n All enemies recieve 10 DoT and +2 Falter chance for 4 ticks.";
      LookupSpell[55].Ammo1 = 1;
      LookupSpell[55].Name2 = "Blessing:\n All allies regenerate 10 HP for 3 ticks";
      LookupSpell[55].Ammo2 = 2;
      
      LookupSpell[56].Name1 = "Greater Pikewall:\n Enemy attacker recieves damage based on Attack power, caster recieves +5 Defense. Lasts through 3 incoming attacks.";
      LookupSpell[56].Name2 = "Valor:\n This position will not falter and unit gets +3 attack for next 4 attacks.";
      
      LookupSpell[57].Name1 = "Signal Ambush:\n Enemy Support (or Frontline if no Support) and Villain recieves 15 Damage for 2 ticks.";
      LookupSpell[57].Ammo1 = 1;
      LookupSpell[57].Name2 = "Heartstrike:\n Target takes 20 damage each tick until death.";
      LookupSpell[57].Ammo2 = 2;
      
      LookupSpell[58].Name1 = "Legion's Resolve:\n All faltering or broken positions are stabilized.";
      LookupSpell[58].Ammo1 = 1;
      LookupSpell[58].Name2 = "Unbreaking Line:\n Unit recieves +15 Defense for next 2 incoming attacks.";
      LookupSpell[58].Ammo2 = 2;
      
      LookupSpell[59].Name1 = "Bombardment:\n For the next 3 ticks, while this unit lives, 2 random enemies recieve 15 Damage.";
      LookupSpell[59].Ammo1 = 1;
      
      LookupSpell[60].Name1 = "Berserk:\n This units recieves +10 Attack and a -5 penalty to Defense for next 3 attacks.";
      LookupSpell[60].Name2 = "Cleave:\n Reduces enemy Frontline or Support defense to zero for 3 ticks. Must be in Frontline.";
      
      LookupSpell[61].Name1 = "Wrath of Ice:\n All enemies are stunned for 6 seconds.";
      LookupSpell[61].Ammo1 = 2;
      LookupSpell[61].Name2 = "Wrath of Fire:\n For 3 ticks all enemies take 5 Damage and 2 random enemies recieve 30 Damage.";
      LookupSpell[61].Ammo2 = 1;
      
      // Indices jump from 61 to 74, and later from 79 to 86.
      LookupSpell[74].Name1 = "Peasant Stock:\n This unit will not die by the next 3 attacks after casting.";
      LookupSpell[74].Ammo1 = 1;
      
      LookupSpell[75].Name1 = "Charged Axes:\n For the next 4 attacks, this units deals Magic damage instead of Slashing damage.";
      LookupSpell[75].Name2 = "Runeguard:\n +10 defense and immunity from magic and ranged attacks for the caster for next 3 incoming attacks.";
      LookupSpell[75].Ammo2 = 3;
      
      LookupSpell[76].Name1 = "Final Barrage:\n Opposite Support takes 30 damage, also 50% chance to cause them to falter.";
      LookupSpell[76].Ammo1 = 3;
      LookupSpell[76].Name2 = "Rampage:\n For next 3 incoming attacks, caster is immune to damage and enemy melee attackers take 1/2 their attack power as damage.";
      LookupSpell[76].Ammo2 = 2;
      
      LookupSpell[77].Name1 = "Interference:\n Enemy units may not use abilities for 3 ticks.";
      LookupSpell[77].Ammo1 = 2;
      LookupSpell[77].Name2 = "Arcane Rage:\n All enemies take 15 damage each round for 3 ticks.";
      LookupSpell[77].Ammo2 = 1;
      
      LookupSpell[78].Name1 = "Shield of Faith:\n All allies take 1/2 damage from all attacks for 4 ticks.";
      LookupSpell[78].Ammo1 = 3;
      LookupSpell[78].Name2 = "Smite:\n One random enemy dies.";
      LookupSpell[78].Ammo2 = 2;
      
      LookupSpell[79].Name1 = "Cure:\n All non-global DoT effects on friendly units are removed.";
      LookupSpell[79].Ammo1 = 5;
      LookupSpell[79].Name2 = "Elixir:\n All units gain +20 HP, even if it exceeds their max HP.";
      LookupSpell[79].Ammo2 = 1;
      
      LookupSpell[86].Name1 = "Fireball:\n Opposite Support takes 20 Damage and 10 DoT for 2 ticks.";
      LookupSpell[86].Ammo1 = 3;
      LookupSpell[86].Name2 = "Flare:\n Enemy frontline stunned for 6 seconds.";
      LookupSpell[86].Ammo2 = 4;
      
      LookupSpell[87].Name1 = "Unwavering Valor:\n For the next 6 incoming attacks the caster recieves +6 defense.";
      LookupSpell[87].Ammo1 = 1;
      LookupSpell[87].Name2 = "Greater Pikewall:\n Enemy attacker recieves damage based on Attack power, caster recieves +5 Defense. Lasts for next 3 incoming attacks.";
      
      LookupSpell[88].Name1 = "Rain of Arrows:\n All enemies take 25 + caster level as damage.";
      LookupSpell[88].Ammo1 = 2;
      LookupSpell[88].Name2 = "Piercing Shot:\n Opposite Frontline & Support takes 40 + caster level as damage.";
      LookupSpell[88].Ammo2 = 3;
      
      LookupSpell[89].Name1 = "Fate Strike:\n Random enemy units takes 50 + caster level as damage.";
      LookupSpell[89].Ammo1 = 3;
      LookupSpell[89].Name2 = "Rapid Volley:\n Enemy Support takes 25 + caster level as Damage.";
      LookupSpell[89].Ammo2 = 4;
      
      LookupSpell[90].Name1 = "Bewildering Assault:\n Entire enemy support takes 25 + caster level as Damage and is stunned for 3 seconds.";
      LookupSpell[90].Ammo1 = 2;
      LookupSpell[90].Name2 = "Covering Fire:\n For three rounds enemy Siege engines and Guard Towers deal no damage to friendly troops.";
      LookupSpell[90].Ammo2 = 1;
      
      LookupSpell[91].Name1 = "Meteor:\n All enemies take 30 + caster level as Damage and have their defense reduced by 1/2.";
      LookupSpell[91].Ammo1 = 2;
      LookupSpell[91].Name2 = "Conjure Auxiliaries:\n Conjures arcane soldiers that deal 15 damage to enemy Frontline or Support for 6 ticks.";
      LookupSpell[91].Ammo2 = 3;
      
      // decideToSwap is set last, after all tables are built.
      decideToSwap = 100;
   }
}
