/*
 * Game modes G0, G1 and G2, the two tutorials, StorySoFar, and Null.
 */
namespace Menu.constant
{
    public enum GameModeType
    {
        G0,
        G1,
        G2,
        G1Tuto,
        G2Tuto,
        StorySoFar,
        Null
    }
}
