/*
 * Prepares the views for the current source, then plays the intro dialog. The source buttons and
 * the current source are sent first. Rules are disabled for that source before the rule list is
 * fed to the view.
 */
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using strange.extensions.command.impl;
using Common.dialog.signal;
using Common.dialog.command;
using Common.dialog.model.xml;

namespace G2.Calvoto.command
{
    public class LaunchIntroDialogCommand : Command
    {
        private static ResumeExecutionAfterDialog cr;

        [Inject]
        public IG2Model model { get; set; }

        [Inject]
        public UpdateSourceSignal sourceSignal { get; set; }

        [Inject]
        public FeedRulesSignal feedRulesSignal { get; set; }

        [Inject]
        public FeedSourcesSignal feedSourcesSignal { get; set; }

        [Inject]
        public ControlDialogSignal controlDialogSignal { get; set; }

        public override void Execute()
        {
            feedSourcesSignal.Dispatch(this.model.SourceButtonPrefab);
            sourceSignal.Dispatch(this.model.CurrentSource);
            this.model.DisableRulesForCurrentSource();
            feedRulesSignal.Dispatch(this.model.Rules);
            // The dialog's completion callback does nothing, and a new Command is passed instead
            // of this one.
            controlDialogSignal.Dispatch(this.model.GetIntroDialog(), _ => { }, new Command());
        }
    }
}
