/*
 * Static spawn and destroy events for any script to subscribe to; UnitCreated and UnitDestroyed
 * raise them with the unit, and do nothing without handlers.
 */
using UnityEngine;

public class LearnDelgate : MonoBehaviour {

    public delegate void UnitEventHandler(GameObject unit);
    public static event UnitEventHandler OnUnitSpawn;
    public static event UnitEventHandler OnUnitDestroy;
    public static void UnitCreated(GameObject unit)
    {
        if (OnUnitSpawn != null) { OnUnitSpawn(unit); }
    }
   public static void UnitDestroyed(GameObject unit)
    {
        if (OnUnitDestroy != null) { OnUnitDestroy(unit); }
    }
}
