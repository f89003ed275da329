/*
 * XML-serialized description of one chapter, giving its mode, dialog file, id, section and
 * last-chapter flag.
 */
using Menu.constant;

namespace Menu.model.xml
{
	public class CalvotoChapter
	{
		public GameModeType	Type;
		public string XmlFile = string.Empty;
		public string DialogXmlFile;
		public uint Id;
		public int StorySoFarId = -1; // Only for story so far mode
		public string ChapterTitle = "Pas de partie sauvegardée";

		public bool IsSavePoint;
		public uint ChapterSection;
		public bool IsLastChapter;
		public float FadeOutSpeed;
		public float WaitTimeAfterFadeOut;
		
		/// <summary>
		/// Id 3 and type G1 give "Chapter3_G1".
		/// </summary>
		public override string ToString()
		{
			return "Chapter" + Id + "_" + Type;
		}
	}
}
