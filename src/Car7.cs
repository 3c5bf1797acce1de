using UnityEngine;

/// <summary>
/// AI_Car_7's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car7 : loot_Car {
}
