/*
 * Unity component that builds the menu context when it wakes and starts the main theme music.
 */
using Menu.model;
using strange.extensions.context.impl;

namespace Menu.context
{
	public class MenuContextView : ContextView
	{
		public MenuContextView()
		{
		}
		
		void Awake ()
		{
			context = new MenuContext (this);
			Singleton<MusicManager>.Instance.LaunchMusic ("Music/Dialogs/Main_Theme");
		}
	}
}
