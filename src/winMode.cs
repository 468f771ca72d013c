/// <summary>
/// winp and winc match the winner values game sets for player and CPU.
/// </summary>
[System.Serializable]
public enum winMode {
	winp = 1,
	winc = 2
}
