// Battlefield: the battle's scripts, its twelve formation slots, and the prefabs the battle instantiates.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each Obj and Prefab call fills the new scripts' empty public references with placeholders at
	/// once, so the assignments below replace placeholders, and any reference not set here is still
	/// non-null.
	/// </summary>
	static void Battlefield()
	{
		GameObject camera = Obj("Main Camera");
		// The call is kept for its side effect: the stub's GetComponent adds a missing Camera,
		// which Camera.main then finds.
		camera.GetComponent<Camera>();
		camera.transform.position = new Vector3(0, 10, -10);
		// The Terrain component is added the same way.
		Terrain terrain = Obj("Terrain", typeof(TerrainScript)).GetComponent<Terrain>();
		terrain.GetComponent<TerrainScript>().Me = terrain;
		Obj("Fade", typeof(CountdownScript)).GetComponent<CountdownScript>().myLife = 100;
		Obj("Sun", typeof(DayScript), typeof(ShadowScript)).GetComponent<DayScript>().maxIntensity = 1;
		// Its Start makes the armies that the battle's Start deploys: it comes first.
		Obj("Army Spawn", typeof(ArmySpawnScript));

		GameObject battle = Obj("Battle", typeof(BattleScript));
		BattleScript b = battle.GetComponent<BattleScript>();
		b.AllPosition = Obj("AllPosition");
		b.myCamera = camera;
		b.pub_popup = Prefab("Popup", typeof(PopupScript));
		b.pub_popup.GetComponent<PopupScript>().mySpeed = 0.05f;
		b.pub_damageCounter = Prefab("Damage", typeof(DamageSpawnScript));
		b.pub_damageCounter.GetComponent<DamageSpawnScript>().mySpeed = 0.05f;
		b.PubShadeCloud = Prefab("Shade Cloud", typeof(DOT));
		b.pub_Smoldering = Prefab("Smoldering", typeof(SmolderingWeapons));
		b.PubSweat = Prefab("Sweat", typeof(BillboardScript));
		b.PubZeal = Prefab("Zeal", typeof(BillboardScript));
		b.shadowProtect = Prefab("Shadow Protect", typeof(ShadowProtectScript));
		b.finalVictory = Prefab("Final Victory", typeof(BossVortexScript));
		b.finalVictory.GetComponent<BossVortexScript>().myLife = 100;
		b.BattleCapital = Prefab("Battle Capital", typeof(BossParticlesScript));
		b.ArchimedesBeam = Prefab("Archimedes Beam", typeof(ScaleScript));
		ScaleScript beam = b.ArchimedesBeam.GetComponent<ScaleScript>();
		beam.XScale = beam.YScale = beam.ZScale = 3;
		beam.SpeedScale = 0.1f;
		beam.DestroyScale = true;
		b.Rain_O_S_Meteor = Prefab("Meteor", typeof(ExplodeMe));
		// The meteor's blast is a second prefab, set on the meteor prefab's ExplodeMe.
		b.Rain_O_S_Meteor.GetComponent<ExplodeMe>().myBlast = Prefab("Meteor Blast", typeof(MoreEffectScript));
		b.Scorch_Effect = Prefab("Scorch", typeof(ScorchScript));
		b.PikeWall_Effect = Prefab("Pike Wall", typeof(EffectStatusScript));
		// Both effects share one script type and differ only by the BattleScript status constant
		// they carry.
		b.PikeWall_Effect.GetComponent<EffectStatusScript>().Status = BattleScript.a_pikewall;
		b.Skirmish_Effect = Prefab("Skirmish", typeof(EffectStatusScript));
		b.Skirmish_Effect.GetComponent<EffectStatusScript>().Status = BattleScript.a_skirmish;
		// The sounds play once and go; the one-shot effects go when their animation ends.
		b.pub_s_slash = Sound("Slash"); b.pub_s_blunt = Sound("Blunt"); b.pub_s_pierce = Sound("Pierce"); b.pub_s_magic = Sound("Magic");
		b.pub_s_turtleDie = Sound("Turtle Dies"); b.pub_s_owlDie = Sound("Owl Dies"); b.pub_s_heroDie = Sound("Hero Dies");
		b.pub_s_villainDie = Sound("Villain Dies"); b.pub_s_power = Sound("Power"); b.pub_s_deploy = Sound("Deploy");
		b.pub_s_heroSlash = Sound("Hero Slash"); b.pub_s_ArchAttack = Sound("Archimedes Attack"); b.pub_s_click = Sound("Click");
		b.tomato_effect = Effect("Tomatoes"); b.Punkin_Chunkin = Effect("Pumpkins");
		b.TowerEffect = Effect("Tower Shot"); b.ArcaneArrow = Effect("Arcane Arrow");
		b.goodSiegeEffect = Effect("Ballista Shot"); b.evilSiegeEffect = Effect("Trebuchet Shot");
		b.beeSwarm = Effect("Bee Swarm"); b.LunaStar = Effect("Luna Star");
		b.pub_MageVillainEffect = Effect("Mage Blast"); b.pub_chains = Effect("Chains"); b.pub_Bile = Effect("Bile");
		b.pub_ArchimedesBlast = Effect("Archimedes Blast"); b.HandOfWinterStun = Effect("Winter Stun");
		b.Reaper_Effect = Effect("Reaper"); b.Shadows_Bane_Effect = Effect("Shadows Bane");
		// Slots 1 to 4 only; if the array is allocated, slot 0 keeps what Fill gave it, a
		// placeholder named after the field plus its index, such as "HeroClass0".
		for (int k = 1; k <= 4; k++)
		{
			// Magnus (hero 2) brings his swarm to battle.
			b.HeroClass[k] = k == 2 ? Champion("Hero 2", 2, typeof(MagnusSwarmScript)) : Champion("Hero " + k, k);
			b.VillainClass[k] = Champion("Villain " + k, k);
		}
		// Units 1 to 100; index 0 is again left to Fill.
		for (int a = 1; a <= 100; a++)
		{
			// Named after the map's unit when WorldMapClick.Unit holds one with a name, else by
			// number: a = 7 with no entry gives "Unit 7".
			b.Unit_Objects[a] = Prefab(WorldMapClick.Unit[a] != null && WorldMapClick.Unit[a].myName != null ? WorldMapClick.Unit[a].myName : "Unit " + a, typeof(UnitScript));
			UnitScript unit = b.Unit_Objects[a].GetComponent<UnitScript>();
			// No entry leaves Ranged false.
			unit.Ranged = WorldMapClick.Unit[a] != null && WorldMapClick.Unit[a].ranged;
			// The squad and its status effects are made in battle: none on the prefab.
			unit.captain = unit.Sweat = unit.Rage = unit.Unit1 = unit.Unit2 = null;
			// A little ammo for each ability (the real prefabs' counts are not here).
			unit.Ammo1 = unit.Ammo2 = 2;
		}
		// Every LookupSpell entry is replaced, from index 0, with empty names, fresh textures and
		// two effect prefabs named by index, such as "Spell 0 Effect 1".
		for (int s = 0; s < b.LookupSpell.Length; s++)
			b.LookupSpell[s] = new AllSpells { Name1 = "", Name2 = "", Icon1 = new Texture2D(), Icon1Off = new Texture2D(), Icon2 = new Texture2D(), Icon2Off = new Texture2D(),
				Effect1 = Prefab("Spell " + s + " Effect 1"), Effect2 = Prefab("Spell " + s + " Effect 2") };

		// Twelve slots numbered from 1; slots 1 to 6 are friendly and 7 to 12 are not.
		for (int i = 1; i <= 12; i++)
		{
			FormationScript slot = Obj("Position " + i, typeof(FormationScript)).GetComponent<FormationScript>();
			slot.battle = battle;
			slot.posclass = i;
			slot.posfriendly = i < 7;
		}
	}

	static GameObject Sound(string name)
	{
		GameObject sound = Prefab(name, typeof(SoundEffect));
		sound.GetComponent<SoundEffect>().myLife = 1;
		return sound;
	}

	/// <summary>
	/// Effects carry MoreEffectScript alone, with nothing set on it.
	/// </summary>
	static GameObject Effect(string name) { return Prefab(name, typeof(MoreEffectScript)); }

	// A hero or villain: the battle deploys it and sets its side; its number is the prefab's.
	static GameObject Champion(string name, int id, params Type[] more)
	{
		// HeroScript goes first, then any extra scripts: Hero 2 gets HeroScript and
		// MagnusSwarmScript.
		GameObject champion = Prefab(name, more.Prepend(typeof(HeroScript)).ToArray());
		// myID is the caller's k, 1 to 4, the same for the hero and the villain of that number.
		champion.GetComponent<HeroScript>().myID = id;
		return champion;
	}
}
