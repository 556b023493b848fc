// Replacement for the encrypted-preferences helper: plain key=value lines in one file (path), read on
// first use and written by Save. Nothing is encrypted.
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class SecurityPlayerPrefs {

	public static string path = "prefs.txt";
	static Dictionary<string, string> values;
	static string values_path;

	static Dictionary<string, string> prefs () {
		if (values == null || values_path != path) {
			values = new Dictionary<string, string> ();
			values_path = path;
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					int split = line.IndexOf ('=');
					if (split > 0) {
						values [line.Substring (0, split)] = line.Substring (split + 1);
					}
				}
			}
		}
		return values;
	}
	public static void SetString (string key, string value) {
		prefs () [key] = value;
	}
	public static string GetString (string key, string defaultValue) {
		string value;
		return prefs ().TryGetValue (key, out value) ? value : defaultValue;
	}
	public static void Save () {
		File.WriteAllLines (path, prefs ().Select (pair => pair.Key + "=" + pair.Value));
	}
}
