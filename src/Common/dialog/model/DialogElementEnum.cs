/*
 * Dialog scene elements: four character slots, four Calvoto slots, two character names, highlight,
 * box, title parts and panel.
 */
namespace Common.dialog.model
{
    public enum DialogElementEnum
    {
        CharacterOne,
        CharacterTwo,
        CharacterThree,
        CharacterFour,
        CalvotoOne,
        CalvotoTwo,
        CalvotoThree,
        CalvotoFour,
        Highlight,
        DialogBox,
        TitleText,
        TitleBackground,
        DialogPanel,
        CharacterNameOne,
        CharacterNameTwo
    }
}
