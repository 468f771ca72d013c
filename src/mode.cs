/// <summary>
/// Numbered 1 to 6 like the positive values of state in game.
/// </summary>
[System.Serializable]
public enum mode {
	c1 = 1,
	c2 = 2,
	c3 = 3,
	c4 = 4,
	c5 = 5,
	c6 = 6
}
