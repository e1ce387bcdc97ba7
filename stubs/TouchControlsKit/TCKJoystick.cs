// Stand-in for the TouchControlsKit on-screen joystick: the host holds the stick by setting
// myScript.Value_X / Value_Y (`stick X Y`); no scene object is needed.
namespace TouchControlsKit
{
	public class TCKJoystick
	{
		public static TCKJoystick myScript = new TCKJoystick();

		public float Value_X, Value_Y;
	}
}
