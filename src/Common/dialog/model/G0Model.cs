/*
 * Once injection is done, loads the dialog XML and holds it for the run commands. The file is
 * named by the main model's current chapter when one is bound, otherwise by the active scene's
 * name. Loading also assigns the game camera from the context view's parents and activates the
 * background the XML names. Sequences are then served in list order, with null after the last one.
 */
using Common.dialog.model.xml;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Menu.model;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace Common.dialog.model
{
    public class G0Model : IG0Model
    {

        [Inject]
        public IInjectionBinder injector { get; set; }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        DialogsModel dialogsModel;
        #region IModel implementation
        /// <summary>
        /// PostConstruct runs after the properties are injected, so injector and contextView are
        /// already set here.
        /// </summary>
        [PostConstruct]
        public void Initialize()
        {
            Debug.Log("G0Model.Init");
            IMainModel mainModel = null;
            try
            {
                mainModel = injector.GetInstance<IMainModel>();
            }
            catch (InjectionException exception)
            {
                Debug.Log("There's no main model in the context " + exception.Message);
            }

            CalvotoCameras.GameCamera = contextView.GetComponentInParent<Camera>();

            if (mainModel != null)
            {
                dialogsModel = DialogsModel.Load(mainModel.GetCurrentChapter().DialogXmlFile);
            }
            else
            {
                dialogsModel = DialogsModel.Load(SceneManager.GetActiveScene().name);
            }

            Debug.Log("Dialog G0 model loaded ");
            contextView.GetComponent<Scripts.Common.dialog.G0ContextView>().activateBackground(dialogsModel.Background);
        }
        #endregion


        public DialogSequence FirstSequence
        {
            get
            {
                // This looks up Id 0, not list position 0; if no sequence has Id 0, GetDialog logs
                // an error and returns null.
                return dialogsModel.GetDialog(0);
            }
        }

        public DialogSequence GetNextSequence(DialogSequence sequence)
        {
            // IndexOf compares by reference, since DialogSequence doesn't override Equals. For
            // three sequences, pos 1 returns entry 2 and pos 2 returns null. An unknown sequence
            // gives -1 and so returns entry 0.
            int pos = dialogsModel.DialogSequences.IndexOf(sequence);

            if (pos < dialogsModel.DialogSequences.Count - 1)
                return dialogsModel.GetDialog(dialogsModel.DialogSequences[pos + 1].Id);

            return null;
        }
    }
}
