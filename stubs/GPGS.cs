// Stand-in for the Google Play Games achievement service: no sign-in and no server; it only records
// the achievement ids that it was asked to unlock.
using System.Collections.Generic;
using UnityEngine;

public class GPGS : MonoBehaviour {

	public List<string> unlocked = new List<string> ();

	public void Achievement (string id) {
		unlocked.Add (id);
	}
}
