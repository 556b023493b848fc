// The host's part, as the engine would play it: creates the start object (each Awake runs as its
// component is added), calls Start, runs each line of standard input and calls OnApplicationQuit at
// the end. prefs.txt in the current folder is the save.
//   CLASS MEMBER [N]   calls a component's method (with N) as a button would, or prints its field
//   enter N / exit N   the player's collider enters or leaves spot N
//   # ...              a comment; blank lines are skipped too
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

new GameObject ("scene").AddComponent<scene> ();
GameObject[] objects = UnityEngine.Object.FindObjectsOfType<GameObject> ();
foreach (GameObject o in objects) {
	o.SendMessage ("Start");
}
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || words [0].StartsWith ("#")) {
		continue;
	}
	if (words [0] == "enter" || words [0] == "exit") {
		spot_icon_script spot = UnityEngine.Object.FindObjectsOfType<spot_icon_script> ().FirstOrDefault (s => s.spot_num.ToString () == words [1]);
		Collider2D player = UnityEngine.Object.FindObjectsOfType<Collider2D> ().First ();
		spot?.gameObject.SendMessage (words [0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", player);
		continue;
	}
	MonoBehaviour component = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (c => c.GetType ().Name == words [0]);
	FieldInfo field = component?.GetType ().GetField (words [1]);
	MethodInfo method = component?.GetType ().GetMethod (words [1]);
	if (field != null && field.GetValue (component) is IList list) {
		for (int a = 0; a < list.Count; a ++) {
			Console.WriteLine ($"{words [0]}.{words [1]}[{a}] = {show (list [a])}");
		}
	} else if (field != null) {
		Console.WriteLine ($"{words [0]}.{words [1]} = {show (field.GetValue (component))}");
	} else if (method != null) {
		method.Invoke (component, words.Length > 2 ? new object [] { int.Parse (words [2]) } : null);
	} else {
		Console.WriteLine ("unknown: " + line);
	}
}
foreach (GameObject o in objects) {
	o.SendMessage ("OnApplicationQuit");
}

// A Text as its text, an Image as its fill, a GameObject as on/off, a table row as its fields.
static string show (object value) {
	if (value is Text text) {
		return text.text;
	}
	if (value is Image image) {
		return image.fillAmount.ToString (CultureInfo.InvariantCulture);
	}
	if (value is GameObject o) {
		return o.activeSelf ? "on" : "off";
	}
	if (value != null && value.GetType ().IsNested) {
		return string.Join (" ", value.GetType ().GetFields ().Select (f => f.Name + "=" + show (f.GetValue (value))));
	}
	return Convert.ToString (value, CultureInfo.InvariantCulture);
}
