/*
 * Starts a run the way the player would. Boot resets the host, sets the data and save paths,
 * clears the static camera state and registers the shared assets. It then maps build indices 1 to
 * 4 to the Menu, G0, G1 and G2 builders, loads index 1 and sets the menu state. RunChapter reaches
 * the menu context through MenuContext, which finds "MenuContextView" by name, so it needs the
 * menu scene to be loaded.
 */
using System;
using Menu.constant;
using Menu.context;
using Menu.model;
using Menu.signals.control;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Calvoto.Example
{
	/// <summary>Starts the game as the player would: the menu scene, the chapter scenes by build index, the placeholder assets.</summary>
	public static class Game
	{
		public static void Boot(string dataPath, string savePath)
		{
			Host.Reset();
			Application.dataPath = dataPath;
			Application.persistentDataPath = savePath;
			// Clears the static camera fields so that nothing from an earlier Boot carries over.
			CalvotoCameras.GameCamera = null;
			CalvotoCameras.IgnoreDialog = false;

			RegisterAssets();
			SceneManager.Register(1, "Menu", MenuScene.Build);
			SceneManager.Register(2, "G0", G0Scene.Build);
			SceneManager.Register(3, "G1", G1Scene.Build);
			SceneManager.Register(4, "G2", G2Scene.Build);
			// Loads the menu in Single mode before the state is set to Menu.
			SceneManager.LoadScene(1, LoadSceneMode.Single);
			CalvotoCameras.State = MenuStateEnum.Menu;
		}

		public static MVCSContext MenuContext
		{
			// Looks up the menu object by name on every access and uses its context's injection
			// binder.
			get { return Host.Find("MenuContextView").GetComponent<MenuContextView>().context; }
		}

		/// <summary>What the chapter menu does when a chapter is chosen.</summary>
		public static void RunChapter(uint id)
		{
			MenuContext.injectionBinder.GetInstance<RunChapterSignal>().Dispatch(id, false);
		}

		public static Sprite Sprite(string name)
		{
			// Makes a new Sprite that carries only the given name.
			return new Sprite { name = name };
		}

		static void RegisterAssets()
		{
			var highlight = Host.Prefab("Highlight");
			highlight.AddComponent<Image>();
			Resources.Register("Prefab/Highlight", highlight);
			var tracker = Host.Prefab("MouseTracker");
			tracker.AddComponent<Image>();
			Resources.Register("Prefab/MouseTracker", tracker);

			Resources.Register("Sprites/Characters/Calvoto_Smile", Sprite("Calvoto_Smile"));
			foreach (var music in new[] { "Music/Dialogs/Main_Theme", "Music/Dialogs/G0_Theme" })
				Resources.Register(music, new AudioClip { name = music });
			// Registers one clip per SoundsEnum name under "Sounds/" plus that name.
			foreach (var sound in Enum.GetNames(typeof(SoundsEnum)))
				Resources.Register("Sounds/" + sound, new AudioClip { name = sound });
		}
	}
}
