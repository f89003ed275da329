/*
 * The StrangeIoC MVCS context for the G1 chapter. mapBindings binds a single shared model, a set
 * of signals as singletons, the commands run by signals, and the mediators for each G1 view and
 * the dialog view. Launch then dispatches StartSignal, whose command is bound to run once,
 * followed by LaunchIntroDialog. Commands receive the signal's arguments and the model through
 * their injected properties.
 */
using Common.dialog.command;
using Common.dialog.signal;
using Common.dialog.view;
using Common.signals;
using G1.Calvoto.command;
using G1.Calvoto.model;
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.view;
using G1.Calvoto.view.graph;
using strange.extensions.context.impl;
using UnityEngine;

namespace G1.Calvoto
{
    public class CalvotoG1Context : MVCSContext
    {
        public CalvotoG1Context(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            // A single CalvotoModel instance serves every ICalvotoModel injection in this context.
            injectionBinder.Bind<ICalvotoModel>().To<CalvotoModel>().ToSingleton();

            // These signals are bound as singletons, so whoever dispatches and whoever listens
            // share one instance per context.
            injectionBinder.Bind<DisplayDialogSignal>().ToSingleton();
            injectionBinder.Bind<DialogEndedSignal>().ToSingleton();
            injectionBinder.Bind<SetDialogSignal>().ToSingleton();
            injectionBinder.Bind<KeywordColorSignal>().ToSingleton();
            injectionBinder.Bind<LaunchIntroDialog>().ToSingleton();
            injectionBinder.Bind<FillArticleSignal>().ToSingleton();
            injectionBinder.Bind<ActivatePanelSignal>().ToSingleton();
            injectionBinder.Bind<ActivateNodeSignal>().ToSingleton();
            injectionBinder.Bind<ComboSignal>().ToSingleton();
            injectionBinder.Bind<ScoreSignal>().ToSingleton();
            injectionBinder.Bind<DisableKeywordSignal>().ToSingleton();
            injectionBinder.Bind<FeedGraphSignal>().ToSingleton();
            injectionBinder.Bind<QuestionLineSignal>().ToSingleton();
            injectionBinder.Bind<PauseComboBarSignal>().ToSingleton();
            injectionBinder.Bind<UpdateKeywordColorFromPanelSignal>().ToSingleton();
            injectionBinder.Bind<UpdateKeywordsFoundSignal>().ToSingleton();
            injectionBinder.Bind<VictorySignal>().ToSingleton();

            // Once() unbinds StartGameCommand after its first dispatch, so the start command
            // cannot run twice.
            commandBinder.Bind<StartSignal>().To<StartGameCommand>().Once();
            // These commands are created again on each dispatch, and the signal's arguments are
            // injected into their properties by type.
            commandBinder.Bind<ControlDialogSignal>().To<ControlDialogCommand>();
            commandBinder.Bind<DisplayArticleSignal>().To<DisplayArticleCommand>();
            commandBinder.Bind<KeywordSelectedSignal>().To<KeywordSelectedCommand>();
            commandBinder.Bind<ComplexitySliderValueSignal>().To<ComplexitySliderValueCommand>();
            commandBinder.Bind<ComplexitySelectedSignal>().To<ComplexitySelectedCommand>();
            commandBinder.Bind<KeywordFoundSignal>().To<KeywordFoundCommand>();
            commandBinder.Bind<KeywordFailedSignal>().To<KeywordFailedCommand>();
            commandBinder.Bind<LevelWinSignal>().To<LevelWinCommand>();

            // Each view is paired with its mediator when the view registers with this context.
            mediationBinder.Bind<DialogView>().To<DialogMediator>();
            mediationBinder.Bind<ArticleTextView>().To<ArticleTextMediator>();
            mediationBinder.Bind<ArticleTitleView>().To<ArticleTitleMediator>();
            mediationBinder.Bind<ComboAndScoreView>().To<ComboAndScoreMediator>();
            mediationBinder.Bind<ComboBarView>().To<ComboBarMediator>();
            mediationBinder.Bind<ComplexityPanelView>().To<ComplexityPanelMediator>();
            mediationBinder.Bind<GraphCanvasView>().To<GraphCanvasMediator>();
        }

        public override void Launch()
        {
            // The start command runs before the intro dialog is requested.
            injectionBinder.GetInstance<StartSignal>().Dispatch();
            injectionBinder.GetInstance<LaunchIntroDialog>().Dispatch();
        }
    }
}
