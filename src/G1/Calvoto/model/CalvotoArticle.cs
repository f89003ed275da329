/*
 * An XML-serialised article: the keyword id it belongs to, its link words, provider details,
 * dialog ids and its text. The text goes through a CDATA section so markup inside it survives
 * serialisation, and ArticleContent exposes the plain string.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

namespace G1.Calvoto.model
{
    public class CalvotoArticle
    {
        public int KeywordId;

        [XmlArray("Links")]
        [XmlArrayItem("Link")]
        public List<string> Links = new List<string>();

        public string ProviderLogoName;

        public string ProviderTitle;

        /// <summary>
        /// This field is excluded from XML, so it is 0 after deserialisation.
        /// </summary>
        [XmlIgnore]
        public int RemainingKeywords;

        public int PresentationDialogId = -1;

        public int AlreadyFoundDialogId = -1;
        private string _articleContent;
        

        
        [XmlElement("ArticleContent")]
        public XmlCDataSection ArticleContentCData
        {
            // Each read builds a new CDATA node from the stored string. The setter keeps only the
            // node's text.
            get
            {
                XmlDocument xmlDoc = new XmlDocument();
                return xmlDoc.CreateCDataSection(_articleContent);
            }
            set
            {
                _articleContent = value.Value;
            }
        }
    
        [XmlIgnore]
        public string ArticleContent
        {
            get
            {
                return _articleContent;
            }
        }
    }
}
