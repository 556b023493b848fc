using UnityEngine;

public class player_stats : MonoBehaviour {

	public int player_level = 1;
	/// <summary>
	/// Max HP is 120 + the level of status 0 * hplevelplus.
	/// </summary>
	public int hplevelplus = 10;
	public int skill_point;
	public status[] player_arr = { new status (), new status (), new status (), new status () };
	public AudioSource audio_effect;
	public AudioClip[] effectsound_arr;

	[System.Serializable]
	public class status {
		public int player_skilllevel;
		public int max_skilllevel = 10;
	}

	/// <summary>
	/// Raises status a by one level for 3 skill points.
	/// </summary>
	public void btn_stats_up(int a){
		if (player_arr [a].player_skilllevel < player_arr [a].max_skilllevel && skill_point >= 3) {
			skill_point -= 3;
			player_arr [a].player_skilllevel ++;
			h.script._world.effect_success ();
		} else {
			h.script._world.effect_systemtext (21);
		}
	}
	public void effectsound_play(int a){
		if (singletone.Instance.effect_sound_onoff.Equals (0)) {
			audio_effect.PlayOneShot (effectsound_arr [a]);
		}
	}
}
