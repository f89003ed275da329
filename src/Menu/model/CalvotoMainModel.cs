/*
 * Main model that owns the loaded CalvotoConfig and tracks the chapter in play. Initialize must
 * run first: it loads the config, hands the context view to CalvotoCameras, dispatches the config,
 * and reads the analytics preference. Setters that change saved values write the XML file and, for
 * the resolution and saved chapter, dispatch configSignal again. The running chapter id is held in
 * memory only and is -1 when no chapter is active.
 */
using System;
using Menu.constant;
using Menu.model.xml;
using Menu.signals.control;
using Menu.signals.crosscontext;
using Menu.signals.mediate;
using strange.extensions.context.api;
using UnityEngine;

namespace Menu.model
{
	public class CalvotoMainModel : IMainModel
	{
		public CalvotoConfig config;
		public CalvotoConfig Config { get { return config; } }
		int currentChapter = -1;

	    #region Injections

		[Inject] public ConfigSignal configSignal                      { get; set; }
		[Inject] public WinGameSignal winGameSignal                    { get; set; }
		[Inject(ContextKeys.CONTEXT_VIEW)] public UnityEngine.GameObject	contextView { get; set; }

		#endregion

		public void Initialize()
		{
			config = CalvotoConfig.Load();
			CalvotoCameras.MenuContextView = contextView;
			configSignal.Dispatch(config);
			TinCanUnity.LearningAnalytics.isWeakAnonym = PlayerPrefs.GetInt(CalvotoConfig.PLAYERPREFS_ISWEAKANONYM) == 1;
			Common.analytics.HA.I.SetPlayerName(SystemInfo.deviceUniqueIdentifier);
		}

		/// <summary>
		/// With the file deleted, Initialize falls back to the default XML resource.
		/// </summary>
		public void ResetConfig()
		{
			CalvotoConfig.DeleteConfig();
			Initialize();
		}
		
		//--------------------------------------------
		// Config Values
		
		public Resolution Resolution { get { return Screen.currentResolution; } 
			set
			{
				// Always switches to fullscreen, then stores the size as text, e.g. 1920 by 1080
				// becomes "1920x1080".
				Screen.SetResolution(value.width, value.height, true);
				saveConfig(value);
			}
		}
		
		public int CurrentChapterId { get { return currentChapter; }
			set
			{
				currentChapter = value;
			}
		}
		
		
		public int SaveChapterId { get { return config.CurrentChapter; } 
			set
			{
				config.CurrentChapter = value;
				config.Save();
				
				configSignal.Dispatch(config);
			}
		}
		
		public ScreenType CurrentScreen { get; set; }
		
		public CalvotoChapter GetChapter(int id)
		{
			// Returns null when no chapter has this id; -1 never matches because Id is unsigned.
			return config.Chapters.Find(i => i.Id == id);
		}

		public CalvotoChapter GetCurrentChapter()
		{
			return GetChapter(CurrentChapterId);
		}

		public int ChapterCount { get { return config.Chapters.Count; } }

		private void saveConfig(Resolution resolution)
		{
			config.Resolution = resolution.width + "x" + resolution.height;
			config.Save();
			
			configSignal.Dispatch(config);
		}
		
		public void WinGame()
		{
			winGameSignal.Dispatch();
		}
		
		/// <summary>
		/// Each of the three record updates saves only when it improves the record: a higher G1
		/// score, a lower G2 time, or fewer G2 errors.
		/// </summary>
		public void UpdateMaxG1Score(int value)
		{
			if (config.MaxScoreG1 < value)
			{
				Debug.Log("Updating max G1 score to " + value);
				config.MaxScoreG1 = value;
				config.Save();
			}
		}

		public void UpdateMinG2Time(float value)
		{
			if (config.MinTimeG2 > value)
			{
				Debug.Log("Updating min G2 time to " + value);
				config.MinTimeG2 = value;
				config.Save();
			}
		}

		public void UpdateMaxG2Errors(int value)
		{
			if (config.MaxErrorsG2 > value)
			{
				Debug.Log("Updating max errors G2 to " + value);
				config.MaxErrorsG2 = value;
				config.Save();
			}
		}
		
		public void EndG0Sequence()
		{
			Debug.Log("End G0 Sequence");
			winGameSignal.Dispatch();
		}

		public int GetSceneId(GameModeType type)
		{
			// StorySoFar and G0 share scene 2; any other mode gives -1.
			switch (type)
			{
				case GameModeType.StorySoFar:
				case GameModeType.G0:
					return 2;
				case GameModeType.G1:
					return 3;
				case GameModeType.G2:
					return 4;
				case GameModeType.G1Tuto:
					return 5;
				case GameModeType.G2Tuto:
					return 6;
			}
			
			return -1;
		}

		public bool IsInDialog
		{
			get { return CurrentChapterId != -1 && GetCurrentChapter() != null && GetCurrentChapter().Type == GameModeType.G0; }
		}

		public bool IsNextChapterG0
		{
			get
			{
				// The last-chapter check comes before the lookup of id + 1, so that lookup never
				// happens for the final chapter.
				return CurrentChapterId > -1 && !GetCurrentChapter().IsLastChapter && GetChapter(CurrentChapterId + 1).Type == GameModeType.G0;
			}
		}
		
		public CalvotoChapter ForceNextChapter { get; set; }
		
		/// <summary>
		/// -1 until a tutorial scene id is assigned.
		/// </summary>
		int _tutoSceneId = -1;
		public int TutoSceneId
		{
			get { return _tutoSceneId; }
			set
			{
				_tutoSceneId = value;
			}
		}
		
		public GameFlowType FlowType { get; set; }
	}
}
