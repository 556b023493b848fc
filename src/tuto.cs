using UnityEngine;

public class tuto : MonoBehaviour {

	public tutorial[] tutorial_arr;

	[System.Serializable]
	public class tutorial {
		public int tuto_completed;
		public GameObject panel;
	}

	/// <summary>
	/// When the current step (singletone's On_tutorial) is completed, the next step begins and only
	/// its panel shows; past the last step none shows.
	/// </summary>
	public void check_tutorial(){
		int step = singletone.Instance.On_tutorial;
		if (step < tutorial_arr.Length && tutorial_arr [step].tuto_completed.Equals (1)) {
			singletone.Instance.On_tutorial = step + 1;
			for (int a = 0; a < tutorial_arr.Length; a ++) {
				tutorial_arr [a].panel.SetActive (a.Equals (step + 1));
			}
		}
	}
}
