/*
 * Drives the time and score panel. Update adds frame time to model.TotalTime while the timer runs
 * and no dialog or pause menu is open, and shows the total as minutes and seconds. updateView
 * copies the remaining major and minor counts, counts found binders by IsCritical, and refreshes
 * the fault count, highlighting the fault icon only when that number changes. updateView runs on
 * found-binder updates, failure-rule signals and each new source. WinCanvasG2Signal stops the
 * timer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Common.dialog.view;
using Menu.view.go;
using G2.Calvoto.view.go;
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view.mediators
{
    public class RemainingBinderMediator : Mediator
    {
        /// <summary>
        /// Set to false by stopTimer and never set back to true here.
        /// </summary>
        private bool TimerActivated = true;

        [Inject]
        public RemainingBinderView view { get; set; }

        [Inject]
        public UpdateFoundBindersSignal foundBinderSignal { get; set; }

        [Inject]
        public FailureRulesSignal failureRulesSignal { get; set; }

        [Inject]
        public WinCanvasG2Signal winCanvasSignalG2 { get; set; }

        [Inject]
        public UpdateSourceSignal updateSourceSignal { get; set; }

        [Inject]
        public IG2Model model { get; set; }

        //-------------------------------------

        public override void OnRegister()
        {
            winCanvasSignalG2.AddListener(stopTimer);
            foundBinderSignal.AddListener(updateView);
            failureRulesSignal.AddListener(updateView);
            updateSourceSignal.AddListener(launchUpdate);
        }

        public override void OnRemove()
        {
            winCanvasSignalG2.RemoveListener(stopTimer);
            foundBinderSignal.RemoveListener(updateView);
            failureRulesSignal.RemoveListener(updateView);
            updateSourceSignal.RemoveListener(launchUpdate);
        }

        /// <summary>
        /// Called each frame by Unity, so the elapsed time accumulates in the model rather than in
        /// this mediator.
        /// </summary>
        private void Update()
        {
            if (TimerActivated && !DialogView.IsRunning && !MenuScreenView.IsPauseMenuActive)
            {
                model.TotalTime += Time.deltaTime;

                // Seconds below 10 get a leading zero. For example, 125.7 s gives 125.7 % 60 =
                // 5.7, floored to 5, which shows as 2' 05". A total of 75.2 s gives 15 and shows
                // as 1' 15".
                if (Mathf.FloorToInt(model.TotalTime % 60) > 9)
                {
                    view.TimeSinceLaunchText.text = Mathf.FloorToInt(model.TotalTime / 60) + "\' " + Mathf.FloorToInt(model.TotalTime % 60) + "\"";
                }
                else
                {
                    view.TimeSinceLaunchText.text = Mathf.FloorToInt(model.TotalTime / 60) + "\' 0" + Mathf.FloorToInt(model.TotalTime % 60) + "\"";
                }
            }
        }



        public void updateView()
        {
            view.CurrentSourceMajorRemaining = this.model.CurrentSourceMajorRemaining;
            view.CurrentSourceMinorRemaining = this.model.CurrentSourceMinorRemaining;

            // Non-critical found binders count as minor and critical ones as major. FindAll builds
            // the lists only to count them.
            view.MinorInconsistenciesText.text = this.model.FoundBinders.FindAll (i => !i.IsCritical).Count.ToString ();
            view.MajorInconsistenciesText.text = this.model.FoundBinders.FindAll (i => i.IsCritical).Count.ToString ();
            
            // Comparing the shown text with the new total makes the highlight play only when the
            // number actually differs.
            if (view.NbFaultsText.text != this.model.TotalErrors.ToString ())
            {
                view.IconFault.GetComponent<DelayAnimation>().LaunchDelayAnim("Highlight", 0.4f);
                view.NbFaultsText.text = this.model.TotalErrors.ToString ();
            
            }
        }
        
        
        
        /// <summary>
        /// The source is not read; a new source only triggers a refresh.
        /// </summary>
        public void launchUpdate(CalvotoSource source){
            updateView();
        }
        
        
        
        /// <summary>
        /// Winning freezes the displayed time and model.TotalTime.
        /// </summary>
        private void stopTimer()
        {
            TimerActivated = false;
        }
    }
}
