/*
 * Acts as the Unity entry point of the dialog scene: Awake creates a G0Context bound to this view,
 * and Start fades the screen in. activateBackground, called from G0Model after loading, finds the
 * first entry with a matching name, puts its sprite on BackgroundImage and enables its extra
 * objects. If nothing matches, it logs an error and changes nothing. EndG0 forwards to the child
 * DialogView.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Common.dialog
{
    public class G0ContextView : strange.extensions.context.impl.ContextView
    {
        public GameObject BackgroundImage;
        public Backgrounds[] backgrounds;

        #region Mono Functions
        void Awake()
        {
            Debug.Log("G0 Awake");
            // Creating the context in Awake means its bindings exist before this view's Start
            // runs.
            context = new G0Context(this);
        }
        void Start()
        {
            Debug.Log("G0 Start");
            global::Common.FadeScript.FadeIn();
        }
        #endregion

        #region Specific dialog functions
        public void activateBackground(string bg)
        {
            for (int i = 0; i < backgrounds.Length; ++i)
            {
                if (backgrounds[i].BgName == bg)
                {
                    BackgroundImage.GetComponent<Image>().sprite = backgrounds[i].BgImage;
                    for (int j = 0; j < backgrounds[i].BgElements.Length; j++)
                    {
                        backgrounds[i].BgElements[j].SetActive(true);
                    }
                    return;
                }
            }

            Debug.LogError("Background not existing : " + bg);

        }

        public void EndG0()
        {
            Debug.Log("EndG0");
            GetComponentInChildren<global::Common.dialog.view.DialogView>()._endAfterAltheiaAnim();
        }
        #endregion

        #region Private and protected parts
        /// <summary>
        /// Marked Serializable so the backgrounds array can be edited in the Inspector.
        /// </summary>
        [System.Serializable]
        public struct Backgrounds
        {
            public string BgName;
            public Sprite BgImage;
            public GameObject[] BgElements;
        }

        #endregion
    }
}
