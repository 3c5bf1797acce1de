using UnityEngine;

/// <summary>
/// A male citizen's health and death: the womanFightControl1 citizen.
/// </summary>
public class MaleFightControl : womanFightControl1 {
}
