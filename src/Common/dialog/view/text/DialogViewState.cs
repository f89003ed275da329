/*
 * Two size states for the dialog text view, Big and Small.
 */
namespace Common.dialog.view.text
{
    public enum DialogViewState
    {
        Big,
        Small
    }
}
