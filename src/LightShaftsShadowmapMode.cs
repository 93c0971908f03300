/// <summary>
/// Enumeration with two values, Dynamic and Static, for a shadowmap mode.
/// </summary>
public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static
}
