using UnityEngine;

/// <summary>
/// A girl citizen's health and death: the womanFightControl1 citizen.
/// </summary>
public class GirlFightControl : womanFightControl1 {
}
