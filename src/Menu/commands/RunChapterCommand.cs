/*
 * Switches to a chapter by id, and an unknown id only logs an error. Otherwise the current
 * chapter's scene is unloaded unless the menu is showing. The new chapter then becomes current, is
 * saved if it is a save point, and its scene is loaded additively.
 */
using Menu.constant;
using Menu.model;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Menu.commands
{
	public class RunChapterCommand : Command
	{
		[Inject] public uint chapterId { get; set; }
		[Inject] public IMainModel model { get; set; }
		
		public override void Execute ()
		{
			var chapter = model.GetChapter((int)chapterId);
			if (chapter == null)
			{
				Debug.LogError("No chapter with id " + chapterId);
				return;
			}
			
			Debug.Log("Run Chapter " + chapter);
			
			if (model.CurrentChapterId > -1 && CalvotoCameras.State != MenuStateEnum.Menu)
				SceneManager.UnloadScene(model.GetSceneId(model.GetCurrentChapter().Type));
			
			model.CurrentChapterId = (int)chapterId;
			if (chapter.IsSavePoint)
				model.SaveChapterId = (int)chapterId;
			
			CalvotoCameras.State = MenuStateEnum.Loading;
			// Additive loading keeps the scenes that are already loaded.
			SceneManager.LoadScene(model.GetSceneId(chapter.Type), LoadSceneMode.Additive);
			CalvotoCameras.State = MenuStateEnum.InGame;
		}
	}
}
