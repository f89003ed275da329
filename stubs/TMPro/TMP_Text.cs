// Stands in for TMPro.TMP_Text (TextMesh Pro): rich text (link, color) parsed into textInfo, one unit per character.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string m_text = string.Empty;
        float m_fontSize = 36;
        /// <summary>
        /// Fixed at 18 with no setter, whereas TextMesh Pro lets fontSizeMin be set.
        /// </summary>
        readonly float m_fontSizeMin = 18;
        float m_fontSizeMax = 72;
        bool m_enableAutoSizing;
        TMP_TextInfo m_textInfo;
        bool m_isDirty;

        public virtual string text
        {
            get { return m_text; }
            set
            {
                // Parses at once, so textInfo is current right away; TextMesh Pro marks the text
                // dirty and refreshes textInfo at the next mesh generation.
                if (m_text == value)
                    return;
                m_text = value;
                Parse();
                m_isDirty = true;
            }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set
            {
                if (m_fontSize == value)
                    return;
                m_fontSize = value;
                m_isDirty = true;
            }
        }

        public float fontSizeMax { get { return m_fontSizeMax; } set { m_fontSizeMax = value; } }

        public bool enableAutoSizing
        {
            get { return m_enableAutoSizing; }
            set
            {
                if (m_enableAutoSizing == value)
                    return;
                m_enableAutoSizing = value;
                m_isDirty = true;
            }
        }

        public TMP_TextInfo textInfo
        {
            get
            {
                if (m_textInfo == null)
                    Parse();
                return m_textInfo;
            }
        }

        public void ForceMeshUpdate()
        {
            Parse();
            m_isDirty = false;
            TMPro_EventManager.TEXT_CHANGED_EVENT.Call(this);
        }

        // The mesh is meshInfo itself: the colours written into its colors32 are the ones shown.
        public virtual void UpdateVertexData(TMP_VertexDataUpdateFlags flags)
        {
        }

        // The canvas rebuild: a text changed since the last one is generated again, then the event is raised.
        internal void Rebuild()
        {
            if (m_isDirty)
                ForceMeshUpdate();
        }

        void Parse()
        {
            string s = m_text ?? string.Empty;
            var chars = new List<TMP_CharacterInfo>();
            var links = new List<TMP_LinkInfo>();
            var colors = new Stack<Color32>();
            Color32 current = color;
            bool inLink = false;
            int linkFirst = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int end = s[i] == '<' ? s.IndexOf('>', i + 1) : -1;
                string tag = end > i + 1 ? s.Substring(i + 1, end - i - 1) : null;
                // Any tag starting with a letter, '/' or '#' is removed from the characters, but
                // only link and color tags take effect; TextMesh Pro applies many more, such as
                // bold and size, and shows unknown tags as text.
                if (tag != null && tag.IndexOf('<') < 0 && (char.IsLetter(tag[0]) || tag[0] == '/' || tag[0] == '#'))
                {
                    string lower = tag.ToLowerInvariant();
                    if (lower.StartsWith("link="))
                    {
                        inLink = true;
                        linkFirst = chars.Count;
                    }
                    else if (lower == "/link" && inLink)
                    {
                        var linkText = new char[chars.Count - linkFirst];
                        for (int c = 0; c < linkText.Length; c++)
                            linkText[c] = chars[linkFirst + c].character;
                        links.Add(new TMP_LinkInfo(this, linkFirst, linkText.Length, new string(linkText)));
                        inLink = false;
                    }
                    else if (lower.StartsWith("color=") || lower[0] == '#')
                    {
                        colors.Push(current);
                        current = ParseColor(tag.Substring(tag.IndexOf('#') < 0 ? 6 : tag.IndexOf('#')).Trim('"', '\''), current);
                    }
                    else if (lower == "/color" && colors.Count > 0)
                    {
                        current = colors.Pop();
                    }
                    i = end;
                    continue;
                }
                var info = new TMP_CharacterInfo();
                info.character = s[i];
                info.isVisible = !char.IsWhiteSpace(s[i]);
                info.color = current;
                info.vertexIndex = chars.Count * 4;
                chars.Add(info);
            }

            // one spare entry after the last character, as TextMesh Pro's arrays are longer than characterCount
            var textInfo = new TMP_TextInfo();
            textInfo.textComponent = this;
            textInfo.characterCount = chars.Count;
            textInfo.characterInfo = new TMP_CharacterInfo[chars.Count + 1];
            chars.CopyTo(textInfo.characterInfo);
            textInfo.linkInfo = links.ToArray();
            textInfo.meshInfo = new TMP_MeshInfo[1];
            textInfo.meshInfo[0].colors32 = new Color32[chars.Count * 4];
            for (int v = 0; v < chars.Count * 4; v++)
                textInfo.meshInfo[0].colors32[v] = chars[v / 4].color;
            m_textInfo = textInfo;

            if (m_enableAutoSizing)
                m_fontSize = AutoSize(chars.Count);
        }

        // The largest size from fontSizeMax down to fontSizeMin at which the text, wrapped with glyphs half as wide as high, fits the rect.
        float AutoSize(int characterCount)
        {
            Rect rect = rectTransform.rect;
            float size = m_fontSizeMax;
            while (size > m_fontSizeMin && System.Math.Ceiling(characterCount * size / 2 / rect.width) * size > rect.height)
                size--;
            return System.Math.Max(size, m_fontSizeMin);
        }

        /// <summary>
        /// Only #RRGGBB and #RRGGBBAA are read. Other forms, such as short hex or colour names,
        /// which TextMesh Pro accepts, keep the current colour.
        /// </summary>
        static Color32 ParseColor(string hex, Color32 fallback)
        {
            if (hex.Length != 7 && hex.Length != 9)
                return fallback;
            uint value;
            if (!uint.TryParse(hex.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out value))
                return fallback;
            if (hex.Length == 7)
                value = value << 8 | 0xFF;
            return new Color32((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }
    }
}
