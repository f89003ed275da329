/*
 * Drives chapter 3, where article paragraphs are linked and judged with a rule and sub-rule. It
 * checks binders found, errors, hints, sources and end-of-level results. Boot starts the game in a
 * fresh temporary directory, runs chapter 3, takes the model from the G2Camera context and lets
 * Play click through the opening dialogs. Tests alternate scripted steps with Play so that any
 * dialog a step starts is dismissed before the next one.
 */
using System;
using System.IO;
using System.Linq;
using Calvoto.Example;
using Common.dialog.model.xml;
using Common.dialog.view;
using G2.Calvoto;
using G2.Calvoto.model;
using Menu.model;
using TMPro;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class G2Tests
{
	/// <summary>
	/// Each constant is a Script step that links the paragraph with that text in ArticleContent.
	/// The tests pair B101 with binder 101.
	/// </summary>
	const string B101 = "link ArticleContent Le maire a promis 300 places de parking, puis 30 dans le même discours.";
	const string B102 = "link ArticleContent Un internaute anonyme dit avoir lu l'arrêté interdisant les vélos.";
	const string B201 = "link ArticleContent L'interdiction serait prouvée par un document que personne n'a vu.";

	IMainModel main;

	IG2Model Boot()
	{
		Game.Boot(AppContext.BaseDirectory.TrimEnd('/', '\\'), Directory.CreateTempSubdirectory("calvoto-g2").FullName);
		main = Game.MenuContext.injectionBinder.GetInstance<IMainModel>();
		Game.RunChapter(3);
		var model = Host.Find("G2Camera").GetComponent<CalvotoG2ContextView>().context.injectionBinder.GetInstance<IG2Model>();
		Play();
		return model;
	}

	/// <summary>Runs the game, clicking through each dialog line, until no dialog has run for 6 seconds.</summary>
	static void Play()
	{
		// Each simulated second, a running dialog is clicked and idle is set to -1, which the loop
		// increment brings back to 0. The 120-second cap stops a dialog that never ends.
		for (int idle = 0, second = 0; idle < 6 && second < 120; idle++, second++)
		{
			Host.Run(1f);
			if (DialogView.IsRunning)
			{
				idle = -1;
				Host.Click(Host.Find("Dialog_Image"));
			}
		}
	}

	static string Text(string name)
	{
		return Host.Find(name).GetComponent<TMP_Text>().text;
	}

	static string Line(uint id)
	{
		// Reloads the dialog file on every call and returns the first text of the first action of
		// dialog id.
		return DialogsModel.Load("G2_Level-dialog").GetDialog(id).DialogActions[0].Texts[0];
	}

	[Fact]
	public void BinderFoundWithItsSubRuleThenTheLevelEndsInWinGame()
	{
		var model = Boot();

		// Finding 102 with Rule1/SubRule11 and then 101 with Rule2/SubRule21 defeats the first
		// source and moves on to source 2.
		Script.Run(new[] { B102, "wait 1", "click Rule1", "click SubRule11" });
		Play();
		Script.Run(new[] { B101, "wait 1", "click Rule2", "click SubRule21" });
		Assert.Contains(model.GetBinder(101u), model.FoundBinders);
		Assert.True(Host.Find("FeedbackSuccessMajor").activeSelf);
		Play();
		Assert.True(Host.Find("SourceDefeated").activeSelf);
		Assert.Equal(2u, model.CurrentSource.Id);

		Script.Run(new[] { B201, "wait 1", "click Rule3", "click SubRule31" });
		Play();
		Assert.True(Host.Find("Achievements").activeSelf);
		Assert.Equal("0 / 3", Text("ErrorsText"));
		Assert.Equal("2", Text("MajorFoundText"));
		Assert.True(Host.Find("BindersMedal").activeSelf);
		var sprint = Text("SprintText");
		// Closing the achievements ends the level: chapter 4 becomes current, and the error count
		// and best time are stored. The sprint text starts with the whole seconds of that time.
		Script.Run(new[] { "click AchievementsClose" });
		Assert.Equal(4, main.CurrentChapterId);
		Assert.Equal(0, main.Config.MaxErrorsG2);
		Assert.InRange(main.Config.MinTimeG2, 1f, 3599f);
		Assert.StartsWith(Mathf.FloorToInt(main.Config.MinTimeG2) + "s / ", sprint);
		Assert.Null(Host.Find("G2Camera"));
	}

	[Fact]
	public void WrongSubRuleCountsAnErrorAndPlaysAFailLine()
	{
		var model = Boot();

		// Binder 101 judged with the first rule is a wrong pair, so one error is counted and one
		// of two fail lines is shown.
		Script.Run(new[] { B101, "wait 1", "click Rule1", "click SubRule11", "wait 3" });
		Assert.Equal(1, model.TotalErrors);
		Assert.Contains(Text("DialogText"), new[] { Line(30), Line(31) });
		Assert.Equal("1", Text("FaultsText"));
		Assert.Empty(model.FoundBinders);
	}

	[Fact]
	public void SubRuleWithNoParagraphSelectedRaisesTheErrorFeedback()
	{
		var model = Boot();

		// Clicking SelectedElement after the link leaves no paragraph selected. The sub-rule then
		// only raises the error feedback and counts no error.
		Script.Run(new[] { B101, "wait 1", "click SelectedElement", "click Rule2", "click SubRule21" });
		Assert.Null(model.CurrentBinder);
		Assert.True(Host.Find("ErrorFeedback").activeSelf);
		Assert.Equal(0, model.TotalErrors);
		Assert.Empty(model.FoundBinders);
	}

	[Fact]
	public void HintPlaysTheNextCriticalBinderNotFound()
	{
		var model = Boot();

		// After 10 seconds the hint plays dialog 12. The source's next critical binder is 101
		// until 101 is added as found, and then it is null.
		Script.Run(new[] { "wait 10", "click HintButton", "wait 3" });
		Assert.Equal(Line(12), Text("DialogText"));
		Assert.Equal(101u, model.CurrentSource.NextCriticalBinder.Id);
		model.CurrentSource.AddFoundBinder(model.GetBinder(101u));
		Assert.Null(model.CurrentSource.NextCriticalBinder);
	}

	[Fact]
	public void NextSourceIsNullAfterTheLastSource()
	{
		var model = Boot();

		Assert.Same(model.GetSource(2), model.NextSource);
		model.CurrentSource = model.GetSource(2);
		Assert.Null(model.NextSource);
	}

	[Fact]
	public void DisableRulesForCurrentSourceSetsEachRuleFromTheSource()
	{
		var model = Boot();

		Assert.Equal(new[] { true, true, false }, model.Rules.Select(rule => rule.Enabled));
		model.CurrentSource = model.GetSource(2);
		model.DisableRulesForCurrentSource();
		Assert.All(model.Rules, rule => Assert.True(rule.Enabled));
	}
}
