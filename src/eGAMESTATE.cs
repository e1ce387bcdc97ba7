/// <summary>
/// Whether the play area or a pop-up has the input.
/// </summary>
public enum eGAMESTATE
{
	PlayArea,
	PopUp,
}
