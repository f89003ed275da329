/*
 * Sets up the dependency bindings for the second game mode. The model and the signals are
 * singletons, so commands and mediators share one instance of each. Signals are mapped to the
 * commands they run, and view types are mapped to the mediators created for them. Launch runs
 * after these bindings and starts the level by dispatching StartSignal.
 */
using Common.dialog.command;
using Common.dialog.signal;
using Common.dialog.view;
using Common.signals;
using G1.Calvoto.signals.controller;
using G2.Calvoto.command;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;
using G2.Calvoto.view;
using G2.Calvoto.view.go;
using G2.Calvoto.view.mediators;
using strange.extensions.context.impl;
using UnityEngine;

namespace G2.Calvoto
{
    public class CalvotoG2Context : MVCSContext
    {
        public CalvotoG2Context(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            // One CalvotoG2Model serves every IG2Model injection in this context, so all commands
            // and mediators read and change the same state.
            injectionBinder.Bind<IG2Model>().To<CalvotoG2Model>().ToSingleton();

            // These signals connect mediators to each other and to commands. Because each is a
            // singleton, a dispatch from one place reaches listeners added anywhere in the
            // context.
            injectionBinder.Bind<DisplayDialogSignal>().ToSingleton();
            injectionBinder.Bind<DialogEndedSignal>().ToSingleton();
            injectionBinder.Bind<SetDialogSignal>().ToSingleton();
            injectionBinder.Bind<KeywordColorSignal>().ToSingleton();
            injectionBinder.Bind<SubruleClickedErrorSignal>().ToSingleton();
            injectionBinder.Bind<SelectedBinderSignal>().ToSingleton();
            injectionBinder.Bind<HideElementSignal>().ToSingleton();
            injectionBinder.Bind<ShowRulesSignal>().ToSingleton();
            injectionBinder.Bind<UpdateAdversarySignal>().ToSingleton();
            injectionBinder.Bind<InconsistencyFoundSignal>().ToSingleton();
            injectionBinder.Bind<InconsistencyFoundSignalMinor>().ToSingleton();
            injectionBinder.Bind<SourceDefeatedSignal>().ToSingleton();
            injectionBinder.Bind<AchievementSignal>().ToSingleton();
            injectionBinder.Bind<WinCanvasG2Signal>().ToSingleton();
            injectionBinder.Bind<ExplosionG2Signal>().ToSingleton();
            injectionBinder.Bind<UpdateFoundBindersSignal>().ToSingleton();
            injectionBinder.Bind<UpdateSourceSignal>().ToSingleton();
            injectionBinder.Bind<FeedRulesSignal>().ToSingleton();
            injectionBinder.Bind<FeedSourcesSignal>().ToSingleton();
            injectionBinder.Bind<DisplaySubRuleSignal>().ToSingleton();
            injectionBinder.Bind<AssertionLineSignal>().ToSingleton();
            injectionBinder.Bind<FailureRulesSignal>().ToSingleton();

            // The command binder also makes the signals bound here injectable. StartSignal runs
            // StartCommand and LaunchIntroDialogCommand. Once removes the binding after the first
            // dispatch, so a second StartSignal triggers no command.
            commandBinder.Bind<StartSignal>().To<StartCommand>().To<LaunchIntroDialogCommand>().Once();
            // Each ViewClickSignal, whichever selectable element sent it, runs both commands.
            commandBinder.Bind<ViewClickSignal>().To<ViewClickedCommand>().To<SelectableElementClickCommand>();
            commandBinder.Bind<ArticleLinkClickedSignal>().To<ArticleLinkClickedCommand>();
            commandBinder.Bind<CompareSelectionSignal>().To<CompareSelectionCommand>();
            commandBinder.Bind<ControlDialogSignal>().To<ControlDialogCommand>();

            // When a view of a listed type registers with the context, an instance of its mediator
            // is attached to it and injected.
            mediationBinder.Bind<DialogView>().To<DialogMediator>();
            mediationBinder.Bind<ArticleContentView>().To<ArticleContentMediator>();
            mediationBinder.Bind<AssertionLineView>().To<AssertionLineMediator>();
            mediationBinder.Bind<FeedbackErrorView>().To<FeedbackErrorMediator>();
            mediationBinder.Bind<HintButtonView>().To<HintButtonMediator>();
            mediationBinder.Bind<QueryView>().To<QueryMediator>();
            mediationBinder.Bind<RemainingBinderView>().To<RemainingBinderMediator>();
            mediationBinder.Bind<RuleIconView>().To<RuleIconMediator>();
            mediationBinder.Bind<AchievementView>().To<AchievementMediator>();
            mediationBinder.Bind<AdversaryView>().To<AdversaryMediator>();
            mediationBinder.Bind<SelectedElementView>().To<SelectedElementMediator>();
            mediationBinder.Bind<SubRuleView>().To<SubRuleMediator>();
            mediationBinder.Bind<SourceIconCanvasView>().To<SourceIconCanvasMediator>();
        }

        public override void Launch()
        {
            injectionBinder.GetInstance<StartSignal>().Dispatch();
        }
    }
}
