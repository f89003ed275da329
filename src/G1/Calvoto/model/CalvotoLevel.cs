/*
 * Holds one level's data as deserialised from XML: articles, keywords, dialog ids, combo timing,
 * complexity sprites, music, chapter titles, graph layout and question line. It also defines
 * Keyword, whose entries the game matches against the player's selected words. Levels load either
 * from a Resources text asset or from a file path. Both paths go through reader settings that
 * forbid DTDs and external resolution. Saving writes UTF-8 XML and overwrites any existing file.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Common.model.xml;
using G1.Calvoto.model.xml;
using Scripts.G1.Calvoto.model.xml;


namespace G1.Calvoto.model
{
    public class CalvotoLevel
    {
        [XmlArray("Articles")]
        [XmlArrayItem("Article")]
        public List<CalvotoArticle> Articles = new List<CalvotoArticle>();

        [XmlArray("Keywords")]
        [XmlArrayItem("Keyword")]
        public List<Keyword> Keywords = new List<Keyword>();

        /// <summary>
        /// Dialog ids use -1 for none. CalvotoModel returns null for the start, not-a-keyword and
        /// complexity dialogs when the id is not above -1.
        /// </summary>
        public int StartDialogId = -1;
        public int NotAKeywordDialogId = -1;
        public int TooLowComplexityDialogId = -1;
        public int TooHighComplexityDialogId = -1;
        public int FinalWinDialogId = -1;

        public CalvotoKeywordColors Colors;

        public uint MaxComboTime;
        public uint FailureTimeCost;
        public string LowComplexitySprite;
        public string MidComplexitySprite;
        public string HighComplexitySprite;

        public string LevelMusic;

        public string SecondaryMusic;

        public float FadeInTime;

        public string ChapterTitle;
        public string ChapterNumber;

        public GraphTemplate GraphTemplate;

        public QuestionLine QuestionLine;

        /// <summary>
        /// This counts keyword entries, not words, so a keyword listing three Words still counts
        /// once.
        /// </summary>
        public uint KeywordCount
        {
          get
          {
            return (uint)Keywords.Count;
          }
        }

        /// <summary>
        /// Writes &lt;Application.dataPath&gt;/&lt;xmlName&gt;.xml. Because append is false, an
        /// existing file is truncated.
        /// </summary>
        public void Save(string xmlName)
        {
            var path = System.IO.Path.Combine(Application.dataPath, xmlName + ".xml");
            var serializer = new XmlSerializer(typeof(CalvotoLevel));
            bool append = false;
            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            using (StreamWriter outfile = new StreamWriter(path, append, encoding))
            {
              serializer.Serialize(outfile, this);
              
            }
        }

        /// <summary>
        /// Reads Resources/XML/&lt;xmlName&gt; as a TextAsset. If no such asset exists, textXml is
        /// null and reading .text throws NullReferenceException.
        /// </summary>
        public static CalvotoLevel Load(string xmlName)
        {
            Debug.Log("Loading XML : " + xmlName);
            TextAsset textXml = (TextAsset)Resources.Load("XML/" + xmlName, typeof(TextAsset));
            return LoadFromText(textXml.text);
        }

        /// <summary>
        /// Reads directly from a file path rather than Resources. FileMode.Open throws if the file
        /// does not exist.
        /// </summary>
        public static CalvotoLevel LoadFromGraphEditor(string pathToXml)
        {
            var serializer = new XmlSerializer(typeof(CalvotoLevel));
            using (var stream = new FileStream(pathToXml, FileMode.Open))
            using (XmlReader reader = XmlReader.Create(stream, SafeReaderSettings()))
            {
                return serializer.Deserialize(reader) as CalvotoLevel;
            }
        }

        /// <summary>
        /// Works like Save but writes to a caller-supplied full path instead of a name under
        /// Application.dataPath.
        /// </summary>
        public void SaveFromGraphEditor(string path)
        {
          var serializer = new XmlSerializer(typeof(CalvotoLevel));
          bool append = false;
          System.Text.Encoding encoding = System.Text.Encoding.UTF8;
          using (StreamWriter outfile = new StreamWriter(path, append, encoding))
          {
            serializer.Serialize(outfile, this);            
          }
        }

        public static CalvotoLevel LoadFromText(string text)
        {
            var serializer = new XmlSerializer(typeof(CalvotoLevel));
            using (XmlReader reader = XmlReader.Create(new StringReader(text), SafeReaderSettings()))
            {
                return serializer.Deserialize(reader) as CalvotoLevel;
            }
        }

        /// <summary>
        /// A DOCTYPE makes loading fail, and with no resolver, no external entities are fetched.
        /// </summary>
        private static XmlReaderSettings SafeReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return settings;
        }
 
    }

    /// <summary>
    /// One findable keyword: its accepted spellings, its id, and the complexity range a choice must
    /// fall in. Equality compares only KeywordId, so List.Contains treats two instances with the
    /// same id as the same keyword.
    /// </summary>
    public class Keyword : System.IEquatable<Keyword>
    {
      [XmlArray("Words")]
      [XmlArrayItem("Word")]
      public List<string> Words = new List<string>();

      public int KeywordId;

      public float MinimumComplexity;

      public float MaximumComplexity;

      /// <summary>
      /// The value -1 means the midpoint has not been computed yet.
      /// </summary>
      private float mediumComplexity = -1;

      /// <summary>
      /// Computed and cached on first read. For example, a minimum of 0.2 and a maximum of 0.6 give
      /// 0.4. Changing either bound after that first read does not update the cached value.
      /// </summary>
      public float MediumComplexity
      {
        get
        {
          if(mediumComplexity == -1)
          {
            mediumComplexity = MinimumComplexity + (MaximumComplexity - MinimumComplexity)/2;
          }
          return mediumComplexity;
        }
      }

      public bool Winning;


      /// <summary>
      /// Both bounds are inclusive and widened by 0.1. A range of 0.3 to 0.5 accepts values from
      /// about 0.2 to 0.6.
      /// </summary>
      public bool isComplexityOk(float complexityValue)
      {
        if(complexityValue <= MaximumComplexity + .1 && complexityValue >= MinimumComplexity -.1)
         {
           return true;
         }
         return false;
      }

      /// <summary>
      /// In both strings, every character that is neither a word character nor a digit becomes a
      /// comma before an exact comparison. So "e-mail" matches "e mail", but a difference in letter
      /// case still fails.
      /// </summary>
      public bool HasWord(string keyword)
      {
         foreach(string word in Words)
         {
            if (word == null || keyword == null)
            {
               Debug.LogError("GNAAAAA");
            }
            string lettersTmp = System.Text.RegularExpressions.Regex.Replace(keyword, @"[^\w\d]", ",");
            string wordLetter = System.Text.RegularExpressions.Regex.Replace(word, @"[^\w\d]", ",");
            if(lettersTmp == wordLetter)
            {
               return true;
            }
         }
         return false;
      }

      public bool Equals(Keyword other)
      {
        return KeywordId == other.KeywordId;
      }

      public override string ToString()
      {
        return "Keyword first word: [" + (Words.Count > 0 ? Words[0] : "N/A") + "] id:"+KeywordId+ " complexity:"+MinimumComplexity + "<x<" +MaximumComplexity;
      }
    }
}
