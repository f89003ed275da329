/*
 * Checks that HA.I calls made during a menu session become xAPI statements saved to a local JSON
 * file, and that their actor and device data follow the weak-anonymity setting in PlayerPrefs.
 * Session boots the game in a new temporary data folder and returns what was saved. The test runs
 * it first without the setting, then with the setting at 1.
 */
using System;
using System.IO;
using Calvoto.Example;
using Common.analytics;
using Menu.model.xml;
using Newtonsoft.Json.Linq;
using TinCanUnity;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the engine collection run one at a time, because they share the static host,
/// PlayerPrefs and data paths.
/// </summary>
[Collection("engine")]
public class AnalyticsTests
{
	/// <summary>Starts the menu on a new save, with the analytics setting saved in PlayerPrefs if given, and returns the statements of the session.</summary>
	static JArray Session(int? useAnalytics)
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory("calvoto-analytics").FullName;
		string file = Path.Combine(Application.persistentDataPath, "calvoto-statements.json");
		// The file is removed after a first save, so the file parsed at the end is the one written
		// by this session's last SaveLocal.
		LearningAnalytics.SaveLocal();
		File.Delete(file);
		if (useAnalytics.HasValue)
		{
			PlayerPrefs.SetInt(CalvotoConfig.PLAYERPREFS_ISWEAKANONYM, useAnalytics.Value);
			PlayerPrefs.Save();
		}
		LearningAnalytics.currentUserID = null;

		Game.Boot(AppContext.BaseDirectory.TrimEnd('/', '\\'), Application.persistentDataPath);
		// These are four calls, and with the game start statement that comes first they make the
		// five statements counted below.
		HA.I.CalvotoNextChapter("G0_Intro", "G1_Keywords");
		HA.I.CalvotoClickOnRule(3, 1, 7, true, false);
		HA.I.CalvotoClickOnHint(4);
		HA.I.CalvotoClickOnHint(5);
		LearningAnalytics.SaveLocal();
		return JArray.Parse(File.ReadAllText(file));
	}

	[Fact]
	public void HACallsAreSavedAsXApiStatementsWithTheActorOfTheAnonymitySetting()
	{
		JArray saved = Session(null);
		Assert.Equal(5, saved.Count);
		const string ext = "http://games-studio.example/xapi/extension/";
		Assert.Equal("http://activitystrea.ms/schema/1.0/start", (string)saved[0]["verb"]["id"]);
		Assert.Equal("http://games-studio.example/xapi/activity/game", (string)saved[0]["object"]["id"]);

		JToken chapter = saved[1];
		Assert.Equal(LearningAnalytics.currentUserGUID, (string)chapter["actor"]["name"]);
		Assert.Equal(LearningAnalytics.currentUserGUID, (string)chapter["actor"]["account"]["name"]);
		Assert.Equal("calvoto://", (string)chapter["actor"]["account"]["homePage"]);
		Assert.Null(chapter["actor"]["mbox"]);
		Assert.Equal("http://activitystrea.ms/schema/1.0/start", (string)chapter["verb"]["id"]);
		Assert.Equal("http://games-studio.example/xapi/activity/chapter", (string)chapter["object"]["id"]);
		Assert.Equal("G0_Intro", (string)chapter["object"]["definition"]["extensions"][ext + "current-chapter-name"]);
		Assert.Equal("G1_Keywords", (string)chapter["object"]["definition"]["extensions"][ext + "next-chapter-name"]);
		Assert.NotNull(chapter["timestamp"]);

		// With the setting at 1, the actor is named by the device identifier and has an mbox built
		// from it, with no account.
		saved = Session(1);
		string player = SystemInfo.deviceUniqueIdentifier;
		Assert.Equal(5, saved.Count);
		Assert.Equal(player, (string)saved[0]["actor"]["name"]);
		JToken rule = saved[2];
		Assert.Equal(player, (string)rule["actor"]["name"]);
		Assert.Equal("mailto:" + player + "@calvoto.games-studio.example", (string)rule["actor"]["mbox"]);
		Assert.Null(rule["actor"]["account"]);
		Assert.Equal("http://future-learning.info/xAPI/verb/pressed", (string)rule["verb"]["id"]);
		Assert.Equal("http://games-studio.example/xapi/activity/rule", (string)rule["object"]["id"]);
		JToken ruleExtensions = rule["object"]["definition"]["extensions"];
		// The rule click (3, 1, 7, true, false) is saved as rule 3, paragraph 7 and success true.
		Assert.Equal("3", (string)ruleExtensions[ext + "rule-id"]);
		Assert.Equal("7", (string)ruleExtensions[ext + "paragraph-id"]);
		Assert.True((bool)ruleExtensions[ext + "sucess"]);
		Assert.Equal("4", (string)saved[3]["object"]["definition"]["extensions"][ext + "binder-id"]);
		Assert.Equal("5", (string)saved[4]["object"]["definition"]["extensions"][ext + "binder-id"]);

		JObject device = LearningAnalyticsStatementsCalvoto.CalvotoStartChapter("G1_Keywords").context.extensions;
		Assert.Equal(SystemInfo.deviceModel, (string)device[StatementsExtensionIDs.DEVICE_MODEL_EXTENSION.uri.ToString()]);
		// Once isWeakAnonym is false, the device name is left out and the model is sent as its
		// SHA-256 hash keyed by hashKeyForDeviceID.
		LearningAnalytics.isWeakAnonym = false;
		device = LearningAnalyticsStatementsCalvoto.CalvotoStartChapter("G1_Keywords").context.extensions;
		Assert.Null(device[StatementsExtensionIDs.DEVICE_NAME_EXTENSION.uri.ToString()]);
		Assert.Equal(LATools.HashSHA256(SystemInfo.deviceModel, LearningAnalytics.hashKeyForDeviceID), (string)device[StatementsExtensionIDs.DEVICE_MODEL_HASHED_EXTENSION.uri.ToString()]);
	}
}
