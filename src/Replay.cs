/// <summary>
/// The record of a run's moves; the levels create one, and nothing is recorded in it yet.
/// </summary>
[System.Serializable]
public class Replay {
}
