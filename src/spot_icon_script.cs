/*
 * When the Player collider enters, it sets the player's spot and GPS target. On exit it resets
 * only spot_stats to 0.
 */
using UnityEngine;

public class spot_icon_script : MonoBehaviour {

	public int spot_num;
	public int GPS_target;

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.CompareTag ("Player").Equals (true)) {
			h.script._player.spot_stats = spot_num;
			h.script._world.playerGPS_target = GPS_target;
		}
	}
	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.CompareTag ("Player").Equals (true)) {
			h.script._player.spot_stats = 0;
		}
	}
}
