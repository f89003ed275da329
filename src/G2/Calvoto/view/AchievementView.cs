/*
 * Achievement screen. The close button dispatches CloseButtonClickSignal. Assigning an
 * AchievementModel shows each medal whose condition is met and writes the three progress texts.
 */
using G2.Calvoto.model;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace G2.Calvoto.view
{
    public class AchievementView : View
    {
        public Button CloseButton;

        public GameObject SprintMedal;
        public GameObject BindersMedal;
        public GameObject ErrorsMedal;

        public TextMeshProUGUI SprintText;
        public TextMeshProUGUI BindersText;
        public TextMeshProUGUI ErrorsText;

        public Signal CloseButtonClickSignal = new Signal();

        /// <summary>
        /// Runs after injection and wires the button once for each view.
        /// </summary>
        [PostConstruct]
        public void Initialize()
        {
            CloseButton.onClick.AddListener(CloseButtonClickSignal.Dispatch);
        }

        public bool Active
        {
            set { gameObject.SetActive(value); }
        }

        public AchievementModel Achievements
        {
            set
            {
                // Each medal object is active only when its flag is true.
                SprintMedal.SetActive(value.SprintOk);
                BindersMedal.SetActive(value.NonCriticalBindersFound);
                ErrorsMedal.SetActive(value.ErrorsOk);
                // Time is rounded down to whole seconds. For example, a CurrentTime of 42.8 with a
                // SprintMaxTime of 60 shows 42s / 60s.
                SprintText.text = Mathf.FloorToInt(value.CurrentTime) + "s / " + value.SprintMaxTime + "s";
                BindersText.text = value.CurrentNonCriticalBinders + " / " + value.NonCriticalBindersToFind;
                ErrorsText.text = value.CurrentErrors + " / " + value.MaxErrors;
            }
        }
    }
}
