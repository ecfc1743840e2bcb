using UnityEngine;

/// <summary>
/// The player's health; the finish switches it off.
/// </summary>
public class HealthScript : MonoBehaviour {
}
