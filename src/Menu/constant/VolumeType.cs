/*
 * Volume kinds SFX and Music; Null, listed first, is the default value.
 */
namespace Menu.constant
{
    public enum VolumeType
    {
        Null,
        SFX,
        Music
    }
}
