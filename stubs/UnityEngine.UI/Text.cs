// Stands in for UnityEngine.UI.Text (Unity UI package).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string m_Text = string.Empty;
        int m_FontSize = 14;

        public virtual string text { get { return m_Text; } set { m_Text = value; } }

        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
    }
}
