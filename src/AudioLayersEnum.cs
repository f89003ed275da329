/// <summary>
/// Two audio layers, Default (0) and Secondary (1).
/// </summary>
public enum AudioLayersEnum
{
	Default,
	Secondary
}
