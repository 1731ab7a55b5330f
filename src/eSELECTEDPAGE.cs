/// <summary>
/// Names which of the three menu pages is currently shown.
/// </summary>
public enum eSELECTEDPAGE
{
	Menu,
	Settings,
	Store
}
