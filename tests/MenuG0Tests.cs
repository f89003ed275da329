/*
 * Checks the menu boot, the hand-off to chapters and the introductory chapter 0. Boot starts the
 * game in a fresh temporary directory and returns the main model from the menu context, and
 * chapters run afterwards are expected to share that same instance. One test instead resets the
 * host and loads chapter 0's scene alone, from a dialog file written at run time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calvoto.Example;
using Common.dialog.model;
using Common.dialog.model.xml;
using Menu.constant;
using Menu.model;
using Scripts.Common.dialog;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class MenuG0Tests
{
	static IMainModel Boot()
	{
		Game.Boot(AppContext.BaseDirectory.TrimEnd('/', '\\'), Directory.CreateTempSubdirectory("calvoto-menu").FullName);
		return Game.MenuContext.injectionBinder.GetInstance<IMainModel>();
	}

	[Fact]
	public void MenuStartsAndChaptersSeeItsMainModel()
	{
		var model = Boot();

		Assert.Equal(5, model.ChapterCount);
		Assert.Same(Host.Find("MenuContextView"), CalvotoCameras.MenuContextView);
		Assert.Contains(Host.Find("MusicManager").GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "Music/Dialogs/Main_Theme");

		Game.RunChapter(0);
		var chapter = Host.Find("MainCanvas").GetComponent<G0ContextView>().context;
		Assert.Same(model, chapter.injectionBinder.GetInstance<IMainModel>());
		Assert.Equal(MenuStateEnum.InGame, CalvotoCameras.State);
		Assert.False(Host.Find("MenuContextView").activeSelf);
	}

	[Fact]
	public void G0ChapterPlaysItsSequencesThenTheNextChapterStarts()
	{
		var model = Boot();
		var file = DialogsModel.Load("G0_Intro");
		// The expected lines are every text of every Text action across all sequences of G0_Intro,
		// in file order.
		var expected = file.DialogSequences.SelectMany(s => s.DialogActions).Where(a => a.Type == ActionTypeEnum.Text).SelectMany(a => a.Texts).ToList();

		Game.RunChapter(0);
		Assert.Equal("Bureau", Host.Find("Background").GetComponent<Image>().sprite.name);
		Assert.True(Host.Find("Bureau_Elements").activeSelf);
		var text = Host.Find("DialogText").GetComponent<TextMeshProUGUI>();
		var shown = new List<string>();
		// Each simulated second records the dialog text when it is non-empty and differs from the
		// last recorded line, so a line still showing after a click is not counted twice. Clicks
		// stop once the chapter leaves 0, and 40 seconds caps the run.
		for (int i = 0; i < 40 && model.CurrentChapterId == 0; i++)
		{
			Host.Run(1f);
			if (text.text != string.Empty && (shown.Count == 0 || shown[shown.Count - 1] != text.text))
				shown.Add(text.text);
			if (model.CurrentChapterId == 0)
				Host.Click(Host.Find("Dialog_Image"));
		}

		Assert.Equal(expected, shown);
		Assert.Equal(1, model.CurrentChapterId);
		Assert.Null(Host.Find("MainCanvas"));
		Assert.NotNull(Host.Find("G1Camera"));
		Assert.Equal(MenuStateEnum.InGame, CalvotoCameras.State);
		Assert.Equal(0, model.SaveChapterId);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void G0SceneWithoutTheMenuPlaysTheDialogFileOfItsName()
	{
		// Game.Boot is not used here: the host is reset and both data paths point at a temporary
		// folder holding only Resources/XML/G0_Alone.xml.
		Host.Reset();
		Application.dataPath = Application.persistentDataPath = Directory.CreateTempSubdirectory("calvoto-g0").FullName;
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "XML"));
		File.WriteAllText(Path.Combine(Application.dataPath, "Resources", "XML", "G0_Alone.xml"), "<DialogsModel><Background>Rue</Background><Sequences><Sequence><Id>0</Id><Actions>"
			+ "<Action><Type>UnblockClicks</Type><Delay>-1</Delay></Action>"
			+ "<Action><Type>Text</Type><Element>CharacterTwo</Element><AnimationName>Talk</AnimationName><SpriteLocation>Sprites/Characters/Calvoto_Smile</SpriteLocation>"
			+ "<Texts><Text>Un</Text><Text>Deux</Text></Texts></Action>"
			+ "<Action><Type>HideInterrupt</Type></Action>"
			+ "<Action><Type>Text</Type><CharacterId>2</CharacterId><Element>CharacterTwo</Element><Texts><Text>Trois</Text></Texts></Action></Actions></Sequence></Sequences>"
			+ "<Characters><Character><Id>2</Id><Name>Calvoto</Name></Character></Characters></DialogsModel>");
		// Scene 2 is registered under the dialog file's name. The test expects the scene to play
		// that file and to take its background sprite from the Background element.
		SceneManager.Register(2, "G0_Alone", G0Scene.Build);
		SceneManager.LoadScene(2);

		Assert.Equal("Rue", Host.Find("Background").GetComponent<Image>().sprite.name);
		var text = Host.Find("DialogText").GetComponent<TextMeshProUGUI>();
		Host.Run(1f);
		Assert.Equal("Un", text.text);
		Host.Click(Host.Find("Dialog_Image"));
		var character = Host.Find("CharacterTwo").GetComponent<Image>();
		float lowest = 1f;
		// After the first click, 60 frames are stepped while recording the lowest alpha of
		// CharacterTwo. The test expects it to reach 0 and return to at least 0.99 by the time the
		// second line is shown.
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			lowest = Math.Min(lowest, character.color.a);
		}
		Assert.Equal("Deux", text.text);
		Assert.True(lowest <= 0f);
		Assert.True(character.color.a >= 0.99f);
		Host.Click(Host.Find("Dialog_Image"));
		Host.Run(1f);
		Assert.Equal("Trois", text.text);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void WonChapterGoesToTheNextForcedOrBackToTheMenu()
	{
		var model = Boot();

		Game.RunChapter(1);
		// Winning from chapter 1 moves to chapter 2 and saves it as the save chapter.
		model.WinGame();
		Assert.Equal(2, model.CurrentChapterId);
		Assert.NotNull(Host.Find("MainCanvas"));
		Assert.Null(Host.Find("G1Camera"));
		Assert.Equal(2, model.SaveChapterId);

		// A forced next chapter overrides the usual order and is cleared after use.
		model.ForceNextChapter = model.GetChapter(1);
		model.WinGame();
		Assert.Equal(1, model.CurrentChapterId);
		Assert.Null(model.ForceNextChapter);
		Assert.Null(Host.Find("MainCanvas"));

		// In Chapter flow, winning returns to the menu instead of going on.
		model.FlowType = GameFlowType.Chapter;
		model.WinGame();
		Assert.Equal(MenuStateEnum.Menu, CalvotoCameras.State);
		Assert.Null(Host.Find("G1Camera"));
		Assert.True(Host.Find("MenuContextView").activeSelf);

		model.FlowType = GameFlowType.Story;
		// In Story flow, winning chapter 4 sets the save chapter to -1 and returns to the menu.
		Game.RunChapter(4);
		model.WinGame();
		Assert.Equal(-1, model.SaveChapterId);
		Assert.Equal(MenuStateEnum.Menu, CalvotoCameras.State);
		Assert.Null(Host.Find("MainCanvas"));
		Assert.Empty(Host.Exceptions);
	}
}
