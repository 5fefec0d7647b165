using UnityEngine;

/// <summary>
/// An enemy; huntPlayer sends it after the player.
/// </summary>
public class AI : MonoBehaviour {

	public bool huntPlayer;
}
