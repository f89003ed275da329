// Stands in for TMPro.TMP_TextInfo, TMP_CharacterInfo, TMP_MeshInfo and TMP_LinkInfo (TextMesh Pro).
using UnityEngine;

namespace TMPro
{
    public class TMP_TextInfo
    {
        public TMP_Text textComponent;
        public int characterCount;
        public TMP_CharacterInfo[] characterInfo;
        public TMP_MeshInfo[] meshInfo;
        public TMP_LinkInfo[] linkInfo;
    }

    public struct TMP_CharacterInfo
    {
        public char character;
        public bool isVisible;
        public Color32 color;
        public int materialReferenceIndex;
        public int vertexIndex;
    }

    /// <summary>
    /// Only vertex colours are kept, while TextMesh Pro's mesh info also carries vertices, UVs and
    /// triangles.
    /// </summary>
    public struct TMP_MeshInfo
    {
        public Color32[] colors32;
    }

    public struct TMP_LinkInfo
    {
        public TMP_Text textComponent;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        string linkText;

        internal TMP_LinkInfo(TMP_Text textComponent, int first, int length, string text)
        {
            this.textComponent = textComponent;
            linkTextfirstCharacterIndex = first;
            linkTextLength = length;
            linkText = text;
        }

        public string GetLinkText()
        {
            return linkText;
        }
    }
}
