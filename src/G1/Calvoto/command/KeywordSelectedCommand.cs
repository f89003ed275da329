/*
 * Handles a click on a link in the article text. The link's text is looked up as a keyword, and
 * the command takes one of three paths. A keyword that was already found is ignored. Text that is
 * not a keyword is rejected with a sound, a disabled link and a dialog. Otherwise the selection is
 * stored in the model and the complexity panel opens where the mouse is.
 */
using UnityEngine;
using strange.extensions.command.impl;
using G1.Calvoto.model;
using G1.Calvoto.signals.mediation;
using Common.dialog.signal;
using Menu.model;
using TMPro;

namespace G1.Calvoto.command
{
    public class KeywordSelectedCommand : Command
    {
        [Inject]
        public TMP_LinkInfo link { get; set; }

        [Inject]
        public ICalvotoModel model { get; set; }

        [Inject]
        public DisableKeywordSignal disableKeywordSignal { get; set; }

        [Inject]
        public ActivatePanelSignal panelSignal { get; set; }

        [Inject]
        public ControlDialogSignal controlDialogSignal { get; set; }

        public override void Execute()
        {
            Keyword keyword = model.GetKeyword(link.GetLinkText());
            // A keyword already in KeywordsFound stops here with no sound or dialog. A null
            // keyword skips this test and is handled by the next block.
            if (keyword != null && model.KeywordsFound.Contains(keyword))
            {
                Debug.Log("Keyword already found: " + keyword);
                return;
            }

            if (keyword == null)
            {
                Debug.Log("Not a keyword: " + link.GetLinkText());
                MusicManager.Instance.LaunchSound(SoundsEnum.G1_Echec_MotNonValide);
                disableKeywordSignal.Dispatch(link);
                controlDialogSignal.Dispatch(model.GetNotAKeywordDialog(), _ => { }, this);
                return;
            }

            // Each new selection starts with no complexity chosen, so ComplexitySelected is
            // cleared here.
            model.CurrentSelectedKeyword = link;
            model.KeywordSelected = true;
            model.ComplexitySelected = false;
            model.PosComplexityPanel = CalvotoCameras.GameCamera.ScreenToWorldPoint(Input.mousePosition);
            MusicManager.Instance.LaunchSound(SoundsEnum.G1_OuvertureGeneralSpecialise);
            panelSignal.Dispatch(model.PosComplexityPanel, "Open");
        }
    }
}
