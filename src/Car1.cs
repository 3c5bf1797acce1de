using UnityEngine;

/// <summary>
/// AI_Car_1's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car1 : loot_Car {
}
