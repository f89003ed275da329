/*
 * Shared values for the keyword game: a default keyword colour, the level XML folder, and a score
 * per keyword tiered by its complexity midpoint.
 */
using UnityEngine;
using Common.model.xml;
using G1.Calvoto.model;

namespace G1.Calvoto.constants
{
	public static class G1Constants 
	{
		public static Color32 DefaultKeywordColor = Color.blue;
		public static int GetScoreGainedByKeywordFound (Keyword keyword)
		{
			if(keyword.MediumComplexity < 0.33)
			{
				return 1000;
			}
			else if(keyword.MediumComplexity < 0.66)
			{
				return 5000;
			}
			else 
			{
				return 10000;
			}
		}

		public static string XmlPath = "Levels/Proto_G1/XML/";
	}
}
