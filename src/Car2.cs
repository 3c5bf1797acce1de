using UnityEngine;

/// <summary>
/// AI_Car_2's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car2 : loot_Car {
}
