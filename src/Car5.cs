using UnityEngine;

/// <summary>
/// AI_Car_5's script: the loot_Car car, which drives itself until the player takes it.
/// </summary>
public class Car5 : loot_Car {
}
