// Stands in for UnityEngine.UI.HorizontalLayoutGroup (Unity UI package); it keeps its settings, it lays nothing out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : UIBehaviour
    {
        bool m_ChildForceExpandWidth = true;
        bool m_ChildForceExpandHeight = true;

        public TextAnchor childAlignment { get; set; }

        public float spacing { get; set; }

        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }

        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
    }
}
