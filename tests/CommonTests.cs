using System;
using System.Collections.Generic;
using System.IO;
using Common.dialog.model;
using Common.dialog.model.xml;
using Common.dialog.view;
using Common.dialog.view.text;
using Common.mousetracking;
using Menu.constant;
using Menu.model;
using Menu.model.xml;
using Menu.signals.crosscontext;
using Menu.signals.mediate;
using Scripts.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class CommonTests
{
	/// <summary>
	/// Resets the host, reads game data from the test build folder and gives each test a new
	/// temporary save folder, so saves never carry over from one test to the next.
	/// </summary>
	static void Boot()
	{
		Host.Reset();
		Application.dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
		Application.persistentDataPath = Directory.CreateTempSubdirectory("calvoto-common").FullName;
	}

	static CalvotoMainModel NewMainModel()
	{
		return new CalvotoMainModel { configSignal = new ConfigSignal(), winGameSignal = new WinGameSignal(), contextView = new GameObject("MenuContextView") };
	}

	[Fact]
	public void MainModelConfigIsLoadedSavedAndReset()
	{
		Boot();
		var model = NewMainModel();
		CalvotoConfig sent = null;
		model.configSignal.AddListener(c => sent = c);
		model.Initialize();

		Assert.Same(model.Config, sent);
		Assert.Equal(5, model.ChapterCount);
		Assert.Equal("G1_Level", model.GetChapter(1).XmlFile);
		Assert.True(model.GetChapter(4).IsLastChapter);
		Assert.Same(model.contextView, CalvotoCameras.MenuContextView);
		// Chapter 0 counts as being in a dialog. IsNextChapterG0 is false there and true once the
		// current chapter is 1.
		model.CurrentChapterId = 0;
		Assert.True(model.IsInDialog);
		Assert.False(model.IsNextChapterG0);
		model.CurrentChapterId = 1;
		Assert.True(model.IsNextChapterG0);

		model.SaveChapterId = 2;
		// Best values are kept, so 50 followed by 10 leaves the maximum at 50. Each update is
		// already on disk, since Load reads it back.
		model.UpdateMaxG1Score(50);
		model.UpdateMaxG1Score(10);
		model.UpdateMinG2Time(120f);
		model.UpdateMaxG2Errors(3);
		var saved = CalvotoConfig.Load();
		Assert.Equal(2, saved.CurrentChapter);
		Assert.Equal(50, saved.MaxScoreG1);
		Assert.Equal(120f, saved.MinTimeG2);
		Assert.Equal(3f, saved.MaxErrorsG2);
		Assert.Equal(5, saved.Chapters.Count);

		// Volume and mute are read from PlayerPrefs on every call, so later pref changes show at
		// once: music volume 1 becomes 0.5, and SFX enabled at 0 means muted.
		Assert.Equal(1f, saved.GetVolume(VolumeType.Music));
		Assert.False(saved.GetMute(VolumeType.SFX));
		PlayerPrefs.SetFloat(CalvotoConfig.PLAYERPREFS_MUSICVOLUME, 0.5f);
		PlayerPrefs.SetFloat(CalvotoConfig.PLAYERPREFS_ENABLESFX, 0);
		Assert.Equal(0.5f, saved.GetVolume(VolumeType.Music));
		Assert.True(saved.GetMute(VolumeType.SFX));

		// Resetting sets the chapter back to -1 and the scores to 0, and sends the config again,
		// so the listener holds the current one.
		model.ResetConfig();
		Assert.Equal(-1, model.SaveChapterId);
		Assert.Equal(0, model.Config.MaxScoreG1);
		Assert.Same(model.Config, sent);
	}

	[Fact]
	public void MusicManagerPlaysMutesAndSounds()
	{
		Boot();
		CalvotoConfig.Load();
		var theme = new AudioClip { name = "Main_Theme" };
		var layer = new AudioClip { name = "Layer" };
		var choc = new AudioClip { name = "G0_MES_Choc" };
		Resources.Register("Music/Dialogs/Main_Theme", theme);
		Resources.Register("Music/G2/Layer", layer);
		Resources.Register("Sounds/G0_MES_Choc", choc);

		// The manager's sources are used by index: 0 is the main music, 1 the secondary layer and
		// 2 the one-shot sounds.
		var music = Singleton<MusicManager>.Instance;
		Assert.Same(music, MusicManager.Instance);
		var sources = music.GetComponents<AudioSource>();
		music.LaunchMusic("Music/Dialogs/Main_Theme");
		Assert.Same(theme, sources[0].clip);
		Assert.True(sources[0].isPlaying);
		Assert.Equal(1f, sources[0].volume);

		// An unregistered path is tried first. The registered launch after it leaves its clip on
		// the secondary source at volume 0.
		music.LaunchMusic("Music/G2/Unregistered", (int)AudioLayersEnum.Secondary);
		music.LaunchMusic("Music/G2/Layer", (int)AudioLayersEnum.Secondary, 1f, false);
		Assert.Same(layer, sources[1].clip);
		Assert.Equal(0f, sources[1].volume);
		music.Mute(true, (int)AudioLayersEnum.Secondary, 0f);
		Assert.True(sources[1].mute);
		// Unmuting uses a 0.5 second fade: 0.2 seconds in, the volume is partway up, and after 0.7
		// seconds in all it has reached 1.
		music.Mute(false, (int)AudioLayersEnum.Secondary, 0.5f);
		Assert.False(sources[1].mute);
		Host.Run(0.2f);
		Assert.InRange(sources[1].volume, 0.1f, 0.9f);
		Host.Run(0.5f);
		Assert.Equal(1f, sources[1].volume);

		// Only the registered sound is played as a one-shot, and the unregistered path adds
		// nothing.
		music.LaunchSound(SoundsEnum.G0_MES_Choc);
		music.LaunchSound("Sounds/Unregistered");
		Assert.Equal(new[] { choc }, sources[2].OneShots);

		// With music disabled in PlayerPrefs, SetNormalMaxVolume mutes the main source.
		PlayerPrefs.SetFloat(CalvotoConfig.PLAYERPREFS_ENABLEMUSIC, 0);
		music.SetNormalMaxVolume();
		Assert.True(sources[0].mute);

		var stopped = false;
		// A fading stop calls the callback within 1.2 seconds and leaves both music sources
		// stopped.
		music.StopMusic(true, () => stopped = true);
		Host.Run(1.2f);
		Assert.True(stopped);
		Assert.False(sources[0].isPlaying);
		Assert.False(sources[1].isPlaying);
		// The host recorded no exception, including for the unregistered paths.
		Assert.Empty(Host.Exceptions);
	}

	/// <summary>
	/// The scalers read the width of the reference resolution, and 1920 selects the ranges used
	/// below.
	/// </summary>
	static GameObject Canvas(float width)
	{
		var canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(width, 1080);
		return canvas;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	[Fact]
	public void TextScalersPickTheSizeOfTheResolution()
	{
		Boot();
		new GameObject("Camera").AddComponent<Camera>();
		var canvas = Canvas(1920);
		var text = Child<Text>(canvas, "Text");
		// 1920 falls in the second range, 1281 to 1920, which gives 30.
		text.gameObject.AddComponent<TextScaler>().sizes = new List<FontSizePerResolution> {
			new FontSizePerResolution { MinResolution = 0, MaxResolution = 1280, FontSize = 20 },
			new FontSizePerResolution { MinResolution = 1281, MaxResolution = 1920, FontSize = 30 } };
		var tmp = Child<TextMeshProUGUI>(canvas, "Tmp");
		tmp.gameObject.AddComponent<TextMeshProScaler>().sizes = new List<FontSizePerResolution> {
			new FontSizePerResolution { MinResolution = 1280, MaxResolution = 1920, FontSize = 40 } };
		var dialog = Child<TextMeshProUGUI>(canvas, "Dialog");
		var scaler = dialog.gameObject.AddComponent<DialogScaler>();
		scaler.sizes.Add(new FontSizePerResolutionDialogView { MinResolution = 1280, MaxResolution = 1920, FontSize = 50, FontSizeSmall = 25 });
		var counted = Child<Text>(canvas, "Counted");
		counted.text = "Une phrase";
		// "Une phrase" has 10 characters, which falls in 6 to 50, so 28 is chosen.
		counted.gameObject.AddComponent<TextScalerWithCharacterCount>().sizes = new List<FontSizePerResolutionAndCharacterCount> {
			new FontSizePerResolutionAndCharacterCount { MinResolution = 0, MaxResolution = 4000, CharacterCounts = new List<FontSizePerCharacterCount> {
				new FontSizePerCharacterCount { MinCharacterCount = 0, MaxCharacterCount = 5, FontSize = 36 },
				new FontSizePerCharacterCount { MinCharacterCount = 6, MaxCharacterCount = 50, FontSize = 28 } } } };

		Host.Frame();
		Assert.Equal(30, text.fontSize);
		Assert.Equal(40f, tmp.fontSize);
		// The dialog scaler turns on auto-sizing and sets the maximum size: 50 normally and 25
		// once State is Small, with no frame needed in between.
		Assert.True(dialog.enableAutoSizing);
		Assert.Equal(50f, dialog.fontSizeMax);
		scaler.State = DialogViewState.Small;
		Assert.Equal(25f, dialog.fontSizeMax);
		Assert.Equal(28, counted.fontSize);
	}

	[Fact]
	public void AutoSizeTMPFieldsSetsTheSmallestSize()
	{
		Boot();
		var group = new GameObject("Group");
		var first = Child<TextMeshProUGUI>(group, "First");
		first.text = "Un titre court";
		var hidden = new GameObject("Hidden");
		hidden.transform.SetParent(group.transform, false);
		var second = Child<TextMeshProUGUI>(hidden, "Second");
		second.text = "Un texte bien plus long, qui demande une police plus petite.";
		first.rectTransform.sizeDelta = second.rectTransform.sizeDelta = new Vector2(200, 100);
		hidden.SetActive(false);
		var auto = group.AddComponent<AutoSizeTMPFields>();
		// The list covers a field under an inactive parent and also a null entry.
		auto.TMP_To_Check = new List<TextMeshProUGUI> { first, second, null };

		// On the first frame the inactive parent is switched on while the group is hidden at alpha
		// 0.
		Host.Frame();
		Assert.True(hidden.activeSelf);
		Assert.Equal(0f, group.GetComponent<CanvasGroup>().alpha);
		// Four frames later both fields share the size 25, auto-sizing is off, the parent is
		// inactive again and the group is visible.
		for (int i = 0; i < 4; i++)
			Host.Frame();
		Assert.Equal(25f, first.fontSize);
		Assert.Equal(25f, second.fontSize);
		Assert.False(first.enableAutoSizing);
		Assert.False(hidden.activeSelf);
		Assert.Equal(1f, group.GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void CursorHelpImageFollowsTheHoverAndItsToggle()
	{
		Boot();
		// A prefab registered under Prefab/MouseTracker. MouseTrackingImage creates the tracker
		// from it on the first frame, and the tracker stays inactive until hovered.
		var trackerPrefab = Host.Prefab("MouseTracker");
		trackerPrefab.AddComponent<Image>();
		Resources.Register("Prefab/MouseTracker", trackerPrefab);
		var canvas = Canvas(1920);
		canvas.AddComponent<MouseTrackingImage>();
		Host.Frame();
		var tracker = canvas.GetComponentInChildren<Image>(true);
		Assert.False(tracker.gameObject.activeSelf);

		var sprite = new Sprite();
		var button = Child<Image>(canvas, "Button").gameObject;
		button.AddComponent<AddMouseImage>().SpriteToAdd = sprite;
		// Hovering an AddMouseImage object shows the tracker with that object's sprite, and each
		// frame moves the tracker to the mouse position.
		Host.Enter(button);
		Assert.True(tracker.gameObject.activeSelf);
		Assert.Same(sprite, tracker.sprite);
		Input.mousePosition = new Vector3(300, 200, 0);
		Host.Frame();
		Assert.Equal(300f, tracker.transform.position.x);
		Assert.Equal(200f, tracker.transform.position.y);
		Host.Exit(button);
		Assert.False(tracker.gameObject.activeSelf);

		// A toggle named AideCurseur, on by default. Switching it off disables the help image, so
		// hovering no longer shows the tracker.
		var toggle = Child<Toggle>(canvas, "AideCurseur");
		toggle.gameObject.AddComponent<DisableMouseImageToggle>();
		Assert.True(toggle.isOn);
		toggle.isOn = false;
		Assert.False(DisableMouseImage.Enabled);
		Host.Enter(button);
		Assert.False(tracker.gameObject.activeSelf);

		// After a host reset, with the save folder put back, the help image stays off and
		// PlayerPrefs still hold 0 for it.
		var save = Application.persistentDataPath;
		Host.Reset();
		Application.persistentDataPath = save;
		Assert.False(DisableMouseImage.Enabled);
		Assert.Equal(0f, PlayerPrefs.GetFloat(CalvotoConfig.PLAYERPREFS_AIDECURSEUR, 1f));
	}

	[Fact]
	public void HoverComponentsSwapSpritesAndColours()
	{
		Boot();
		Sprite idle = new Sprite(), hover = new Sprite();
		var title = new GameObject("Title");
		var titleImage = title.AddComponent<Image>();
		var label = Child<TextMeshProUGUI>(title, "Label");
		var button = new GameObject("Button");
		// Hovering the button shows the selected sprite on its title and makes the label cyan.
		// Leaving restores the unselected sprite and white.
		var hoverButton = button.AddComponent<PointerHoverButtons>();
		hoverButton.ButtonTitle = title;
		hoverButton.ButtonSpriteSelected = hover;
		hoverButton.ButtonSpriteUnselected = idle;
		Host.Enter(button);
		Assert.Same(hover, titleImage.sprite);
		Assert.Equal(Color.cyan, label.color);
		Host.Exit(button);
		Assert.Same(idle, titleImage.sprite);
		Assert.Equal(Color.white, label.color);

		var panel = new GameObject("DialogPanel");
		var panelImage = panel.AddComponent<Image>();
		var dialogPanel = panel.AddComponent<DialogPanelImage>();
		dialogPanel.IdleSprite = idle;
		dialogPanel.HoverSprite = hover;
		// With ReactToMouse off, hovering keeps the idle sprite. Turning it on while the pointer
		// is still over the panel switches to the hover sprite at once.
		dialogPanel.ReactToMouse = false;
		Host.Enter(panel);
		Assert.Same(idle, panelImage.sprite);
		dialogPanel.ReactToMouse = true;
		Assert.Same(hover, panelImage.sprite);
		Host.Exit(panel);
		Assert.Same(idle, panelImage.sprite);
	}

	[Fact]
	public void DelayAnimationAndActivateSpriteRunOnAnimationEvents()
	{
		Boot();
		var flash = new GameObject("Flash");
		flash.tag = "Flash";
		flash.AddComponent<Animator>();
		flash.AddComponent<Image>().enabled = false;
		flash.AddComponent<ActivateSprite>();
		flash.GetComponent<Animator>().AddEvent("1", "ActivateImage");

		var icon = new GameObject("EfficiencyMajor_Challenge");
		var iconImage = icon.AddComponent<Image>();
		var iconAnimator = icon.AddComponent<Animator>();
		icon.AddComponent<ActivateSprite>();
		iconAnimator.AddEvent("Highlight", "DeactivateImage");
		var delay = icon.AddComponent<DelayAnimation>();
		Assert.Same(delay, DelayAnimation.Instance);

		// Highlight starts after 0.5 seconds, so nothing has changed at 0.3. By 0.7 the flash
		// image is on, and the icon's image and animator are off.
		delay.LaunchDelayAnim("Highlight", 0.5f);
		Host.Run(0.3f);
		Assert.True(iconImage.enabled);
		Host.Run(0.4f);
		Assert.True(flash.GetComponent<Image>().enabled);
		Assert.False(iconImage.enabled);
		Assert.False(iconAnimator.enabled);

		var order = new List<string>();
		// Waits run one after another: first fires at 0.2 and second at 0.2 + 0.1 = 0.3. So after
		// 0.25 only first has run, and after 0.45 both have.
		delay.Wait(() => order.Add("first"), 0.2f);
		delay.Wait(() => order.Add("second"), 0.1f);
		Host.Run(0.25f);
		Assert.Equal(new[] { "first" }, order);
		Host.Run(0.2f);
		Assert.Equal(new[] { "first", "second" }, order);
		// KillAll drops the pending wait, so nothing more is added.
		delay.Wait(() => order.Add("killed"), 0.1f);
		delay.KillAll();
		Host.Run(0.3f);
		Assert.Equal(2, order.Count);
	}

	[Fact]
	public void DialogsModelLoadsADialogFileFromAPath()
	{
		Boot();
		var path = Path.Combine(Application.persistentDataPath, "TestDialog.xml");
		// A small dialog file with one sequence, holding a Text action by character 1 and a Shake
		// action on channel 1.
		File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><!DOCTYPE DialogsModel><DialogsModel><Background>Bureau</Background>"
			+ "<Sequences><Sequence><Id>0</Id><Actions><Action><Type>Text</Type><CharacterId>1</CharacterId><Delay>-1</Delay><Texts><Text>Bonjour</Text></Texts></Action>"
			+ "<Action><Type>Shake</Type><StrengthScreenshake>2</StrengthScreenshake><MusicToLaunch>Music/G0</MusicToLaunch><Channel>1</Channel></Action></Actions></Sequence></Sequences>"
			+ "<Characters><Character><Id>1</Id><Name>Altheia</Name></Character></Characters></DialogsModel>");

		var dialogs = DialogsModel.LoadPath(path);
		Assert.Equal("Bureau", dialogs.Background);
		var sequence = dialogs.GetDialog(0);
		Assert.Equal("Altheia", sequence.GetCharacterName(1));
		Assert.Equal(2, sequence.DialogActions.Count);
		Assert.Equal(new[] { "Bonjour" }, sequence.DialogActions[0].Texts);
		Assert.Equal(-1f, sequence.DialogActions[0].Delay);
		Assert.Equal(ActionTypeEnum.Shake, sequence.DialogActions[1].Type);
		Assert.Equal(1, sequence.DialogActions[1].Channel);
	}
}
