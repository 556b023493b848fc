using UnityEngine;

public class player : MonoBehaviour {

	/// <summary>
	/// The spot the player's collider is in, set by spot_icon_script; 0 outside any spot.
	/// </summary>
	public int spot_stats;
	public int spot_now;

	/// <summary>
	/// Moves the player to spot a (a teleport).
	/// </summary>
	public void move_spot(int a){
		spot_now = a;
	}
}
