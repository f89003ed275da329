/*
 * Root of a level's XML, deserialised as a whole: sources, rules, the assertion line, colours,
 * dialog ids, music and achievements.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Common.model.xml;
using UnityEngine;

namespace G2.Calvoto.model.xml
{
    public class CalvotoG2Level
    {
        [XmlArray("Sources")]
        [XmlArrayItem("Source")]
        public List<CalvotoSource> Sources = new List<CalvotoSource>();

        [XmlArray("Rules")]
        [XmlArrayItem("Rule")]
        public List<CalvotoRule> Rules = new List<CalvotoRule>();

        public AdversaryLine AssertionLine;

        public CalvotoKeywordColors Colors;

        /// <summary>
        /// The value -1 stays when the XML has no such element.
        /// </summary>
        public int StartDialogId = -1;
        public int FinalWinDialogId = -1;

        [XmlArray("FailDialogIds")]
        [XmlArrayItem("Id")]
        public List<int> FailDialogIds = new List<int>();

        public string SourceButtonPrefab;

        public string LevelMusic;

        public string SecondaryMusic;

        public float FadeInTime;

        public string ChapterTitle;
        public string ChapterNumber;

        public AchievementModel Achievements = new AchievementModel();

        public static CalvotoG2Level Load(string xmlName)
        {
            Debug.Log("Loading XML : " + xmlName);
            // The name is resolved under the XML directory of a Resources folder.
            TextAsset textXml = (TextAsset)Resources.Load("XML/" + xmlName, typeof(TextAsset));
            XmlReaderSettings settings = new XmlReaderSettings();
            // A document that contains a DTD makes the reader throw. With a null resolver, no
            // external resource is fetched.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(new StringReader(textXml.text), settings))
            {
                // XmlSerializer fills the public fields from matching elements, and the as cast
                // returns the level object.
                return new XmlSerializer(typeof(CalvotoG2Level)).Deserialize(reader) as CalvotoG2Level;
            }
        }
    }
}
