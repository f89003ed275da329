/*
 * Ends a won level. It flags the model as won, plays the victory sound, dispatches VictorySignal
 * and shows the final win dialog, passing endLevel as the dialog's callback.
 */
using UnityEngine;
using strange.extensions.command.impl;
using G1.Calvoto.model;
using G1.Calvoto.signals.mediation;
using Common;
using Common.dialog.signal;
using Menu.model;

namespace G1.Calvoto.command
{
    public class LevelWinCommand : Command
    {
        [Inject]
        public ICalvotoModel model { get; set; }

        [Inject]
        public VictorySignal victorySignal { get; set; }

        [Inject]
        public ControlDialogSignal controlDialogSignal { get; set; }

        public override void Execute()
        {
            Debug.Log("LevelWinCommand: score " + model.Score);
            model.HasWon = true;
            MusicManager.Instance.LaunchSound(SoundsEnum.G1_Victory);
            victorySignal.Dispatch();
            controlDialogSignal.Dispatch(model.FinalWinDialog, endLevel, this);
        }

        private void endLevel(bool hasDialog)
        {
            // The main model comes from CalvotoUtilities. When that returns null, neither the best
            // score nor the game win is recorded.
            IMainModel mainModel = CalvotoUtilities.GetMainModel(injectionBinder);
            if (mainModel != null)
            {
                mainModel.UpdateMaxG1Score((int)model.Score);
                mainModel.WinGame();
            }
        }
    }
}
