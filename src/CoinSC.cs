using UnityEngine;

/// <summary>
/// Pickup on coins and bonuses, read by PlayerSC on contact: TYPE 1 coin, 2 size bonus, 3 ice; good
/// stays true until it is picked up.
/// </summary>
public class CoinSC : MonoBehaviour {
	public int TYPE;
	public bool good=true;
}
