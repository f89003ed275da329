/*
 * Handles a wrong complexity. It resets the combo multiplier to 1, plays the failure sound, picks
 * the too-high or too-low dialog for the selected keyword and dispatches it.
 */
using strange.extensions.command.impl;
using G1.Calvoto.model;
using Common.dialog.signal;
using Common.dialog.model.xml;

namespace G1.Calvoto.command
{
    public class KeywordFailedCommand : Command
    {
        [Inject]
        public ICalvotoModel model { get; set; }

        [Inject]
        public ControlDialogSignal controlDialogSignal { get; set; }

        public override void Execute()
        {
            model.ComboMultiplier = 1;
            MusicManager.Instance.LaunchSound(SoundsEnum.G1_Echec_MauvaisePrecision);

            Keyword keyword = model.GetKeyword(model.CurrentSelectedKeyword.GetLinkText());
            // A strict comparison decides the dialog. With a maximum of 3, a chosen complexity of
            // 4 gives the too-high dialog, while 3 or less gives the too-low one.
            DialogSequence dialog = model.CurrentSelectedComplexity > keyword.MaximumComplexity
                ? model.GetTooHighComplexityDialog()
                : model.GetTooLowComplexityDialog();
            // The dialog is sent with an empty completion callback and this command.
            controlDialogSignal.Dispatch(dialog, _ => { }, this);
        }
    }
}
