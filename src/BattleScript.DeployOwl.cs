/*
 * Removes one unit of a class from the battleground tile's garrison and spawns that class's prefab
 * at a formation slot, storing the slot's location, rotation and station on the new unit. Plans 3
 * and 4 then set stance and formation status before the unit spawns its followers.
 */
using UnityEngine;

public partial class BattleScript : MonoBehaviour
{
    public virtual void DeployOwl(int slot, int thisClass)
    {
        WorldMapClick.TroopTile[Battleground].garrison[thisClass] = WorldMapClick.TroopTile[Battleground].garrison[thisClass]-1;
		// The spawn point is 5 units along x from the slot's stored Location; integer Random.Range
		// excludes its upper bound, so z runs from -5 to 4.
		PositionObject[slot] = (GameObject)Instantiate(WorldMapClick.Unit[thisClass].myObj, new Vector3(FormationVector[slot].x+5,0,Random.Range(-5,5)), RotationVector[slot]);
		((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).Location = FormationVector[(int)slot];
		((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).MyRotation = RotationVector[(int)slot];
		((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).Station = slot;
		((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).Squad = 1;
		((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).MyClass = WorldMapClick.Unit[thisClass].myObj;
		if(CurrentPlan==3)
		{
			((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).myStance = 2;
			StatusFormation[slot] = 3;
		}
		if(CurrentPlan==4)
		{
			// Under plan 4, slots 7, 9, 10 and 12 get stance 3 and status 4, slots 8 and 11 get
			// stance 2 and status 3, and other slots are left unchanged.
			if(slot==10||slot==12||slot==7||slot==9)
			{
				((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).myStance = 3;
			    StatusFormation[slot] = 4;
			}
			    if(slot==8||slot==11)
			    {
				((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).myStance = 2;
			    StatusFormation[slot] = 3;
			    }
		}
		((UnitScript)PositionObject[slot].GetComponent(typeof(UnitScript))).SpawnFollowers();
		}
	}
