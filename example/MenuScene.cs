using Menu.context;
using UnityEngine;

namespace Calvoto.Example
{
	/// <summary>Build index 1, "Menu": the music and the menu's context view on the menu camera.</summary>
	public static class MenuScene
	{
		public static void Build()
		{
			new GameObject("MusicManager").AddComponent<MusicManager>();

			var menu = new GameObject("MenuContextView");
			menu.tag = "MainCamera";
			menu.AddComponent<Camera>();
			menu.AddComponent<MenuContextView>();
		}
	}
}
