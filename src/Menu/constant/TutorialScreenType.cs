/*
 * Tutorial screen choice: G1, G2, or Null.
 */
namespace Menu.constant
{
    public enum TutorialScreenType
    {
        G1,
        G2,
        Null
    }
}
