using UnityEngine;

public class inven_stats : MonoBehaviour {

	/// <summary>
	/// 30 junk slots; a store's selection N is inventory slot N below 30 and pocket slot N - 30 above.
	/// </summary>
	public inven[] inven_arr = new inven [30];
	public pocket[] pocket_arr = new pocket [6];

	[System.Serializable]
	public class inven {
		/// <summary>
		/// 0 empty, 1 held.
		/// </summary>
		public int stats;
		public int item;
		public int item_num;
	}
	[System.Serializable]
	public class pocket {
		public int stats;
		public int item;
	}

	void Awake(){
		for (int a = 0; a < inven_arr.Length; a ++) {
			inven_arr [a] = new inven ();
		}
		for (int a = 0; a < pocket_arr.Length; a ++) {
			pocket_arr [a] = new pocket ();
		}
	}
}
