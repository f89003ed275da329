/*
 * An article source loaded from XML with its binders and rule ids. It also keeps a runtime list of
 * found binders, which is used to count the binders that remain.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace G2.Calvoto.model
{
    public class CalvotoSource
    {
        public uint Id;

        public string ProviderName;

        public string ArticleContent;

        public int WinDialogId = -1;

        [XmlArray("Binders")]
        [XmlArrayItem("Binder")]
        public List<CalvotoBinder> Binders = new List<CalvotoBinder>();

        [XmlArray("Rules")]
        [XmlArrayItem("RuleId")]
        public List<uint> RuleIds = new List<uint>();

        /// <summary>
        /// This list is kept out of XML, so it starts empty after loading. AddFoundBinder skips a
        /// binder that is already in it.
        /// </summary>
        [XmlIgnore]
        public List<CalvotoBinder> FoundBinders = new List<CalvotoBinder>();

        public void AddFoundBinder(CalvotoBinder binder)
        {
            if (!FoundBinders.Contains(binder)) FoundBinders.Add(binder);
        }

        public CalvotoBinder NextCriticalBinder
        {
            // Returns the first unfound critical binder in Binders order. It is null when none is
            // left, which includes a source with no critical binders.
            get { return Binders.Find(i => i.IsCritical && !FoundBinders.Contains(i)); }
        }

        public bool AllCriticalBindersFound()
        {
            return NextCriticalBinder == null;
        }

        public uint Remaining(bool critical)
        {
            // Counts the unfound binders whose criticality equals the argument. With three
            // critical binders and one found, Remaining(true) is 2.
            return (uint)Binders.FindAll(i => i.IsCritical == critical && !FoundBinders.Contains(i)).Count;
        }
    }
}
