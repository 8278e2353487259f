using UnityEngine;

/// <summary>
/// Touch controls; the levels add it, and the keyboard and mouse need nothing from it.
/// </summary>
public class TouchInput : MonoBehaviour {
}
