using UnityEngine;

/// <summary>
/// AI_Car_8's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car8 : loot_Car {
}
