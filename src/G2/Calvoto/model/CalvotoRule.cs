/*
 * Rules loaded from XML, each holding a description and its numbered sub-rules.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace G2.Calvoto.model
{
    public class CalvotoRule
    {
        public uint Id;

        public string Description;

        [XmlArray("SubRules")]
        [XmlArrayItem("SubRule")]
        public List<CalvotoSubRule> SubRules = new List<CalvotoSubRule>();

        /// <summary>
        /// This field is not read from XML, so every loaded rule starts enabled.
        /// </summary>
        [XmlIgnore]
        public bool Enabled = true;
    }

    public class CalvotoSubRule
    {
        public uint Id;

        public string Text;
    }
}
