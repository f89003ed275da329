/*
 * Mediates the panel that shows the currently selected element. Clicks on the panel go out as
 * ViewClickSignal, and a selected binder is shown by its link text. Hide, success, defeat,
 * explosion and failure signals are turned into the matching feedback calls on the view.
 * OnRegister and OnRemove add and remove the same eight listeners, so none stays attached to a
 * destroyed view.
 */
using G2.Calvoto.constants;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view.mediators
{
    public class SelectedElementMediator : Mediator
    {
        [Inject]
        public SelectedElementView view { get; set; }

        [Inject]
        public ViewClickSignal viewClickSignal { get; set; }

        [Inject]
        public SelectedBinderSignal selectedBinderSignal { get; set; }

        [Inject]
        public HideElementSignal hideElementSignal { get; set; }

        [Inject]
        public InconsistencyFoundSignal inconsistencyFoundSignal { get; set; }

        [Inject]
        public InconsistencyFoundSignalMinor inconsistencyFoundSignalMinor { get; set; }

        [Inject]
        public SourceDefeatedSignal sourceDefeatedSignal { get; set; }

        [Inject]
        public ExplosionG2Signal explosionG2Signal { get; set; }

        [Inject]
        public FailureRulesSignal failureRulesSignal { get; set; }

        public override void OnRegister()
        {
            view.Click.AddListener(dispatchClick);
            selectedBinderSignal.AddListener(showBinder);
            hideElementSignal.AddListener(hideElement);
            inconsistencyFoundSignal.AddListener(majorSuccess);
            inconsistencyFoundSignalMinor.AddListener(minorSuccess);
            sourceDefeatedSignal.AddListener(sourceDefeated);
            explosionG2Signal.AddListener(explosion);
            failureRulesSignal.AddListener(failure);
        }

        public override void OnRemove()
        {
            view.Click.RemoveListener(dispatchClick);
            selectedBinderSignal.RemoveListener(showBinder);
            hideElementSignal.RemoveListener(hideElement);
            inconsistencyFoundSignal.RemoveListener(majorSuccess);
            inconsistencyFoundSignalMinor.RemoveListener(minorSuccess);
            sourceDefeatedSignal.RemoveListener(sourceDefeated);
            explosionG2Signal.RemoveListener(explosion);
            failureRulesSignal.RemoveListener(failure);
        }

        public void dispatchClick(uint id, SelectableElementType type)
        {
            // Forwards the view's click unchanged. The context binds ViewClickSignal to the click
            // commands.
            viewClickSignal.Dispatch(id, type);
        }

        public void showBinder(CalvotoBinder binder)
        {
            // LinkInfo is not loaded from XML, so it must be filled before a binder is selected.
            // The panel shows that link's text as a Keyword element with the binder's Id.
            view.Show(binder.LinkInfo.GetLinkText(), binder.Id, SelectableElementType.Keyword);
        }

        public void hideElement(SelectableElementType type)
        {
            // The panel is hidden only for SelectedElement or All, and only when it is currently
            // active.
            if (view.Active && (type == SelectableElementType.SelectedElement || type == SelectableElementType.All))
            {
                view.Active = false;
            }
        }

        /// <summary>
        /// A major inconsistency gets the full feedback and a big shake. A minor one gets the minor
        /// feedback and a small shake.
        /// </summary>
        private void majorSuccess()
        {
            view.DisplaySuccessFeedback();
            view.LaunchHugeShake();
        }

        private void minorSuccess()
        {
            view.DisplaySuccessFeedbackMinor();
            view.LaunchSmallShake();
        }

        private void sourceDefeated()
        {
            view.DisplaySourceDefeated();
        }

        private void explosion(bool major)
        {
            // The flag is set first so that ParticlesExplosion sees which size of explosion to
            // play.
            view.majorExplosion = major;
            view.ParticlesExplosion();
        }

        private void failure()
        {
            // Unity cannot start a coroutine on an inactive object, so the failure feedback runs
            // only while the panel is shown.
            if (view.Active)
                view.StartCoroutine(view.FailureRulesFeedback());
        }
    }
}
