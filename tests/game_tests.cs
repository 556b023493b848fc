/*
 * Runs the game end to end under xUnit. Each test builds a new scene on a save file of its own,
 * sends Start to the world, drives the handlers that buttons and triggers would call, and checks
 * fields, texts and saved keys. h.script, singletone.Instance, SecurityPlayerPrefs and the
 * engine's object list are static, and the list only grows. So start resets the save path and
 * tutorial step and takes the newest store, and the tests run one at a time. Dispose deletes the
 * folder of saves.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics (h.script, singletone.Instance): one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does (the scene object, then Start) on a save of its own,
/// and calls the handlers as the buttons and triggers would.
/// </summary>
public class game_tests : IDisposable {

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own temporary folder.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory ().FullName;
	/// <summary>
	/// These go through h.script, so after a second start they see that start's objects.
	/// </summary>
	world w => h.script._world;
	inven_stats.inven[] inven => h.script._inven_stats.inven_arr;
	inven_stats.pocket[] pocket => h.script._inven_stats.pocket_arr;
	quest_stats.quest[] quests => h.script._quest.quest_arr;

	/// <summary>
	/// Starts a game whose save holds the given key=value lines.
	/// </summary>
	store_stats start(params string[] saved){
		// A new path makes SecurityPlayerPrefs reread, since it reloads whenever path differs from
		// the cached one; the given lines become the whole save.
		SecurityPlayerPrefs.path = Path.Combine (folder, Guid.NewGuid () + ".txt");
		File.WriteAllLines (SecurityPlayerPrefs.path, saved);
		// singletone keeps this across starts, and player_data loads it with the current value as
		// default, so without the reset a save lacking On_tutorial would inherit the previous
		// test's step.
		singletone.Instance.On_tutorial = 0;
		new GameObject ("scene").AddComponent<scene> ();
		// Only the world gets Start, unlike the example host, which sends it to every object.
		w.gameObject.SendMessage ("Start");
		// Stores from earlier starts stay in the object list, so the last one found is this
		// start's.
		return UnityEngine.Object.FindObjectsOfType<store_stats> ().Last ();
	}
	static long now(){
		// Whole seconds from a fixed base; the tests compare it with Last_playtime_GM and write
		// past times with it, so they rely on the save using the same base.
		return (long)(DateTime.Now - new DateTime (2017, 1, 1)).TotalSeconds;
	}
	public void Dispose(){
		Directory.Delete (folder, true);
	}

	[Fact]
	public void leaving_saves_the_game_and_the_time_and_the_next_start_takes_them_back(){
		start ();
		w.gold = 1234;
		pocket [2].stats = 1;
		pocket [2].item = 12;
		quests [5].achievement_ing = 7;
		w.machine_level [1] = 3;
		singletone.Instance.On_tutorial = 4;
		// Quit saves all groups; the saved time must fall within the last two seconds.
		w.gameObject.SendMessage ("OnApplicationQuit");
		Assert.InRange (long.Parse (SecurityPlayerPrefs.GetString ("Last_playtime_GM", "0")), now () - 2, now ());

		// Restarts on the saved lines: each kept value must be redrawn, and the gap since the quit
		// just made is 0 to 2 seconds.
		start (File.ReadAllLines (SecurityPlayerPrefs.path));
		Assert.Equal ("1,234", w.text_gold.text);
		Assert.Equal ((1, 12), (pocket [2].stats, pocket [2].item));
		Assert.Equal ("7/20", quests [5].text_ing.text);
		// Level 3 reads upgrade row 3, whose maxima are 20 and 20.
		Assert.Equal ("Lv.3 0/20 0/20", w.text_machine [1].text);
		Assert.Equal (4, singletone.Instance.On_tutorial);
		Assert.InRange (w.Interval, 0, 2);
	}

	[Theory]
	[InlineData (null, 0L)]
	[InlineData (1000L, 1000L)]
	[InlineData (500000L, 100000L)]
	[InlineData (-5000L, 0L)]
	public void the_offline_gap_is_none_on_a_first_session_capped_and_never_negative(long? ago, long expected){
		// No saved time gives no gap, 1000 seconds is kept, 500000 is capped at 100000, and a time
		// ahead of now gives 0; the range allows 2 seconds for the run.
		start (ago == null ? new string [0] : new [] { "Last_playtime_GM=" + (now () - ago) });
		Assert.InRange (w.Interval, expected, expected + 2);
	}

	[Fact]
	public void a_spot_marks_where_the_player_stands_and_ignores_other_colliders(){
		start ();
		// Last picks this start's spot 46; spots from earlier starts remain in the object list.
		GameObject spot = UnityEngine.Object.FindObjectsOfType<spot_icon_script> ().Last (s => s.spot_num.Equals (46)).gameObject;
		Collider2D player = h.script._player.gameObject.GetComponent<Collider2D> ();
		spot.SendMessage ("OnTriggerEnter2D", player);
		Assert.Equal ((46, 1), (h.script._player.spot_stats, w.playerGPS_target));
		spot.SendMessage ("OnTriggerExit2D", player);
		Assert.Equal ((0, 1), (h.script._player.spot_stats, w.playerGPS_target));
		// The rock's collider sits on an untagged object, and entering with it must leave
		// spot_stats at 0.
		spot.SendMessage ("OnTriggerEnter2D", new GameObject ("rock").AddComponent<Collider2D> ());
		Assert.Equal (0, h.script._player.spot_stats);
	}

	[Fact]
	public void the_quest_board_draws_progress_completion_rewards_and_the_alarm(){
		start ("quest_achievement_ing1=3", "quest_stats2=1", "quest_achievement_ing2=10", "quest_stats3=2");
		// 3 of 10 gives a 0.3 gauge. Stats 1 shows the complete icon, and stats 2 the second
		// button sprite and the good icon. The alarm is on while quest 2 waits at stats 1 and off
		// once it is 2.
		Assert.Equal ((0.3f, "3/10"), (quests [1].gage.fillAmount, quests [1].text_ing.text));
		Assert.True (quests [2].icon_complete.activeSelf);
		Assert.Same (h.script._quest.button_arr [1], quests [3].button.GetComponent<Image> ().sprite);
		Assert.True (quests [3].icon_good.activeSelf);
		Assert.True (h.script._quest.quest_alarm.activeSelf);
		quests [2].stats = 2;
		h.script._quest.check_all_quest ();
		Assert.False (h.script._quest.quest_alarm.activeSelf);
	}

	[Fact]
	public void quest_progress_counts_while_in_progress_keeps_an_overshoot_and_saves(){
		start ();
		h.script._quest.quest_plus (1, 9);
		Assert.Equal ("9/10", quests [1].text_ing.text);
		// 9 then 3 makes 12 of 10: the overshoot is kept, stats turns 1, later progress is
		// ignored, and the count is already in the save.
		h.script._quest.quest_plus (1, 3);
		Assert.Equal ((1, 12), (quests [1].stats, quests [1].achievement_ing));
		Assert.True (quests [1].icon_complete.activeSelf);
		Assert.True (h.script._quest.quest_alarm.activeSelf);
		h.script._quest.quest_plus (1, 1);
		Assert.Equal (12, quests [1].achievement_ing);
		Assert.Equal ("12", SecurityPlayerPrefs.GetString ("quest_achievement_ing1", null));
	}

	[Fact]
	public void a_claimed_quest_pays_diamonds_or_an_item_once_and_unlocks_its_achievement(){
		start ("dia=0", "quest_stats9=1", "quest_achievement_ing9=200", "quest_stats21=1", "quest_achievement_ing21=1");
		// The second claim pays nothing, leaving 20 diamonds in all; quest 21's reward is item 25
		// in the first pocket.
		h.script._quest.btn_quest_reward (9);
		h.script._quest.btn_quest_reward (9);
		Assert.Equal ((20, 2), (w.dia, quests [9].stats));
		Assert.Contains ("ACHIEVEMENT_ID_1", h.script._GPGS.unlocked);
		h.script._quest.btn_quest_reward (21);
		Assert.Equal ((1, 25), (pocket [0].stats, pocket [0].item));
		Assert.Equal (2, quests [21].stats);
	}

	[Fact]
	public void an_item_reward_waits_while_the_pocket_is_full(){
		start ("quest_stats21=1", "quest_achievement_ing21=1");
		foreach (inven_stats.pocket slot in pocket) {
			slot.stats = 1;
		}
		// With every pocket held, the item reward is refused and the quest stays claimable.
		h.script._quest.btn_quest_reward (21);
		Assert.Equal ("The pocket is full.", w.text_system.text);
		Assert.Equal (1, quests [21].stats);
	}

	[Fact]
	public void the_store_sells_the_picked_item_into_the_first_empty_pocket_slot(){
		store_stats store = start ("gold=1000", "pocket_stats0=1");
		// Entry 1 is item 1 at 300; pocket 0 is held, so the item lands in pocket 1.
		store.click_target_store (1);
		Assert.Equal ("300", store.text_price_store.text);
		store.buy_store_item ();
		Assert.Equal ("700", w.text_gold.text);
		Assert.Equal ((1, 1), (pocket [1].stats, pocket [1].item));
		Assert.True (w.pocket_icon [1].gameObject.activeSelf);
	}

	[Fact]
	public void store2_sells_for_gold(){
		store_stats store = start ("gold=1000");
		store.click_target_store2 (4);
		Assert.Equal ("500", store.text_price_store2.text);
		store.buy_store2_item ();
		Assert.Equal ((500, 11), (w.gold, pocket [0].item));
	}

	[Fact]
	public void the_stall_sells_for_gold(){
		store_stats store = start ("gold=6000");
		store.click_target_stall (0);
		Assert.Equal ("5,000", store.text_price_stall.text);
		store.buy_stall_item ();
		Assert.Equal ((1000, 4), (w.gold, pocket [0].item));
	}

	[Fact]
	public void the_magic_store_sells_for_diamonds(){
		store_stats store = start ("dia=10", "gold=0");
		store.click_target_magicstore (2);
		Assert.Equal ("10", store.text_price_magicstore.text);
		store.buy_magicstore_item ();
		Assert.Equal ((0, 15), (w.dia, pocket [0].item));
	}

	[Fact]
	public void a_purchase_short_of_money_or_on_a_full_pocket_takes_nothing(){
		store_stats store = start ("gold=50", "dia=2");
		// No pick is made, so each purchase uses the store's current selection and fails first on
		// money. With 100000 gold it then fails on the full pocket, and nothing is spent or
		// stored.
		store.buy_stall_item ();
		Assert.Equal ("Not enough gold.", w.text_system.text);
		store.buy_magicstore_item ();
		Assert.Equal ("Not enough diamonds.", w.text_system.text);
		w.gold = 100000;
		foreach (inven_stats.pocket slot in pocket) {
			slot.stats = 1;
		}
		store.buy_store2_item ();
		Assert.Equal ("The pocket is full.", w.text_system.text);
		Assert.Equal ((100000, 2, 0), (w.gold, w.dia, pocket [0].item));
	}

	[Fact]
	public void a_cookie_opens_its_panel_when_the_gold_and_the_hour_allow(){
		store_stats store = start ("gold=5000");
		// Cookie 2 costs 20000, above 5000; cookie 1 costs 5000, but hour 3 refuses it, and hour 2
		// opens ui panel 0.
		store.click_target_cookie (2);
		store.buy_cookie ();
		Assert.Equal ("Not enough gold.", w.text_system.text);
		store.click_target_cookie (1);
		w.time_stats = 3;
		store.buy_cookie ();
		Assert.Equal ("Not at this hour.", w.text_system.text);
		w.time_stats = 2;
		store.buy_cookie ();
		Assert.True (w.ui_arr [0].activeSelf);
	}

	[Fact]
	public void a_status_rises_for_3_points_up_to_its_max(){
		store_stats store = start ("skill_point=4", "player_skilllevel1=9");
		// 4 points at level 9: one raise costs 3 and leaves 1 point at the max of 10, after which
		// a raise is refused even with 3 points.
		store.click_target_status (1);
		Assert.Equal ("3 point", store.text_price_status.text);
		store.upgrade_status ();
		Assert.Equal ((10, 1), (h.script._player_stats.player_arr [1].player_skilllevel, h.script._player_stats.skill_point));
		store.click_target_status (1);
		Assert.Equal ("max", store.text_price_status.text);
		h.script._player_stats.skill_point = 3;
		store.upgrade_status ();
		Assert.Equal ((10, 3), (h.script._player_stats.player_arr [1].player_skilllevel, h.script._player_stats.skill_point));
		Assert.Equal ("It takes 3 points, below the status's maximum.", w.text_system.text);
	}

	[Fact]
	public void the_pub_drink_gives_10_HP_for_its_price(){
		store_stats store = start ("gold=300", "player_HP=50");
		// The pub's drink, item 28, costs 300 and gives 10 HP: 50 becomes 60 and the gold is gone.
		store.buy_pub_item ();
		Assert.Equal ((0, "60"), (w.gold, w.text_HP.text));
		store.buy_pub_item ();
		Assert.Equal ("Not enough gold.", w.text_system.text);
	}

	[Fact]
	public void selling_all_junk_pays_counts_quests_and_completes_tutorial_step_6(){
		store_stats store = start ("gold=0", "inven_stats0=1", "inven_item0=9", "inven_item_num0=4", "inven_stats1=1", "inven_item1=3", "inven_item_num1=2");
		singletone.Instance.On_tutorial = 6;
		// 4 of junk 9 at 20 plus 2 of junk 3 at 10 pay 100; the sale empties the bag and moves
		// tutorial step 6 to 7, showing panel 7.
		store.sellall_junkshop ();
		Assert.Equal (100, w.gold);
		Assert.Equal ((4, 1), (quests [11].achievement_ing, quests [27].achievement_ing));
		Assert.Equal ((0, "0"), (inven [0].stats, w.text_weight.text));
		Assert.Equal (7, singletone.Instance.On_tutorial);
		Assert.True (h.script._tuto.tutorial_arr [7].panel.activeSelf);
	}

	[Theory]
	[InlineData (1, 40)]
	[InlineData (3, 40)]
	[InlineData (4, 80)]
	public void the_junk_shop_pays_the_picked_slot_times_half_the_level_from_level_2(int level, int paid){
		store_stats store = start ("gold=0", "inven_stats5=1", "inven_item5=9", "inven_item_num5=2", "player_level=" + level);
		store.click_target_inven (5);
		// 2 of junk 9 are worth 40. The halves are integers, so level 3 counts 3 / 2 = 1 and pays
		// 40, and level 4 counts 2 and pays 80, while level 1 still pays 40.
		store.sell_junkshop ();
		Assert.Equal ((paid, 0), (w.gold, inven [5].stats));
	}

	[Fact]
	public void a_cart_is_bought_with_diamonds_then_switched_to_and_saved(){
		store_stats store = start ("dia=10");
		store.click_target_sot (1);
		Assert.Equal (("10", "Buy"), (store.text_price_sot.text, store.text_button_sot.text));
		// Cart 1 costs 10 diamonds; buying it owns it, uses it and saves cart_get1. Picking owned
		// cart 0 then offers Change, which switches and saves use_cart.
		store.buy_sot_item ();
		Assert.Equal ((0, 1, 1), (w.dia, h.script._all_stats.cart_arr [1].get, w.use_cart));
		Assert.Equal ("-", store.text_button_sot.text);
		Assert.Contains ("ACHIEVEMENT_ID_CART_PURCHASER", h.script._GPGS.unlocked);
		Assert.Equal ("1", SecurityPlayerPrefs.GetString ("cart_get1", null));
		store.click_target_sot (0);
		Assert.Equal ("Change", store.text_button_sot.text);
		store.buy_sot_item ();
		Assert.Equal ("0", SecurityPlayerPrefs.GetString ("use_cart", null));
		Assert.True (w.cart_arr [0].activeSelf);
	}

	[Fact]
	public void a_teleport_costs_a_diamond_and_the_home_teleport_is_free(){
		store_stats store = start ("dia=1");
		store.click_target_map (3);
		// Map 3 costs the one diamond, moves the player to area 3 and spot 52, and counts quest
		// 10; map 4 then fails for lack of diamonds.
		store.buy_map_teleport ();
		Assert.Equal ((0, 3, 52), (w.dia, w.playerGPS, h.script._player.spot_now));
		Assert.Equal (1, quests [10].achievement_ing);
		Assert.True (w.minimee_arr [3].activeSelf);
		store.click_target_map (4);
		store.buy_map_teleport ();
		Assert.Equal ("Not enough diamonds.", w.text_system.text);
		singletone.Instance.On_tutorial = 7;
		h.script._tuto.tutorial_arr [7].panel.SetActive (true);
		// The home teleport is free, goes to area 22 and spot 77, completes tutorial step 7 and
		// hides its panel; a second one finds the player already home.
		store.home_teleport ();
		Assert.Equal ((22, 77, 8), (w.playerGPS, h.script._player.spot_now, singletone.Instance.On_tutorial));
		Assert.False (h.script._tuto.tutorial_arr [7].panel.activeSelf);
		store.home_teleport ();
		Assert.Equal ("You are already there.", w.text_system.text);
	}

	[Fact]
	public void a_vaccine_starts_the_change_and_every_fifth_shows_an_ad(){
		store_stats store = start ("gold=10000", "drug=1000", "generator=800", "vaccine_playAD=3");
		int ads = Advertisement.shown;
		store.click_target_vaccine (1);
		// Vaccine 1 takes 5000 gold and 500 drug and leaves the generator at 400; the counter goes
		// from 3 to 4.
		store.make_vaccine ();
		Assert.Equal ((5000, 500, 400), (w.gold, w.drug, w.generator));
		Assert.Equal ((1, 1, 4), (w.zombie_change_ing, w.zombie_change_group, w.vaccine_playAD));
		Assert.True (w.zombie_change_arr [1].activeSelf);
		Assert.Contains ("ACHIEVEMENT_ID_BIG_SYRINGE", h.script._GPGS.unlocked);
		store.make_vaccine ();
		Assert.Equal ("A change is already under way.", w.text_system.text);
		Assert.Equal (ads, Advertisement.shown);
		w.zombie_change_ing = 0;
		// With the change cleared, the counter at 4 makes this vaccine ask for one ad and reset
		// the counter to 0; the refused attempt before it showed none.
		store.make_vaccine ();
		Assert.Equal ((ads + 1, 0, 0), (Advertisement.shown, w.vaccine_playAD, w.gold));
	}

	[Fact]
	public void a_machine_takes_junk_up_to_its_maxima_and_levels_up_when_both_are_full(){
		store_stats store = start ("inven_stats0=1", "inven_item0=1", "inven_item_num0=7", "inven_stats1=1", "inven_item1=2", "inven_item_num1=3");
		// Level 0 takes junk 1 and 2 up to 5 each: 7 of junk 1 leaves 2, and all 3 of junk 2 go
		// in.
		store.btn_machine_upgrade (0);
		Assert.Equal ((2, 0), (inven [0].item_num, inven [1].stats));
		Assert.Equal ("Lv.0 5/5 3/5", w.text_machine [0].text);
		inven [1].stats = 1;
		inven [1].item_num = 4;
		// 4 more of junk 2 fill the last 2 places and leave 2; with both full, the level becomes 1
		// and both counts reset to 0.
		store.btn_machine_upgrade (0);
		Assert.Equal ((1, 0, 0), (w.machine_level [0], h.script._all_stats.machine_arr [0].item0_now, h.script._all_stats.machine_arr [0].item1_now));
		Assert.Equal (2, inven [1].item_num);
		Assert.Contains ("ACHIEVEMENT_ID_RECYCLER_MANIAC", h.script._GPGS.unlocked);
		Assert.Equal ("1", SecurityPlayerPrefs.GetString ("machine_level0", null));
	}

	[Fact]
	public void the_picked_slot_is_dropped_after_the_question(){
		store_stats store = start ("inven_stats3=1", "inven_item3=5", "inven_item_num3=2");
		store.click_target_inven (3);
		// Asking shows the question frame and No hides it; the drop itself empties slot 3.
		store.ask_drop ();
		Assert.True (store.frame_drop.activeSelf);
		store.ask_drop_no ();
		Assert.False (store.frame_drop.activeSelf);
		store.btn_drop_inven ();
		Assert.Equal ((0, "0"), (inven [3].stats, w.text_weight.text));
	}

	[Fact]
	public void only_an_HP_drink_is_drunk_from_the_pocket(){
		store_stats store = start ("player_HP=100", "pocket_stats0=1", "pocket_item0=11", "pocket_stats1=1", "pocket_item1=0");
		// Item 11 restores 20 HP, from 100 to 120, and empties the pocket; water, item 0, is
		// refused and stays.
		store.click_target_inven (30);
		store.btn_use_pocket ();
		Assert.Equal ((120, 0), (w.player_HP, pocket [0].stats));
		store.click_target_inven (31);
		store.btn_use_pocket ();
		Assert.Equal ("That can't be used here.", w.text_system.text);
		Assert.Equal (1, pocket [1].stats);
	}

	[Fact]
	public void water_and_food_feed_the_zombie_until_it_is_past_state_5(){
		store_stats store = start ("zombie_water=0", "zombie_food=0", "pocket_stats0=1", "pocket_item0=0", "pocket_stats1=1", "pocket_item1=5", "pocket_stats2=1", "pocket_item2=6");
		// Water (item 0) and food (item 5) each add 10 and count quests 1 and 3; at state 6, item
		// 6 is refused and stays in the pocket.
		store.click_target_inven (30);
		store.btn_feed_pocket ();
		store.click_target_inven (31);
		store.btn_feed_pocket ();
		Assert.Equal ((10, 10), (w.zombie_water, w.zombie_food));
		Assert.Equal ((1, 1), (quests [1].achievement_ing, quests [3].achievement_ing));
		w.zombie_stats [0] = 6;
		store.click_target_inven (32);
		store.btn_feed_pocket ();
		Assert.Equal ("The zombie can't take that now.", w.text_system.text);
		Assert.Equal (1, pocket [2].stats);
	}

	[Fact]
	public void a_dead_zombie_returns_for_15_diamonds_and_3_of_junk_17(){
		store_stats store = start ("zombie_stats0=7", "dia=15", "inven_stats2=1", "inven_item2=17", "inven_item_num2=3");
		// 15 diamonds and the 3 of junk 17 bring the zombie from state 7 back to state 5; the
		// emptied slot shows no count.
		store.btn_revive_pocket ();
		Assert.Equal ((5, 0), (w.zombie_stats [0], w.dia));
		Assert.Equal ((0, ""), (inven [2].stats, w.text_inven [2].text));
		Assert.True (w.zombie_arr [5].activeSelf);
	}

	[Fact]
	public void npc_trades_swap_what_they_name_count_quest_17_or_say_what_is_short(){
		store_stats store = start ("gold=500000", "dia=6", "drug=500", "pocket_stats0=1", "pocket_item0=9",
			"inven_stats0=1", "inven_item0=47", "inven_item_num0=1", "inven_stats1=1", "inven_item1=48", "inven_item_num1=2");
		// Each trade changes the values its assertion names, and quest 17 ends at 7 after these
		// seven trades and exchanges; a repeated trade0 without the gold is refused.
		store.btn_npc_trade0 ();
		Assert.Equal ((0, 1500), (w.gold, w.drug));
		store.btn_npc_trade1 ();
		Assert.Equal ((5, 50000), (w.dia, w.gold));
		store.btn_npc_trade2 ();
		Assert.Equal ((1000, 300000), (w.drug, w.gold));
		store.btn_npc_trade3 ();
		Assert.Equal ((0, 1), (pocket [0].stats, w.fever_ing));
		store.btn_npc_trade4 ();
		Assert.Equal ((6, 0), (w.dia, inven [0].stats));
		store.btn_npc_trade5 ();
		Assert.Equal ((3000, 1), (w.drug, inven [1].item_num));
		store.btn_npc_exchange_1 ();
		Assert.Equal ((1, 4000), (w.dia, w.drug));
		Assert.Equal (7, quests [17].achievement_ing);
		store.btn_npc_trade0 ();
		Assert.Equal ("Not enough gold.", w.text_system.text);
	}
}
