/// <summary>
/// p1 and p2 carry the same numbers, 1 and 2, as playerTurn in game.
/// </summary>
[System.Serializable]
public enum turn {
	p1 = 1,
	p2 = 2
}
