/*
 * Unity component holding remaining actions, a maximum and a ready flag.
 */
using UnityEngine;

public class ActionCounter : MonoBehaviour {
    public int actionsRemaining;
    public bool actionReady;
    public int maxActions;
}
