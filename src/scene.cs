/*
 * Builds every game object in one Awake. Each component goes on a new GameObject, and AddComponent
 * runs that component's Awake at once, so inven_stats and all_stats already hold their arrays when
 * later lines size UI arrays from them. Every inspector field gets a hidden placeholder (a Text or
 * Image on a hidden object) or plain data, and the hub's fields are set as each part is made.
 * Start is not sent here; the host or a test sends it afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's part, since scenes are not written: Awake makes the game's objects, fills each field
/// that the inspector would fill with a blank placeholder or the plainest data, and wires h.
/// The placeholders start hidden, as the game's panels and effects do.
/// </summary>
public class scene : MonoBehaviour {

	void Awake(){
		h hub = add<h> ("h");
		hub._all_stats = add<all_stats> ("all_stats");
		hub._inven_stats = add<inven_stats> ("inven_stats");
		hub._GPGS = add<GPGS> ("GPGS");
		hub._player = add<player> ("player");
		// The player's Collider2D and Player tag are what the spot triggers receive; a test
		// expects a collider on an untagged object to leave spot_stats at 0.
		hub._player.gameObject.tag = "Player";
		hub._player.gameObject.AddComponent<Collider2D> ();

		player_stats stats = hub._player_stats = add<player_stats> ("player_stats");
		stats.audio_effect = stats.gameObject.AddComponent<AudioSource> ();
		stats.effectsound_arr = many (3, clip);

		world w = hub._world = add<world> ("world");
		w.text_gold = text ();
		w.text_dia = text ();
		w.text_drug = text ();
		w.text_HP = text ();
		w.text_zombie_food = text ();
		w.text_zombie_water = text ();
		w.text_generator = text ();
		w.text_weight = text ();
		w.text_invenprice = text ();
		w.text_system = text ();
		// Sized from the tables they show, so world's loops over inven_arr, machine_level and
		// pocket_arr index them in step.
		w.text_inven = many (hub._inven_stats.inven_arr.Length, text);
		w.text_machine = many (w.machine_level.Length, text);
		w.pocket_icon = many (hub._inven_stats.pocket_arr.Length, image);
		w.item_sprite = many (hub._all_stats.item_arr.Length, sprite);
		w.cart_arr = many (hub._all_stats.cart_arr.Length, obj);
		w.minimee_arr = many (23, obj);
		w.zombie_arr = many (8, obj);
		w.inven_button_arr = many (3, obj);
		w.ui_arr = many (4, obj);
		w.effect_arr = many (9, obj);
		w.obj_success = obj ();
		w.obj_yum = obj ();
		w.obj_complete = obj ();
		w.obj_refresh = obj ();
		w.obj_fever = obj ();
		w.zombie_change_arr = many (hub._all_stats.vaccine_arr.Length, obj);
		w.vaccine_effect = image ();
		w.audio_effect = w.gameObject.AddComponent<AudioSource> ();
		w.sound_arr = many (15, clip);

		quest_stats quest = hub._quest = add<quest_stats> ("quest_stats");
		quest.button_arr = many (2, sprite);
		quest.quest_alarm = obj ();
		// One goal per quest, in index order; e.g. quest 5's goal is 20, so progress 7 shows 7/20
		// in the tests.
		int[] goals = { 1, 10, 10, 10, 10, 20, 30, 50, 100, 200, 10, 10, 10, 10, 10, 10, 20, 10, 10, 10, 10, 1, 1, 5, 3, 50, 10, 20, 10, 30 };
		quest.quest_arr = new quest_stats.quest [goals.Length];
		for (int a = 0; a < goals.Length; a ++) {
			// button is an Image's object, so GetComponent<Image> on it finds the Image whose
			// sprite the quest board sets.
			quest.quest_arr [a] = new quest_stats.quest {
				achievement = goals [a], gage = image (), text_ing = text (), button = image ().gameObject,
				icon_complete = obj (), icon_reward = obj (), icon_good = obj (), text_quest = text ()
			};
		}

		hub._tuto = add<tuto> ("tuto");
		hub._tuto.tutorial_arr = new tuto.tutorial [8];
		for (int a = 0; a < hub._tuto.tutorial_arr.Length; a ++) {
			hub._tuto.tutorial_arr [a] = new tuto.tutorial { panel = obj () };
		}

		store_stats store = add<store_stats> ("store_stats");
		// 30 inventory slots then the pockets, matching store selections where N of 30 or more is
		// pocket slot N - 30.
		store.target_inven = many (30 + hub._inven_stats.pocket_arr.Length, obj);
		store.target_status = many (stats.player_arr.Length, obj);
		store.target_sot = many (hub._all_stats.cart_arr.Length, obj);
		store.target_map = many (11, obj);
		store.target_cookie = many (hub._all_stats.cookie_price_arr.Length, obj);
		store.target_vaccine = many (hub._all_stats.vaccine_arr.Length, obj);
		store.text_price_status = text ();
		store.text_price_sot = text ();
		store.text_button_sot = text ();
		store.text_price_store = text ();
		store.text_price_store2 = text ();
		store.text_price_stall = text ();
		store.text_price_magicstore = text ();
		store.frame_drop = obj ();
		// Each entry pairs a placeholder with an item_arr index: store2 entry 4 is item 11 at 500
		// gold, and stall entry 0 is item 4 at 5,000.
		store.list_store_arr = list (0, 1, 5, 6);
		store.list_store2_arr = list (2, 3, 7, 8, 11, 12);
		store.list_stall_arr = list (4, 9, 10);
		store.list_magicstore_arr = list (13, 14, 15, 16);

		// Spots by the spot number that a teleport moves to, with their map area.
		int[,] spots = { { 47, 0 }, { 46, 1 }, { 48, 2 }, { 77, 22 } };
		// Each row is one spot: entering spot 46 sets playerGPS_target to its area 1, as a test
		// checks.
		for (int a = 0; a < spots.GetLength (0); a ++) {
			spot_icon_script spot = add<spot_icon_script> ("spot");
			spot.spot_num = spots [a, 0];
			spot.GPS_target = spots [a, 1];
		}
	}

	/// <summary>
	/// The new GameObject holds only T, and T's Awake has run before this returns.
	/// </summary>
	T add<T>(string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}
	T[] many<T>(int n, System.Func<T> make){
		T[] arr = new T [n];
		for (int a = 0; a < n; a ++) {
			arr [a] = make ();
		}
		return arr;
	}
	store_stats.list_store[] list(params int[] items){
		store_stats.list_store[] arr = new store_stats.list_store [items.Length];
		for (int a = 0; a < items.Length; a ++) {
			arr [a] = new store_stats.list_store { target = obj (), item_num = items [a] };
		}
		return arr;
	}
	/// <summary>
	/// Hidden at first, so activeSelf is true only where game code turned the object on.
	/// </summary>
	GameObject obj(){
		GameObject placeholder = new GameObject ("placeholder");
		placeholder.SetActive (false);
		return placeholder;
	}
	Text text(){
		return obj ().AddComponent<Text> ();
	}
	Image image(){
		return obj ().AddComponent<Image> ();
	}
	Sprite sprite(){
		return new Sprite ();
	}
	AudioClip clip(){
		return new AudioClip ();
	}
}
