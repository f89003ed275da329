/*
 * Handles a won chapter by reading the current chapter from the model and choosing where play goes
 * next. A last chapter logs analytics, saves learning data locally and sends the landing and
 * discard-save signals, but does not return, so the later checks still run. A forced next chapter
 * takes priority over the normal sequence and is cleared once dispatched. Otherwise the chapter
 * with the next id runs if the flow type allows it; if not, the chapter scene is unloaded and the
 * cameras switch to the menu.
 */
using Menu.constant;
using Menu.model;
using Menu.model.xml;
using Menu.signals.control;
using strange.extensions.command.impl;
using TinCanUnity;
using UnityEngine.SceneManagement;

namespace Menu.commands
{
	public class WinGameCommand : Command
	{
		private CalvotoChapter _nextChapter;
		private CalvotoChapter _chapter;
		
		//Injections
		[Inject] public IMainModel model { get; set; }
		[Inject] public RunChapterSignal	            runChapterSignal { get; set; }
		[Inject] public RunTutorialSignal	            runTutorialSignal { get; set; }
		[Inject] public BackToLandingSignal             backToLanding { get; set; }
		[Inject] public ValidDiscardSaveSignal validDiscardSaveSignal    {  get; set; }
		
		public override void Execute ()
		{
			UnityEngine.Debug.Log("Win Game Command");
			
			// Cached in a field so that BackToMenu can read the chapter type when it unloads the
			// scene.
			_chapter = model.GetCurrentChapter();
			
			if (_chapter.IsLastChapter)
			{
				Common.analytics.HA.I.CalvotoNextChapter(_chapter.DialogXmlFile, "EndGame");
				
				LearningAnalytics.SaveLocal();
			
				backToLanding.Dispatch(true);
				
				// Automatically discard save at the end.
				validDiscardSaveSignal.Dispatch(false);
			}
			
			// If we had a forced chapter, go there
			if (model.ForceNextChapter != null)
			{
				Common.analytics.HA.I.CalvotoNextChapter(_chapter.DialogXmlFile, model.ForceNextChapter.DialogXmlFile);
				
				LearningAnalytics.SaveLocal();
				
				// The id is read before the field is cleared on the next line, so the forced
				// chapter is used only once.
				runChapterSignal.Dispatch(model.ForceNextChapter.Id, false);
				
				model.ForceNextChapter = null;
				
				return;
			}
			
			// GetChapter returns null when no chapter has this id, which sends control to
			// BackToMenu.
			_nextChapter = model.GetChapter(model.CurrentChapterId + 1);
			
			Singleton<MusicManager>.Instance.SetNormalMaxVolume();
			
			// Story flow runs any next chapter; Chapter flow runs it only within the same section,
			// e.g. chapter 4 in section 1 followed by chapter 5 in section 2 returns to the menu.
			if (_nextChapter != null && (model.FlowType == GameFlowType.Story || (model.FlowType == GameFlowType.Chapter && _nextChapter.ChapterSection == _chapter.ChapterSection)))
			{
				Common.analytics.HA.I.CalvotoNextChapter(_chapter.DialogXmlFile, _nextChapter.DialogXmlFile);
				
				LearningAnalytics.SaveLocal();
				
				runChapterSignal.Dispatch(_nextChapter.Id, false);
			}
			else
				BackToMenu();
		}
		
		private void BackToMenu()
		{
			// A value of -1 means no chapter is loaded, so there is no scene to unload.
			if (model.CurrentChapterId > -1)
				SceneManager.UnloadScene(model.GetSceneId(_chapter.Type));
			
			// Setting State runs CalvotoCameras.SetView, which shows the menu view and disables
			// the game camera.
			CalvotoCameras.State = MenuStateEnum.Menu;
		}
	}
}
