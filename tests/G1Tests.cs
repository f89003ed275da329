/*
 * Drives chapter 1 through scripted UI steps and checks its keyword model, article links, score
 * display and level files. Each test first calls Start, which boots the game into a fresh
 * temporary directory, runs chapter 1, takes the main and chapter models from their injection
 * binders and clicks through the opening dialog. Actions then go through Play as step strings such
 * as "link", "slide", "click" and "wait", and assertions read the models and named scene objects.
 * The shared "engine" collection keeps these tests from running in parallel with the other engine
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Calvoto.Example;
using G1.Calvoto;
using G1.Calvoto.constants;
using G1.Calvoto.model;
using G1.Calvoto.view.graph;
using Menu.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class G1Tests
{
	IMainModel main;
	ICalvotoModel model;
	TextMeshProUGUI article;

	/// <summary>
	/// Called by hand at the top of each test. The chapter model comes from the G1Camera context,
	/// so it can only be read after RunChapter(1).
	/// </summary>
	void Start()
	{
		Game.Boot(AppContext.BaseDirectory.TrimEnd('/', '\\'), Directory.CreateTempSubdirectory("calvoto-g1").FullName);
		main = Game.MenuContext.injectionBinder.GetInstance<IMainModel>();
		Game.RunChapter(1);
		model = Host.Find("G1Camera").GetComponent<CalvotoG1ContextView>().context.injectionBinder.GetInstance<ICalvotoModel>();
		article = Host.Find("ArticleText").GetComponent<TextMeshProUGUI>();
		EndDialog();
		EndDialog();
	}

	static void EndDialog()
	{
		Play("wait 3", "click Dialog_Image", "wait 0.5");
	}

	/// <summary>
	/// Finds the link whose text equals word and returns the vertex colour of its first character
	/// from the TextMeshPro mesh. It throws if no link matches.
	/// </summary>
	Color32 LinkColour(string word)
	{
		var info = article.textInfo;
		foreach (var link in info.linkInfo)
		{
			if (link.GetLinkText() != word)
				continue;
			var first = info.characterInfo[link.linkTextfirstCharacterIndex];
			return info.meshInfo[first.materialReferenceIndex].colors32[first.vertexIndex];
		}
		throw new InvalidOperationException("no link " + word);
	}

	static void Play(params string[] steps)
	{
		Script.Run(steps);
	}

	/// <summary>
	/// InvariantCulture keeps a decimal point, so 0.5f becomes "0.5" on any locale.
	/// </summary>
	static void Judge(string word, float complexity)
	{
		Play("link ArticleText " + word, "slide ComplexitySlider " + complexity.ToString(CultureInfo.InvariantCulture), "click ComplexityValidate", "wait 1");
	}

	string Dialog()
	{
		return Host.Find("DialogText").GetComponent<TextMeshProUGUI>().text;
	}

	[Fact]
	public void KeywordsFoundInTheirRangeScoreAndTheLastOneWinsTheChapter()
	{
		Start();
		Assert.Equal("La Gazette du Vent", Host.Find("ArticleTitleText").GetComponent<Text>().text);

		// The combo starts at 1, so énergie's 1000 band scores 1000 and the combo rises to 2.
		// éoliennes then adds 5000 × 2 = 10000, giving 11000 and combo 3. mégawattheure adds 10000
		// × 3 = 30000, giving 41000.
		Judge("énergie", 0.1f);
		Assert.Single(model.KeywordsFound);
		Assert.Equal(1000u, model.Score);
		Assert.Equal(2u, model.ComboMultiplier);
		Assert.Equal("Encyclopédie de l'énergie", Host.Find("ArticleTitleText").GetComponent<Text>().text);

		Judge("éoliennes", 0.5f);
		Assert.Equal(11000u, model.Score);
		Assert.Equal("SCORE : 11000", Host.Find("Score").GetComponent<TextMeshProUGUI>().text);
		Assert.Equal("x3", Host.Find("Combo").GetComponent<TextMeshProUGUI>().text);

		Judge("mégawattheure", 0.9f);
		Assert.Equal(41000u, model.Score);
		Assert.True(model.HasWon);
		Assert.True(Host.Find("VictoryFeedback").activeSelf);
		Assert.Equal("Bravo, tu as trouvé tous les mots-clés !", Dialog());

		// Dismissing the victory dialog ends the chapter: chapter 2 becomes current, the score is
		// stored as the G1 maximum and the G1 camera is removed.
		EndDialog();
		Assert.Equal(2, main.CurrentChapterId);
		Assert.Equal(41000, main.Config.MaxScoreG1);
		Assert.Null(Host.Find("G1Camera"));
	}

	[Fact]
	public void ScoreIsTheComplexityBandTimesTheCombo()
	{
		Start();
		var bands = new List<int>();
		foreach (var id in new uint[] { 1, 2, 3 })
			bands.Add(G1Constants.GetScoreGainedByKeywordFound(model.GetKeyword(id)));
		Assert.Equal(new List<int> { 1000, 5000, 10000 }, bands);

		// With the combo forced to 3, énergie's 1000 band scores 3 × 1000 = 3000, and the combo
		// steps to 4.
		model.ComboMultiplier = 3;
		Judge("énergie", 0.2f);
		Assert.Equal(3000u, model.Score);
		Assert.Equal(4u, model.ComboMultiplier);
	}

	[Fact]
	public void WrongComplexityFailsWithTheTooHighOrTooLowDialog()
	{
		Start();
		model.ComboMultiplier = 3;
		// 0.9 is outside énergie's range, so nothing is found, the combo falls back to 1, one
		// fault is counted and the panel closes.
		Judge("énergie", 0.9f);
		Assert.Empty(model.KeywordsFound);
		Assert.Equal(1u, model.ComboMultiplier);
		Assert.Equal(1u, model.NbFaults);
		Assert.Equal("Ce mot est plus général que ça.", Dialog());
		Assert.False(Host.Find("ComplexityPanel").activeSelf);

		EndDialog();
		// énergie at 0.2 is found, but 0.2 is below éoliennes' range, so the other dialog appears
		// and the found list stays at one.
		Judge("énergie", 0.2f);
		Judge("éoliennes", 0.2f);
		Assert.Single(model.KeywordsFound);
		Assert.Equal("Ce mot est plus spécialisé que ça.", Dialog());
	}

	[Fact]
	public void NotAKeywordGreysItsLinkAndTheSliderColoursTheKeyword()
	{
		Start();
		var colours = model.LevelColors;
		Play("link ArticleText vent", "wait 0.5");
		Assert.Equal("Ce mot n'est pas un mot-clé.", Dialog());
		Assert.Equal((Color32)colours.Disabled, LinkColour("vent"));
		Assert.False(Host.Find("ComplexityPanel").activeSelf);
		EndDialog();

		// Picking a non-keyword after énergie shows the same dialog but leaves énergie selected
		// with the panel open. Sliding then colours énergie and not vent.
		Play("link ArticleText énergie", "link ArticleText vent", "wait 0.5");
		Assert.Equal("Ce mot n'est pas un mot-clé.", Dialog());
		EndDialog();

		Assert.True(Host.Find("ComplexityPanel").activeSelf);
		Assert.Equal("énergie", Host.Find("SelectedWord").GetComponent<TextMeshProUGUI>().text);
		Play("slide ComplexitySlider 0.25");
		Assert.Equal((Color32)colours.GetLerped(0.25f), LinkColour("énergie"));
		Assert.NotEqual((Color32)colours.GetLerped(0.25f), LinkColour("vent"));

		// Once validated, a found keyword is coloured at the lerp of its MediumComplexity rather
		// than the slider value, and keywords not yet found keep the Default colour.
		Play("click ComplexityValidate", "wait 0.2");
		Assert.Equal(new[] { model.GetKeyword(1u) }, model.KeywordsFound);
		Assert.Equal((Color32)colours.GetLerped(model.GetKeyword(1u).MediumComplexity), LinkColour("énergie"));
		Assert.Equal((Color32)colours.Default, LinkColour("éoliennes"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ArticleLinksCountTheKeywordsNotFoundAndAFindShowsItsNode()
	{
		Start();
		var links = new List<string> { "énergie", "éoliennes", "vent" };
		// Counts the listed links that name keywords not yet found: énergie and éoliennes give 2,
		// and vent is not counted. After énergie is found the count is 1 and graph node 1 becomes
		// visible.
		Assert.Equal(2, model.CheckArticleLinks(links));
		var node = Host.Find("GraphCanvas").GetComponent<GraphCanvasView>().GetNode(1);
		Assert.False(node.Visible);

		Judge("énergie", 0f);
		Assert.Equal(1, model.CheckArticleLinks(links));
		Assert.True(node.Visible);
		Assert.Equal(1, model.CurrentArticle.KeywordId);
		Assert.Equal("1", Host.Find("RemainingKeywords").GetComponent<TextMeshProUGUI>().text);
	}

	[Fact]
	public void LevelSavedFromTheGraphEditorLoadsBackTheSame()
	{
		Start();
		// Saving, reloading and saving again must produce identical text, so the graph editor
		// format round-trips without drift.
		var level = CalvotoLevel.Load("G1_Level");
		var dir = Directory.CreateTempSubdirectory("calvoto-level").FullName;
		level.SaveFromGraphEditor(Path.Combine(dir, "a.xml"));
		var back = CalvotoLevel.LoadFromGraphEditor(Path.Combine(dir, "a.xml"));
		back.SaveFromGraphEditor(Path.Combine(dir, "b.xml"));

		Assert.Equal(File.ReadAllText(Path.Combine(dir, "a.xml")), File.ReadAllText(Path.Combine(dir, "b.xml")));
		Assert.Equal(level.Articles[1].ArticleContent, back.Articles[1].ArticleContent);
		Assert.Equal(3, back.GraphTemplate.Nodes.Count);
		Assert.Equal(0.7f, back.Keywords[2].MinimumComplexity);
	}
}
