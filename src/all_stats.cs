using UnityEngine;

/// <summary>
/// The game's tables, with the values that the inspector holds.
/// </summary>
public class all_stats : MonoBehaviour {

	/// <summary>
	/// 0-4 water and 5-10 food (effect: what the zombie gains), 11-12 HP drinks (effect: HP),
	/// 13-16 the magic store's (priced in diamonds), 21-27 quest rewards, 28 the pub's drink.
	/// </summary>
	public item[] item_arr = {
		new item (100, 10), new item (300, 30), new item (800, 60), new item (2000, 120), new item (5000, 250),
		new item (100, 10), new item (300, 30), new item (800, 60), new item (2000, 120), new item (5000, 250), new item (10000, 500),
		new item (500, 20), new item (2000, 60),
		new item (3, 0), new item (5, 0), new item (10, 0), new item (20, 0),
		new item (1000, 0), new item (2000, 0), new item (4000, 0), new item (8000, 0),
		new item (0, 0), new item (0, 0), new item (0, 0), new item (0, 0), new item (0, 0), new item (0, 0), new item (0, 0),
		new item (300, 10)
	};
	public int[] cookie_price_arr = { 1000, 5000, 20000 };
	/// <summary>
	/// Junk, by id.
	/// </summary>
	public source[] source_arr = {
		new source (5), new source (5), new source (5), new source (10), new source (10), new source (10), new source (15),
		new source (15), new source (15), new source (20), new source (20), new source (20), new source (25), new source (25),
		new source (25), new source (30), new source (30), new source (30), new source (40), new source (40), new source (40),
		new source (50), new source (50), new source (50), new source (60), new source (60), new source (60), new source (80),
		new source (80), new source (80), new source (100), new source (100), new source (100), new source (120), new source (120),
		new source (120), new source (150), new source (150), new source (150), new source (200), new source (200), new source (200),
		new source (250), new source (250), new source (250), new source (300), new source (300), new source (500), new source (500)
	};
	/// <summary>
	/// Cart 0 is owned from the start; the others are bought with diamonds.
	/// </summary>
	public cart[] cart_arr = { new cart (1, 0), new cart (0, 10), new cart (0, 30), new cart (0, 50) };
	public vaccine[] vaccine_arr = { new vaccine (1000, 100), new vaccine (5000, 500), new vaccine (20000, 2000), new vaccine (100000, 10000) };
	/// <summary>
	/// By machine level: the two junk ids that the machine takes and how many of each it needs.
	/// </summary>
	public machine_upgrade[] machine_upgrade_arr = {
		new machine_upgrade (1, 2, 5, 5), new machine_upgrade (3, 4, 10, 10), new machine_upgrade (5, 6, 15, 15),
		new machine_upgrade (7, 8, 20, 20), new machine_upgrade (10, 11, 25, 25), new machine_upgrade (12, 13, 30, 30),
		new machine_upgrade (14, 15, 35, 35), new machine_upgrade (16, 18, 40, 40), new machine_upgrade (19, 21, 50, 50)
	};
	public machine[] machine_arr = { new machine (), new machine () };

	[System.Serializable]
	public class item {
		public int buy_price;
		public float effect;
		public item(int buy_price, float effect){
			this.buy_price = buy_price;
			this.effect = effect;
		}
	}
	[System.Serializable]
	public class source {
		public int sell_price;
		public source(int sell_price){
			this.sell_price = sell_price;
		}
	}
	[System.Serializable]
	public class cart {
		public int get;
		public int open_price;
		public cart(int get, int open_price){
			this.get = get;
			this.open_price = open_price;
		}
	}
	[System.Serializable]
	public class vaccine {
		public int gold;
		public int drug;
		public vaccine(int gold, int drug){
			this.gold = gold;
			this.drug = drug;
		}
	}
	[System.Serializable]
	public class machine_upgrade {
		public int item0;
		public int item1;
		public int item0_max;
		public int item1_max;
		public machine_upgrade(int item0, int item1, int item0_max, int item1_max){
			this.item0 = item0;
			this.item1 = item1;
			this.item0_max = item0_max;
			this.item1_max = item1_max;
		}
	}
	[System.Serializable]
	public class machine {
		public int item0_now;
		public int item1_now;
	}
}
