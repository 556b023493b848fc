/*
 * Holds the money, health, zombie, cart and machine state, draws it into its UI fields and keeps
 * it in the save. Start loads through player_data, quest_data and machine_data and then redraws
 * each view. OnApplicationQuit passes the same three methods save = true, so loading and saving
 * walk one key list. The check_ methods read inven_stats, all_stats and quest_stats through
 * h.script, so the hub must be wired first. The effect_ methods and ui_enter only turn objects on,
 * while ui_clear turns every ui_arr entry off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class world : MonoBehaviour {

	/// <summary>
	/// These are the first session's values: keep returns the current value when the save lacks its
	/// key.
	/// </summary>
	public int gold = 1000;
	public int dia = 10;
	public int drug;
	public int generator = 1000;
	public int player_HP = 120;
	public int zombie_food = 100;
	public int zombie_water = 100;
	/// <summary>
	/// [0] is the zombie's state: up to 5 it can eat, 7 is dead.
	/// </summary>
	public int[] zombie_stats = new int [1];
	/// <summary>
	/// Set to 1 by start_zombie_change; a test expects a second vaccine to be refused while it
	/// stays 1.
	/// </summary>
	public int zombie_change_ing;
	public int zombie_change_group;
	/// <summary>
	/// The hour of the day; 3 forbids cookies and teleports.
	/// </summary>
	public int time_stats;
	/// <summary>
	/// The area the player is in: 0-10 on the map, 22 home.
	/// </summary>
	public int playerGPS = 22;
	/// <summary>
	/// The map area of the spot last entered; a test shows it is kept after the player leaves.
	/// </summary>
	public int playerGPS_target;
	public int use_cart;
	/// <summary>
	/// Each level indexes machine_upgrade_arr; a level at or past that table's end is shown as max.
	/// </summary>
	public int[] machine_level = new int [2];
	/// <summary>
	/// Saved with the player and reset to 0 by watch_AD_vaccine; a test sees it go from 3 to 4
	/// after one vaccine.
	/// </summary>
	public int vaccine_playAD;
	public int tmp_all_sellprice;
	public int fever_ing;
	/// <summary>
	/// Seconds offline since the last session.
	/// </summary>
	public long Interval;
	public Lang lang;

	public Text text_gold;
	public Text text_dia;
	public Text text_drug;
	public Text text_HP;
	public Text text_zombie_food;
	public Text text_zombie_water;
	public Text text_generator;
	public Text text_weight;
	public Text text_invenprice;
	public Text text_system;
	public Text[] text_inven;
	public Text[] text_machine;
	public Image[] pocket_icon;
	public Sprite[] item_sprite;
	public GameObject[] cart_arr;
	public GameObject[] minimee_arr;
	public GameObject[] zombie_arr;
	public GameObject[] inven_button_arr;
	public GameObject[] ui_arr;
	public GameObject[] effect_arr;
	public GameObject obj_success;
	public GameObject obj_yum;
	public GameObject obj_complete;
	public GameObject obj_refresh;
	public GameObject obj_fever;
	public GameObject[] zombie_change_arr;
	public Image vaccine_effect;
	public Color[] vaccine_color_arr = { new Color (0.4f, 0.8f, 1f), new Color (0.4f, 1f, 0.4f), new Color (1f, 0.8f, 0.2f), new Color (1f, 0.3f, 0.3f) };
	public AudioSource audio_effect;
	public AudioClip[] sound_arr;

	void Awake(){
		// effect_systemtext looks up system_N keys in these strings, and a key the file lacks
		// makes the dictionary lookup throw.
		lang = new Lang (Resources.Load<TextAsset> ("lang").text);
	}
	void Start(){
		// Loading must come before drawing, since the data methods overwrite these defaults and
		// the slot, pocket and quest entries that the checks read.
		player_data (false);
		quest_data (false);
		machine_data (false);
		h.script._quest.check_all_quest ();
		check_moneyData ();
		check_PlayerhelthData ();
		check_pocket ();
		check_inven ();
		check_weight ();
		check_invenprice ();
		check_cart ();
		check_minimee ();
		check_zombie_stats ();
		check_machine ();
		singletone.Instance.Check_time_GM ();
	}
	void OnApplicationQuit(){
		// Each Save writes the whole file; afterwards singletone records the last play time, which
		// a test reads back as Last_playtime_GM.
		Save_playerdata ();
		Save_questdata ();
		Save_machinedata ();
		singletone.Instance.Check_lasttime_GM ();
	}

	public void check_moneyData(){
		// Invariant thousands separators: 1234 shows as 1,234 on any machine.
		text_gold.text = Currency.currency (gold);
		text_dia.text = Currency.currency (dia);
		text_drug.text = Currency.currency (drug);
	}
	public void check_PlayerhelthData(){
		text_HP.text = Currency.currency (player_HP);
		text_zombie_food.text = Currency.currency (zombie_food);
		text_zombie_water.text = Currency.currency (zombie_water);
		text_generator.text = Currency.currency (generator);
	}
	public void check_pocket(){
		for (int a = 0; a < h.script._inven_stats.pocket_arr.Length; a ++) {
			// The icon shows only for stats 1, but its sprite is set from the slot's item id even
			// when the slot is empty, so every stored id must be a valid item_sprite index.
			pocket_icon [a].gameObject.SetActive (h.script._inven_stats.pocket_arr [a].stats.Equals (1));
			pocket_icon [a].sprite = item_sprite [h.script._inven_stats.pocket_arr [a].item];
		}
	}
	/// <summary>
	/// A slot whose count fell to 0 or below becomes empty.
	/// </summary>
	public void check_inven(){
		for (int a = 0; a < h.script._inven_stats.inven_arr.Length; a ++) {
			// A count at or below 0 empties the slot, so callers that subtract only need to call
			// this afterwards; an empty slot shows an empty string, not 0.
			if (h.script._inven_stats.inven_arr [a].item_num <= 0) {
				h.script._inven_stats.inven_arr [a].stats = 0;
				h.script._inven_stats.inven_arr [a].item_num = 0;
			}
			text_inven [a].text = h.script._inven_stats.inven_arr [a].stats.Equals (1) ? Currency.currency (h.script._inven_stats.inven_arr [a].item_num) : string.Empty;
		}
	}
	public void check_weight(){
		int weight = 0;
		foreach (inven_stats.inven slot in h.script._inven_stats.inven_arr) {
			// Only held slots count: held slots of 4 and 2 weigh 6.
			if (slot.stats.Equals (1)) {
				weight += slot.item_num;
			}
		}
		text_weight.text = Currency.currency (weight);
	}
	public void check_invenprice(){
		tmp_all_sellprice = 0;
		foreach (inven_stats.inven slot in h.script._inven_stats.inven_arr) {
			if (slot.stats.Equals (1)) {
				// 4 of junk 9 at 20 each plus 2 of junk 3 at 10 each give 100.
				tmp_all_sellprice += h.script._all_stats.source_arr [slot.item].sell_price * slot.item_num;
			}
		}
		text_invenprice.text = Currency.currency (tmp_all_sellprice);
	}
	public void clear_inven(){
		foreach (inven_stats.inven slot in h.script._inven_stats.inven_arr) {
			slot.stats = 0;
			slot.item_num = 0;
		}
		// Only counts and weight are redrawn here; the sale value and pockets keep their drawn
		// state until their own checks run.
		check_inven ();
		check_weight ();
	}
	/// <summary>
	/// a is inventory slot a below 30, pocket slot a - 30 above.
	/// </summary>
	public void drop_inven(int a){
		// Selections of 30 or more are pockets: 31 clears pocket 1's stats, and the pocket keeps
		// its item id.
		if (a < 30) {
			h.script._inven_stats.inven_arr [a].stats = 0;
			h.script._inven_stats.inven_arr [a].item_num = 0;
		} else {
			h.script._inven_stats.pocket_arr [a - 30].stats = 0;
		}
		check_inven ();
		check_weight ();
		check_invenprice ();
		check_pocket ();
	}
	public void check_cart(){
		show_only (cart_arr, use_cart);
	}
	public void check_minimee(){
		show_only (minimee_arr, playerGPS);
	}
	public void check_zombie_stats(){
		show_only (zombie_arr, zombie_stats [0]);
	}
	public void check_inven_button(int a){
		show_only (inven_button_arr, a);
	}
	/// <summary>
	/// Turns on only index a; an index outside the array, like ui_clear's -1, turns all of them
	/// off.
	/// </summary>
	void show_only(GameObject[] objects, int a){
		for (int b = 0; b < objects.Length; b ++) {
			objects [b].SetActive (b.Equals (a));
		}
	}
	public void check_machine(){
		for (int a = 0; a < machine_level.Length; a ++) {
			// In range, shows progress toward the level's two maxima: level 3 with nothing added
			// gives Lv.3 0/20 0/20.
			if (machine_level [a] < h.script._all_stats.machine_upgrade_arr.Length) {
				all_stats.machine_upgrade level = h.script._all_stats.machine_upgrade_arr [machine_level [a]];
				text_machine [a].text = string.Format ("Lv.{0} {1}/{2} {3}/{4}", machine_level [a], h.script._all_stats.machine_arr [a].item0_now, level.item0_max, h.script._all_stats.machine_arr [a].item1_now, level.item1_max);
			} else {
				text_machine [a].text = string.Format ("Lv.{0} max", machine_level [a]);
			}
		}
	}

	public void effect(int a){
		effect_arr [a].SetActive (true);
	}
	public void effect_success(){
		obj_success.SetActive (true);
	}
	public void effect_yum(){
		obj_yum.SetActive (true);
	}
	public void effect_complete(){
		obj_complete.SetActive (true);
	}
	public void effect_refresh(){
		obj_refresh.SetActive (true);
	}
	public void effect_systemtext(int a){
		// Shows the text for key system_ plus a, e.g. system_21, and turns the text object on;
		// nothing here turns it off.
		text_system.text = lang.getString ("system_" + a);
		text_system.gameObject.SetActive (true);
	}
	public void ui_enter(int a){
		ui_arr [a].SetActive (true);
	}
	public void ui_clear(){
		show_only (ui_arr, -1);
	}
	public void sound_play(int a){
		if (singletone.Instance.effect_sound_onoff.Equals (0)) {
			audio_effect.PlayOneShot (sound_arr [a]);
		}
	}
	/// <summary>
	/// a is the vaccine group that the zombie changes into.
	/// </summary>
	public void start_zombie_change(int a){
		// Marks the change as under way and shows only group a's change object.
		zombie_change_ing = 1;
		show_only (zombie_change_arr, a);
	}
	public void vaccine_effect_color(int a){
		vaccine_effect.color = vaccine_color_arr [a];
	}
	public void start_fever(){
		fever_ing = 1;
		obj_fever.SetActive (true);
	}
	public void watch_AD_vaccine(){
		Advertisement.Show ();
		vaccine_playAD = 0;
	}

	public void Save_playerdata(){
		player_data (true);
		SecurityPlayerPrefs.Save ();
	}
	public void Save_questdata(){
		quest_data (true);
		SecurityPlayerPrefs.Save ();
	}
	public void Save_machinedata(){
		machine_data (true);
		SecurityPlayerPrefs.Save ();
	}
	/// <summary>
	/// Saving writes value under key and returns it; loading returns the saved value, or value when
	/// none is saved.
	/// </summary>
	int keep(bool save, string key, int value){
		// Values are stored as decimal strings; on load, a stored value that is not an int makes
		// int.Parse throw.
		if (save) {
			SecurityPlayerPrefs.SetString (key, value.ToString ());
			return value;
		}
		return int.Parse (SecurityPlayerPrefs.GetString (key, value.ToString ()));
	}
	void player_data(bool save){
		// Each field is passed as its own default and takes the result, so saving leaves it
		// unchanged and loading replaces it only when the key exists.
		gold = keep (save, "gold", gold);
		dia = keep (save, "dia", dia);
		drug = keep (save, "drug", drug);
		generator = keep (save, "generator", generator);
		player_HP = keep (save, "player_HP", player_HP);
		zombie_food = keep (save, "zombie_food", zombie_food);
		zombie_water = keep (save, "zombie_water", zombie_water);
		zombie_change_ing = keep (save, "zombie_change_ing", zombie_change_ing);
		zombie_change_group = keep (save, "zombie_change_group", zombie_change_group);
		vaccine_playAD = keep (save, "vaccine_playAD", vaccine_playAD);
		use_cart = keep (save, "use_cart", use_cart);
		playerGPS = keep (save, "playerGPS", playerGPS);
		time_stats = keep (save, "time_stats", time_stats);
		for (int a = 0; a < zombie_stats.Length; a ++) {
			// Array entries are keyed by name plus index, e.g. zombie_stats0, cart_get1 or
			// inven_item_num3.
			zombie_stats [a] = keep (save, "zombie_stats" + a, zombie_stats [a]);
		}
		for (int a = 0; a < h.script._all_stats.cart_arr.Length; a ++) {
			h.script._all_stats.cart_arr [a].get = keep (save, "cart_get" + a, h.script._all_stats.cart_arr [a].get);
		}
		for (int a = 0; a < h.script._inven_stats.inven_arr.Length; a ++) {
			inven_stats.inven slot = h.script._inven_stats.inven_arr [a];
			slot.stats = keep (save, "inven_stats" + a, slot.stats);
			slot.item = keep (save, "inven_item" + a, slot.item);
			slot.item_num = keep (save, "inven_item_num" + a, slot.item_num);
		}
		for (int a = 0; a < h.script._inven_stats.pocket_arr.Length; a ++) {
			inven_stats.pocket slot = h.script._inven_stats.pocket_arr [a];
			slot.stats = keep (save, "pocket_stats" + a, slot.stats);
			slot.item = keep (save, "pocket_item" + a, slot.item);
		}
		player_stats stats = h.script._player_stats;
		stats.player_level = keep (save, "player_level", stats.player_level);
		stats.skill_point = keep (save, "skill_point", stats.skill_point);
		for (int a = 0; a < stats.player_arr.Length; a ++) {
			stats.player_arr [a].player_skilllevel = keep (save, "player_skilllevel" + a, stats.player_arr [a].player_skilllevel);
		}
		// The tutorial step lives on singletone but is kept with the player data.
		singletone.Instance.On_tutorial = keep (save, "On_tutorial", singletone.Instance.On_tutorial);
	}
	void quest_data(bool save){
		// Only each quest's stats and progress are kept; goals come from the scene.
		for (int a = 0; a < h.script._quest.quest_arr.Length; a ++) {
			quest_stats.quest quest = h.script._quest.quest_arr [a];
			quest.stats = keep (save, "quest_stats" + a, quest.stats);
			quest.achievement_ing = keep (save, "quest_achievement_ing" + a, quest.achievement_ing);
		}
	}
	void machine_data(bool save){
		for (int a = 0; a < machine_level.Length; a ++) {
			// Keys end in the machine's index, e.g. machine_level0 and machine_item0_now0.
			machine_level [a] = keep (save, "machine_level" + a, machine_level [a]);
			h.script._all_stats.machine_arr [a].item0_now = keep (save, "machine_item0_now" + a, h.script._all_stats.machine_arr [a].item0_now);
			h.script._all_stats.machine_arr [a].item1_now = keep (save, "machine_item1_now" + a, h.script._all_stats.machine_arr [a].item1_now);
		}
	}
}
