/*
 * Counter display whose two setters write the current source's remaining major and minor binder
 * counts as plain numbers. The other texts and IconFault are exposed only as fields.
 */
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace G2.Calvoto.view
{
    public class RemainingBinderView : View
    {
        public TextMeshProUGUI TimeSinceLaunchText;
        public TextMeshProUGUI MinorInconsistenciesText;
        public TextMeshProUGUI MajorInconsistenciesText;
        public TextMeshProUGUI NbFaultsText;
        public TextMeshProUGUI MajorRemainingText;
        public TextMeshProUGUI MinorRemainingText;

        public GameObject IconFault;

        public uint CurrentSourceMajorRemaining { set { MajorRemainingText.text = value.ToString(); } }

        public uint CurrentSourceMinorRemaining { set { MinorRemainingText.text = value.ToString(); } }
    }
}
