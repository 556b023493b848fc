/*
 * A single lazily created object holds shared settings and the last play time. Check_lasttime_GM
 * stores the current seconds since a fixed reference moment through SecurityPlayerPrefs.
 * Check_time_GM reads that value back and turns the gap into the world's Interval.
 */
using UnityEngine;

public class singletone {

	public int lang_num;
	public int first_time;
	public int ending_complete;
	public int BGM_onoff;
	public int effect_sound_onoff;
	public int BGM_num;
	public int On_tutorial;
	public long Lastplaytime;

	static singletone instance = null;

	singletone () {}
	/// <summary>
	/// The object is created on first access, and every later access returns that same object.
	/// </summary>
	public static singletone Instance{
		get{
			if (instance == null) {
				instance = new singletone ();
			}
			return instance;
		}
	}
	public void Check_lasttime_GM(){
		System.TimeSpan _calc = System.DateTime.Now - new System.DateTime (2017, 01, 01);
		Lastplaytime = (int)(_calc.TotalSeconds);
		SecurityPlayerPrefs.SetString ("Last_playtime_GM", Lastplaytime.ToString ());
		SecurityPlayerPrefs.Save ();
	}
	public void Check_time_GM(){
		System.TimeSpan _calc = System.DateTime.Now - new System.DateTime (2017, 01, 01);
		long _time = (int)(_calc.TotalSeconds);
		// A missing key reads as "0", which yields an Interval of 0.
		Lastplaytime = long.Parse (SecurityPlayerPrefs.GetString ("Last_playtime_GM", "0"));
		if (Lastplaytime.Equals (0)) {
			h.script._world.Interval = 0;
		} else {
			h.script._world.Interval = _time - Lastplaytime;
			// The gap is clamped to 0..100000: stored 1000 and now 1500 gives 500, and a gap of
			// 200000 gives 100000.
			if (h.script._world.Interval > 100000) {
				h.script._world.Interval = 100000;
			}
			if (h.script._world.Interval < 0) {
				h.script._world.Interval = 0;
			}
		}
	}
}
