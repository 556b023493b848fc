using UnityEngine;

/// <summary>
/// The hub: every script reaches the game's parts through h.script.
/// </summary>
public class h : MonoBehaviour {

	public static h script;
	public world _world;
	public all_stats _all_stats;
	public inven_stats _inven_stats;
	public player_stats _player_stats;
	public player _player;
	public quest_stats _quest;
	public tuto _tuto;
	public GPGS _GPGS;

	void Awake(){
		script = this;
	}
}
