/*
 * Visibility option for an element, with Hide, Show and None.
 */
namespace Common.dialog.model
{
    public enum HideElementEnum
    {
        Hide,
        Show,
        None
    }
}
