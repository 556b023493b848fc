/*
 * Tracks each quest through three states kept in stats: 0 while progress is counted, 1 once the
 * target is reached and the reward waits to be claimed, and 2 after the reward is paid. quest_plus
 * adds progress and re-evaluates through check_quest, which fills the gauge and text and moves a
 * quest to 1 when its target is met. btn_quest_reward pays a fixed diamond or item reward chosen
 * by quest index, then refreshes every quest and saves. quest_alarm is shown whenever any quest
 * sits in state 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class quest_stats : MonoBehaviour {

	/// <summary>
	/// Only entry 1 is read here; it becomes the button sprite of a rewarded quest.
	/// </summary>
	[SerializeField]	public Sprite[] button_arr;
	public quest[] quest_arr;
	public GameObject quest_alarm;
	public Text[] text_setup;


	[System.Serializable]
	public class quest {
		/// <summary>
		/// check_all_quest tests only stats &lt;= 1, so any value above 1 is drawn as rewarded.
		/// </summary>
		public int stats;
		public int achievement_ing;
		public int achievement;
		public Image gage;
		public Text text_ing;
		public GameObject button;
		public GameObject icon_complete;
		public GameObject icon_reward;
		public GameObject icon_good;
		public Text text_quest;
	}

	/// <summary>
	/// Redraws every quest from its stored state and then resets the alarm, so it suits a full
	/// refresh such as after loading.
	/// </summary>
	public void check_all_quest(){
		for (int a = 0; a < quest_arr.Length; a ++) {
			if (quest_arr [a].stats <= 1) {
				check_quest (a);
			} else {
				check_quest_rewarded (a);
			}
		}
		check_quest_alarm ();
	}
	public void quest_plus(int a, int b){
		// Progress counts only in state 0, so it stops once the target is met; the save still runs
		// either way.
		if (quest_arr [a].stats.Equals (0)) {
			quest_arr [a].achievement_ing += b;
			check_quest (a);
		}
		h.script._world.Save_questdata ();
	}
	void check_quest(int a){
		if (quest_arr [a].stats <= 1) {
			// The float cast avoids integer division: 3 of 10 gives a fillAmount of 0.3.
			quest_arr [a].gage.fillAmount = (float)quest_arr [a].achievement_ing / quest_arr [a].achievement;
			if (quest_arr [a].achievement_ing < quest_arr [a].achievement) {
				quest_arr [a].text_ing.text = string.Format ("{0}/{1}", Currency.currency (quest_arr [a].achievement_ing), Currency.currency (quest_arr [a].achievement));
			} else {
				// Meeting or passing the target, for example 10 of 10, makes the quest claimable
				// and turns the alarm on directly.
				quest_arr [a].stats = 1;
				quest_arr [a].icon_complete.SetActive (true);
				quest_arr [a].text_ing.text = string.Empty;
				quest_alarm.SetActive (true);
			}
		}
	}
	void check_quest_alarm(){
		// The alarm is hidden first, so it stays off unless the loop finds a quest in state 1.
		quest_alarm.SetActive (false);
		for (int a = 0; a < quest_arr.Length; a ++) {
			if (quest_arr [a].stats.Equals (1)) {
				quest_alarm.SetActive (true);
				break;
			}
		}
	}
	void check_quest_rewarded(int a){
		quest_arr [a].button.GetComponent<Image> ().sprite = button_arr [1];
		quest_arr [a].icon_complete.SetActive (true);
		quest_arr [a].text_ing.text = string.Empty;
		quest_arr [a].icon_reward.SetActive (false);
		quest_arr [a].icon_good.SetActive (true);
	}
	public void btn_quest_reward(int a){
		// Only claimable quests pay out. An index with no case pays nothing and keeps state 1, but
		// the refresh and save still run.
		if (quest_arr [a].stats.Equals (1)) {
			switch(a){
			case	0:
				quest_dia_reward (a, 30);
				break;
			case	1:
				quest_dia_reward (a, 3);
				break;
			case	2:
				quest_dia_reward (a, 6);
				break;
			case	3:
				quest_dia_reward (a, 3);
				break;
			case	4:
				quest_dia_reward (a, 6);
				break;
			case	5:
				quest_dia_reward (a, 3);
				break;
			case	6:
				quest_dia_reward (a, 5);
				break;
			case	7:
				quest_dia_reward (a, 10);
				break;
			case	8:
				quest_dia_reward (a, 15);
				break;
			case	9:
				quest_dia_reward (a, 20);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_1");
				break;
			case	10:
				quest_dia_reward (a, 20);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_2");
				break;
			case	11:
				quest_dia_reward (a, 3);
				break;
			case	12:
				quest_dia_reward (a, 5);
				break;
			case	13:
				quest_dia_reward (a, 10);
				break;
			case	14:
				quest_dia_reward (a, 15);
				break;
			case	15:
				quest_dia_reward (a, 20);
				break;
			case	16:
				quest_dia_reward (a, 10);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_3");
				break;
			case	17:
				quest_dia_reward (a, 15);
				break;
			case	18:
				quest_dia_reward (a, 10);
				break;
			case	19:
				quest_dia_reward (a, 10);
				break;
			case	20:
				quest_dia_reward (a, 10);
				break;
			case	21:
				// Item rewards can fail when the inventory has no empty slot; the quest then stays
				// in state 1 and can be claimed again.
				quest_item_reward (a, 25);
				break;
			case	22:
				quest_item_reward (a, 27);
				break;
			case	23:
				quest_item_reward (a, 26);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_4");
				break;
			case	24:
				quest_dia_reward (a, 3);
				break;
			case	25:
				quest_dia_reward (a, 25);
				break;
			case	26:
				quest_item_reward (a, 23);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_5");
				break;
			case	27:
				quest_dia_reward (a, 30);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_6");
				break;
			case	28:
				quest_item_reward (a, 22);
				h.script._GPGS.Achievement ("ACHIEVEMENT_ID_7");
				break;
			case	29:
				quest_item_reward (a, 21);
				break;
			}
			// Redraws all quests after the state change so the alarm reflects the remaining
			// claimable quests.
			check_all_quest ();
			h.script._world.Save_questdata ();
		}
	}
	void quest_dia_reward(int a, int b){
		h.script._world.dia += b;
		h.script._world.check_moneyData ();
		// The state is set to 2 before the redraw, so later refreshes keep the rewarded look.
		quest_arr [a].stats = 2;
		check_quest_rewarded (a);
		h.script._world.effect (6);
		h.script._world.effect_complete ();
	}
	void quest_item_reward(int a, int b){
		// Puts item b into the first slot whose stats is 0 and marks that slot 1. The quest is
		// marked rewarded only in that case. If the last slot is also full, effect_systemtext(2)
		// runs and nothing changes.
		for (int c = 0; c < h.script._inven_stats.pocket_arr.Length; c ++) {
			if (h.script._inven_stats.pocket_arr [c].stats.Equals (0)) {
				h.script._inven_stats.pocket_arr [c].item = b;
				h.script._inven_stats.pocket_arr [c].stats = 1;
				h.script._world.check_pocket ();
				quest_arr [a].stats = 2;
				check_quest_rewarded (a);
				h.script._world.effect (8);
				h.script._world.effect_complete ();
				break;
			} else if (c.Equals (h.script._inven_stats.pocket_arr.Length - 1)) {
				h.script._world.effect_systemtext (2);
			}
		}
	}
}
