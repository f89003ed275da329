/*
 * Root context for the menu. It binds the main model for all contexts, three signals as singletons
 * and three commands, then initialises the model at launch.
 */
using Menu.commands;
using Menu.model;
using Menu.signals.control;
using Menu.signals.crosscontext;
using Menu.signals.mediate;
using strange.extensions.context.impl;
using UnityEngine;

namespace Menu.context
{
	public class MenuContext : MVCSContext
	{
		public MenuContext(MonoBehaviour view) : base(view)
		{
		}
		
		protected override void mapBindings()
		{
			// CrossContext lets other contexts inject this same CalvotoMainModel instance.
			injectionBinder.Bind<IMainModel>().To<CalvotoMainModel>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<ConfigSignal>().ToSingleton();
			injectionBinder.Bind<BackToLandingSignal>().ToSingleton();
			injectionBinder.Bind<RunTutorialSignal>().ToSingleton();
			
			commandBinder.Bind<WinGameSignal>().To<WinGameCommand>();
			commandBinder.Bind<RunChapterSignal>().To<RunChapterCommand>();
			commandBinder.Bind<ValidDiscardSaveSignal>().To<DiscardSaveCommand>();
		}
		
		public override void Launch()
		{
			// Initialize runs once, after all the bindings exist.
			injectionBinder.GetInstance<IMainModel>().Initialize();
		}
	}
}
