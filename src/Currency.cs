public class Currency {

	/// <summary>
	/// The number with thousands separators, e.g. 1,234,567, whatever the machine's culture.
	/// </summary>
	public static string currency(long value){
		return value.ToString ("N0", System.Globalization.CultureInfo.InvariantCulture);
	}
}
