using UnityEngine;

/// <summary>
/// AI_Car_4's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car4 : loot_Car {
}
