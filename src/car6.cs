using UnityEngine;

/// <summary>
/// AI_Car_6's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class car6 : loot_Car {
}
