// Replacement for the localisation helper: the strings of one language, from a file of key=value lines.
using System.Collections.Generic;

public class Lang {

	readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

	public Lang (string text) {
		foreach (string line in text.Split ('\n')) {
			int split = line.IndexOf ('=');
			if (split > 0) {
				strings [line.Substring (0, split)] = line.Substring (split + 1).TrimEnd ('\r');
			}
		}
	}
	public string getString (string name) {
		return strings [name];
	}
}
