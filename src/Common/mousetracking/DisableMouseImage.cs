/*
 * Stores the mouse-image preference in PlayerPrefs and binds it to a UI Toggle. Enabled reads true
 * only when the stored float is exactly 1, defaulting to 1 when unset, and every write saves
 * PlayerPrefs immediately.
 */
using Menu.model.xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Common.mousetracking
{
    public class DisableMouseImage 
    {
        public static bool Enabled {
            get {return PlayerPrefs.GetFloat(CalvotoConfig.PLAYERPREFS_AIDECURSEUR, 1f) == 1f;}
            set {
                PlayerPrefs.SetFloat(CalvotoConfig.PLAYERPREFS_AIDECURSEUR, value ? 1f : 0f);
                PlayerPrefs.Save();
            }
        }
    }

    public class DisableMouseImageToggle : MonoBehaviour
    {
        private Toggle EnableToggle;
        private void Awake()
        {
            EnableToggle = GetComponent<Toggle>();
            EnableToggle.onValueChanged.AddListener(_toggleMouseImage);
        }

        private void OnEnable()
        {
            // Resyncs the toggle with the stored value each time the object is enabled; if isOn
            // changes, onValueChanged fires and writes that same value back.
            if(EnableToggle != null) {
                EnableToggle.isOn = DisableMouseImage.Enabled;
            }
        }

        public void _toggleMouseImage(bool value)
        {
            DisableMouseImage.Enabled = value;
        }
    }
}
