/*
 * A phrase in a source article, read from XML. It can be matched against clicked link text and is
 * tied to rule ids and dialogs.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using TMPro;

namespace G2.Calvoto.model
{
    public class CalvotoBinder
    {
        public uint Id;

        public string Text;

        public int RuleId = -1;

        [XmlArray("RulesIds")]
        [XmlArrayItem("RuleId")]
        public List<int> RulesIds = new List<int>();

        public bool IsCritical;

        public int WinDialogId = -1;

        public int HintDialogId = -1;

        public string ShortDescription;

        public string QueryContent;

        public string MuteSecondaryMusic;

        public float FadeSecondaryMusic;

        [XmlIgnore]
        public TMP_LinkInfo LinkInfo;

        /// <summary>
        /// Null on either side gives false. Otherwise runs of whitespace collapse to single spaces
        /// and the ends are trimmed, so two words separated by a line break and extra spaces match
        /// the same words joined by one space.
        /// </summary>
        public bool HasText(string text)
        {
            return text != null && Text != null && normalize(text) == normalize(Text);
        }

        private static string normalize(string text)
        {
            return Regex.Replace(text, @"\s+", " ").Trim();
        }
    }
}
