/// <summary>
/// Key names of the values stored in PlayerPrefs.
/// </summary>
public class PPs {

	/// <summary>
	/// The input mode: 1 is the steering wheel, anything else the sensor.
	/// </summary>
	public const string PPINPUT_TOGGLE = "PPINPUT_TOGGLE";
}
