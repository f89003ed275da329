/*
 * Wires the dialog module's injection context: one shared G0Model behind IG0Model, three signals
 * shared as singletons, commands run when their signals are dispatched, and DialogMediator
 * attached to each DialogView.
 */
using Common.dialog.command;
using Common.dialog.model;
using Common.dialog.signal;
using Common.dialog.view;
using strange.extensions.context.impl;
using UnityEngine;

namespace Scripts.Common.dialog
{
    public class G0Context : MVCSContext
    {
        public G0Context(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            injectionBinder.Bind<IG0Model>().To<G0Model>().ToSingleton();

            injectionBinder.Bind<DisplayDialogSignal>().ToSingleton();
            injectionBinder.Bind<DialogEndedSignal>().ToSingleton();
            injectionBinder.Bind<SetDialogSignal>().ToSingleton();

            // Once unbinds the command after its first run, so a second G0StartSignal dispatch
            // runs nothing.
            commandBinder.Bind<G0StartSignal>().To<G0StartCommand>().Once();
            commandBinder.Bind<G0RunDialogSignal>().To<G0RunDialogCommand>();
            commandBinder.Bind<ControlDialogSignal>().To<ControlDialogCommand>();

            mediationBinder.Bind<DialogView>().To<DialogMediator>();
        }

        public override void Launch()
        {
            // Runs after mapBindings, so the start signal is already bound to its command.
            injectionBinder.GetInstance<G0StartSignal>().Dispatch();
        }
    }
}
