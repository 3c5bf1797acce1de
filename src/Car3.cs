using UnityEngine;

/// <summary>
/// AI_Car_3's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car3 : loot_Car {
}
