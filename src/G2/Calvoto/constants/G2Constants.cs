/*
 * Holds the resource folder path for this game's XML level data.
 */
using UnityEngine;

namespace G2.Calvoto.constants
{
	public class G2Constants
	{
        public static string XmlPath = "Levels/Proto_G2/XML/";
	}
}
