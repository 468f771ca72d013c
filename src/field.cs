/// <summary>
/// Holds the score value and multy that game reads from a hit scorefield collider.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.MeshCollider))]
public class @field : UnityEngine.MonoBehaviour {
	public int fieldValue;
	public int multy;
}
