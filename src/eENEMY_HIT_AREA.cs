/// <summary>
/// Where an arrow hit an animal. Head is an alias of HeadHit.
/// </summary>
public enum eENEMY_HIT_AREA
{
	Normal,
	HeadHit,
	Head = HeadHit,
}
