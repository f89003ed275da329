/*
 * Compares the sub-rule the player picked with the current binder, then runs either a success
 * chain or failure feedback. On a match it records the binder as found and plays effects. It then
 * chains delayed steps: the explosion after 0.1 s, the binder's win dialog 2 s later, and then,
 * through dialog callbacks, possibly the source's win dialog and finally either the next source or
 * the final win dialog. The fields binder, _nextSource and _hasGoneToNextSource carry state across
 * these callbacks until the chain ends, and Restore clears them. On a mismatch it shows a random
 * fail line, counts an error and hides the sub-rule panel.
 */
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using strange.extensions.command.impl;
using UnityEngine;
using Common.dialog.signal;
using Common.dialog.command;
using Common.dialog.model.xml;
using G2.Calvoto.constants;
using G2.Calvoto.signals.controller;
using Common.analytics;
using Common;

namespace G2.Calvoto.command
{
    public class CompareSelectionCommand : Command
    {
        [Inject]
        public IG2Model model { get; set; }

        [Inject]
        public UpdateAdversarySignal adversarySignal { get; set; }

        [Inject]
        public HideElementSignal hideElementSignal { get; set; }

        [Inject]
        public DisplayDialogSignal displayDialogSignal { get; set; }

        [Inject]
        public ControlDialogSignal controlDialogSignal { get; set; }

        [Inject]
        public FailureRulesSignal failureRulesSignal { get; set; }

        [Inject]
        public ViewClickSignal viewClickedSignal { get; set; }

        [Inject]
        public ShowRulesSignal showRulesSignal { get; set; }

        [Inject]
        public InconsistencyFoundSignal inconsistencyFoundSignal { get; set; }

        [Inject]
        public InconsistencyFoundSignalMinor inconsistencyFoundSignalMinor { get; set; }

        [Inject]
        public SourceDefeatedSignal sourceDefeatedSignal { get; set; }

        [Inject]
        public AchievementSignal achievementSignal { get; set; }

        [Inject]
        public WinCanvasG2Signal winCanvasG2Signal { get; set; }

        [Inject]
        public ExplosionG2Signal explosionG2Signal { get; set; }

        [Inject]
        public UpdateFoundBindersSignal updateFoundBinderSignal { get; set; }

        private int currentWinDialogID;

        /// <summary>
        /// Kept on the command because the delayed callbacks read it long after Execute has
        /// returned.
        /// </summary>
        private CalvotoBinder binder;

        /// <summary>
        /// Makes gotoNextSource act at most once, whether a dialog's special action or
        /// checkIfNextSourceOrFinalWinDialog calls it first.
        /// </summary>
        private bool _hasGoneToNextSource;
        /// <summary>
        /// Read in displayBinderWinDialog before any source change can happen; null sends the flow
        /// to the final win dialog instead of another source.
        /// </summary>
        private CalvotoSource _nextSource;

        public override void Execute()
        {
            binder = this.model.CurrentBinder;
            // With no binder selected there is nothing to compare, and ResetHolders is not reached
            // either.
            if (binder == null) return;

            CalvotoSubRule selectedSubrule = this.model.CurrentSelectedSubRule;

            // A match means the selected sub-rule id is in the binder's RulesIds or equals its
            // RuleId. Example: RulesIds {3, 7} and selected id 7 match; an empty list with RuleId
            // 5 and selected id 5 also match.
            bool hasSubrule = false;
            if(binder.RulesIds.Count > 0)
            {
                foreach (int i in binder.RulesIds)
                {
                    if(i == selectedSubrule.Id)
                    {
                        hasSubrule = true;
                        break;
                    }
                }
            }
            if(!hasSubrule) hasSubrule = (selectedSubrule.Id == binder.RuleId);

            if (hasSubrule)
            {
                Debug.Log("Inconsistency found !");
                // Input stays blocked through the explosion step until displayBinderWinDialog
                // unblocks it.
                FadeScript.Block();

                HA.I.CalvotoClickOnRule(binder.RuleId, (int)this.model.CurrentSource.Id, (int)binder.Id, true, binder.IsCritical);

                if (binder.IsCritical)
                {
                    inconsistencyFoundSignal.Dispatch();
                }
                else
                {
                    inconsistencyFoundSignalMinor.Dispatch();
                }

                GameObject prefab = Resources.Load("Feedbacks/InconsistencyG2_Particles") as GameObject;

                GameObject flash = GameObject.FindGameObjectWithTag("Flash");

                flash.GetComponent<Animator>().enabled = false;
                flash.GetComponent<Animator>().enabled = true;
                flash.GetComponent<Animator>().SetTrigger("4");
               
                if (prefab != null)
                {
                    // Particles spawn at the pointer's world position, flattened to z = 0, then
                    // fly straight to the fixed point (4.5, -1.1).
                    GameObject obj = GameObject.Instantiate(prefab, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);
                    obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 0f);
                    obj.GetComponent<MoveScript>().MoveTo(new Vector3(4.5f, -1.1f, obj.transform.position.z), MoveScript.TypeMovement.StraigthVert, 1f);
                }
                else
                {
                    Debug.LogError("Asset not found : Feedbacks/InconsistencyG2_Particles");
                }

                // Recorded right away, before any delayed step checks the source's critical
                // binders.
                this.model.AddFoundBinder(binder);
                this.model.CurrentSource.AddFoundBinder(binder);
                // MuteSecondaryMusic is a string: "false" unmutes, "true" or any other non-null
                // value mutes, and null leaves the secondary layer untouched.
                if (binder.MuteSecondaryMusic != null)
                {
                    bool mute = true;
                    if (binder.MuteSecondaryMusic == "true")
                    {
                        mute = true;
                    }
                    else if (binder.MuteSecondaryMusic == "false")
                    {
                        mute = false;
                    }
                    Singleton<MusicManager>.Instance.Mute(mute, (int)AudioLayersEnum.Secondary, binder.FadeSecondaryMusic);
                }
                Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_Reussite_Incoherence_Part1);
                // Starts the delayed chain; everything after this runs from DelayAnimation and
                // dialog callbacks.
                DelayAnimation.Instance.Wait(displayExplosion, 0.1f);
            }
            else
            {
                Debug.Log("Wrong rule");
                HA.I.CalvotoClickOnRule(binder.RuleId, (int)this.model.CurrentSource.Id, (int)binder.Id, false, false);
                // The selected element is hidden only when the fail dialog completes, while the
                // sub-rule panel is hidden immediately below.
                controlDialogSignal.Dispatch(this.model.GetRandomFailLine(), _ => { hideElementSignal.Dispatch(SelectableElementType.SelectedElement); }, this);
                Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_Echec_MauvaiseRegle);
                this.model.TotalErrors++;
                hideElementSignal.Dispatch(SelectableElementType.SubRule);
                failureRulesSignal.Dispatch();
            }

            // Runs on both branches; the success chain has already copied the binder into a field,
            // so it does not depend on the holders.
            this.model.ResetHolders();
        }

        /// <summary>
        /// Final step: plays the level-end sound, shows the win canvas and reports the model's
        /// achievements; hasDialog is not used.
        /// </summary>
        private void endGame(bool hasDialog)
        {
            Debug.Log("Final Ending");

            Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_FinNiveau_Anim);
            winCanvasG2Signal.Dispatch();
            achievementSignal.Dispatch(this.model.Achievements);
        }

        /// <summary>
        /// Second delayed step, 2 s after the explosion.
        /// </summary>
        private void displayBinderWinDialog()
        {
            if (binder.IsCritical)
            {
                Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_Reussite_IncoherenceMajeure_Part2);
            }
            else
            {
                Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_Reussite_IncoherenceMineure_Part2);
            }
            // Captured before the dialog starts, because its special action can call
            // gotoNextSource and change the current source mid-dialog.
            _nextSource = this.model.NextSource;
            DialogSequence d = this.model.GetDialog(binder.WinDialogId);
            if (d.HasSpecialActionDispatch) d.SpecialActionDispatch.AddOnce(gotoNextSource);
            controlDialogSignal.Dispatch(d, checkBinderAndDisplayWinDialog, this);
            // The found-binders update fires 2.1 s later whatever the dialog does, and input is
            // unblocked right away.
            DelayAnimation.Instance.Wait(updateFoundBinderSignal.Dispatch, 2.1f);
            FadeScript.Unblock();
        }

        /// <summary>
        /// First delayed step: the explosion is dispatched with true for a critical binder and
        /// false otherwise, the sub-rule panel is hidden, and the win dialog is queued 2 s later.
        /// </summary>
        private void displayExplosion()
        {
            if (binder.IsCritical)
            {
                explosionG2Signal.Dispatch(true);
            }
            else
            {
                explosionG2Signal.Dispatch(false);
            }
            hideElementSignal.Dispatch(SelectableElementType.SubRule);
            DelayAnimation.Instance.Wait(displayBinderWinDialog, 2f);
        }

        /// <summary>
        /// Callback after the binder's win dialog. Only a critical binder that completes its
        /// source's critical set goes further. If the source's win dialog id is above -1, it plays
        /// the defeated effect and shows that dialog 2 s later; otherwise it goes straight to the
        /// next source or the final win. Any other case ends the chain here.
        /// </summary>
        private void checkBinderAndDisplayWinDialog(bool hasDialog)
        {
            currentWinDialogID = this.model.CurrentSource.WinDialogId;
            if (this.model.CurrentSource.AllCriticalBindersFound())
            {
                if (binder.IsCritical)
                {
                    if (this.model.CurrentSource.WinDialogId > -1)
                    {
                        Debug.LogWarning("Camille : Envoie le FX Assertion réfutée, et uniquement ça visiblement");
                        sourceDefeatedSignal.Dispatch();
                        Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G1_LancementGameplay_Part1);
                        DelayAnimation.Instance.Wait(displaySourceWinDialog, 2f);
                    }
                    else
                    {
                        checkIfNextSourceOrFinalWinDialog(false);
                    }
                }
            }
        }

        private void displaySourceWinDialog()
        {
            if (!binder.IsCritical && this.model.CurrentSource.AllCriticalBindersFound())
            {
                checkIfNextSourceOrFinalWinDialog(false);
            }
            else
            {
                // The dialog's special action is wired to gotoNextSource, and its completion leads
                // to the next source or the final win dialog.
                DialogSequence d = this.model.GetDialog(this.model.CurrentSource.WinDialogId);
                if (d.HasSpecialActionDispatch) d.SpecialActionDispatch.AddOnce(gotoNextSource);
                controlDialogSignal.Dispatch(this.model.GetDialog(this.model.CurrentSource.WinDialogId), checkIfNextSourceOrFinalWinDialog, this);
            }
        }

        /// <summary>
        /// A null _nextSource means there is no following source, so the final win dialog is shown
        /// after 1 s; otherwise the view switches source.
        /// </summary>
        private void checkIfNextSourceOrFinalWinDialog(bool hasDialog)
        {
            if (_nextSource == null)
            {
                DelayAnimation.Instance.Wait(displayFinalWinDialog, 1f);
            }
            else
            {
                gotoNextSource();
            }
            
        }

        private void displayFinalWinDialog()
        {
            // Exact-type check: only a CalvotoG2Model carries the showedFinalWinDialog flag that
            // stops the final dialog from showing twice. Other IG2Model implementations get no
            // such guard.
            if (this.model.GetType() == typeof(CalvotoG2Model))
            {
                if ((this.model as CalvotoG2Model).showedFinalWinDialog) return;
                (this.model as CalvotoG2Model).showedFinalWinDialog = true;
            }
            controlDialogSignal.Dispatch(this.model.GetFinalWinDialog(), endGame, this);
        }

        /// <summary>
        /// Switches source by dispatching ViewClickSignal with the next source id and the
        /// SourceIcon type. The flag is set before the null check, so even a call with no next
        /// source blocks later calls.
        /// </summary>
        private void gotoNextSource()
        {
            if (_hasGoneToNextSource) return;
            _hasGoneToNextSource = true;
            if (_nextSource == null) return;

            viewClickedSignal.Dispatch(_nextSource.Id, SelectableElementType.SourceIcon);
        }

        /// <summary>
        /// Clears the per-run fields so that a reused command instance starts a fresh chain.
        /// </summary>
        public override void Restore()
        {
            binder = null;
            _hasGoneToNextSource = false;
            _nextSource = null;
            base.Restore();
        }

    }
}
