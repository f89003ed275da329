/*
 * Builds the G2 source chapter. RegisterAssets first registers the source icon prefab, three
 * particle prefabs, the adversary sprite and the music. The MainCanvas then receives the assertion
 * line, adversary, article content, source icons, query, three rules with two sub rules each, the
 * dialog view, remaining binders, selected element, feedback, hint, achievements and flash.
 * Several objects start inactive. The camera gets DelayAnimation and then the G2 context view,
 * after every object the views refer to already exists.
 */
using Common.dialog.view;
using G2.Calvoto;
using G2.Calvoto.view;
using G2.Calvoto.view.go;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Calvoto.Example.G0Scene;

namespace Calvoto.Example
{
	/// <summary>Build index 4, the G2 source chapter: the game camera with its context view, the MainCanvas with the views, dialog and flash; the source icon and particle prefabs.</summary>
	public static class G2Scene
	{
		public static void Build()
		{
			RegisterAssets();

			var camera = new GameObject("G2Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<CanvasGroup>();

			var canvas = Child("MainCanvas", camera);
			canvas.tag = "MainCanvas";
			canvas.AddComponent<Canvas>();
			canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
			// The canvas animator exists but starts disabled.
			canvas.AddComponent<Animator>().enabled = false;

			var assertion = Child("AssertionLine", canvas).AddComponent<AssertionLineView>();
			assertion.text = Text("AssertionText", assertion.gameObject);
			assertion.image = Child("AssertionImage", assertion.gameObject).AddComponent<Image>();
			// AdversaryText is created as a direct child of the canvas, not of the Adversary
			// object.
			Child("Adversary", canvas).AddComponent<AdversaryView>().text = Text("AdversaryText", canvas);

			var article = Child("ArticleContent", canvas);
			article.transform.position = new Vector3(0f, 10f, 0f);
			article.AddComponent<TextMeshProUGUI>();
			// ProviderName is likewise a child of the canvas, not of ArticleContent.
			article.AddComponent<ArticleContentView>().ProviderText = Text("ProviderName", canvas);
			Child("SourceIcons", canvas).AddComponent<SourceIconCanvasView>();

			var query = Child("Query", canvas).AddComponent<QueryView>();
			query.TitleText = Text("QueryTitle", query.gameObject);
			query.ContentText = Text("QueryText", query.gameObject);
			query.gameObject.SetActive(false);

			// Rule ids run from 1 to 3. Each rule gets sub rules with ids id*10+1 and id*10+2, so
			// rule 2 gets 21 and 22.
			for (uint id = 1; id <= 3; id++)
			{
				var rule = Child("Rule" + id, canvas).AddComponent<RuleIconView>();
				rule.Id = id;
				rule.text = Text("RuleText" + id, rule.gameObject);
				rule.SubRules = Child("SubRules" + id, rule.gameObject);
				for (uint sub = id * 10 + 1; sub <= id * 10 + 2; sub++)
				{
					var subRule = Child("SubRule" + sub, rule.SubRules).AddComponent<SubRuleView>();
					subRule.Id = sub;
					subRule.text = subRule.gameObject.AddComponent<TextMeshProUGUI>();
				}
				// The sub rule container and the rule itself both start inactive.
				rule.SubRules.SetActive(false);
				rule.gameObject.SetActive(false);
			}

			// The dialog view is kept so that the selected element view can point at its first
			// character object.
			var dialog = G0Scene.Dialog(canvas);

			var remaining = Child("RemainingBinders", canvas).AddComponent<RemainingBinderView>();
			remaining.TimeSinceLaunchText = Text("TimeText", remaining.gameObject);
			remaining.MinorInconsistenciesText = Text("MinorFoundText", remaining.gameObject);
			remaining.MajorInconsistenciesText = Text("MajorFoundText", remaining.gameObject);
			remaining.NbFaultsText = Text("FaultsText", remaining.gameObject);
			remaining.MajorRemainingText = Text("MajorRemainingText", remaining.gameObject);
			remaining.MinorRemainingText = Text("MinorRemainingText", remaining.gameObject);
			remaining.IconFault = Icon("IconFault", remaining.gameObject);

			var selected = Child("SelectedElement", canvas);
			selected.AddComponent<Animator>();
			var element = selected.AddComponent<SelectedElementView>();
			element.text = Child("SelectedText", selected).AddComponent<Text>();
			element.FeedbackSuccessMajor = Feedback("FeedbackSuccessMajor", canvas);
			element.FeedbackSuccessMinor = Feedback("FeedbackSuccessMinor", canvas);
			element.SourceDefeated = Feedback("SourceDefeated", canvas);
			// These two icons are children of RemainingBinders, not of SelectedElement, even
			// though SelectedElementView holds them.
			element.IconMajor = Icon("EfficiencyMajor_Challenge", remaining.gameObject);
			element.IconMinor = Icon("EfficiencyMinor_Challenge", remaining.gameObject);
			element.CharacterOne = dialog.CharacterOne.gameObject;

			// FeedbackErrorView's Feedback is a separate, inactive canvas child named
			// "ErrorFeedback".
			Child("FeedbackError", canvas).AddComponent<FeedbackErrorView>().Feedback = Feedback("ErrorFeedback", canvas);
			var hint = Child("HintButton", canvas);
			hint.AddComponent<Image>();
			hint.AddComponent<HintButtonView>();

			var achievements = Child("Achievements", canvas).AddComponent<AchievementView>();
			var close = Child("AchievementsClose", achievements.gameObject);
			close.AddComponent<Image>();
			achievements.CloseButton = close.AddComponent<Button>();
			achievements.SprintMedal = Child("SprintMedal", achievements.gameObject);
			achievements.BindersMedal = Child("BindersMedal", achievements.gameObject);
			achievements.ErrorsMedal = Child("ErrorsMedal", achievements.gameObject);
			achievements.SprintText = Text("SprintText", achievements.gameObject);
			achievements.BindersText = Text("BindersText", achievements.gameObject);
			achievements.ErrorsText = Text("ErrorsText", achievements.gameObject);
			// The achievements panel starts inactive, with its close button, medals and texts
			// already assigned.
			achievements.gameObject.SetActive(false);

			var flash = Child("Flash", canvas);
			flash.tag = "Flash";
			flash.AddComponent<Image>();
			flash.AddComponent<Animator>();

			// DelayAnimation is added to the camera before the context view.
			camera.AddComponent<DelayAnimation>();
			camera.AddComponent<CalvotoG2ContextView>();
		}

		static void RegisterAssets()
		{
			// The source icon prefab carries selected, hover and unselected sprites on its
			// behaviour and is registered at "Prefab/SourceIcon".
			var icon = Host.Prefab("SourceIcon");
			icon.AddComponent<Image>();
			var behaviour = icon.AddComponent<SourceIconPrefabBehaviour>();
			behaviour.SelectedSprite = Game.Sprite("Source_Selected");
			behaviour.HoverSprite = Game.Sprite("Source_Hover");
			behaviour.UnselectedSprite = Game.Sprite("Source_Unselected");
			Resources.Register("Prefab/SourceIcon", icon);
			// Each particle prefab gets a MoveScript and is registered under "Feedbacks/" plus its
			// name.
			foreach (var name in new[] { "SelectionG2_Particles", "ExplosionParticle", "InconsistencyG2_Particles" })
			{
				var particles = Host.Prefab(name);
				particles.AddComponent<MoveScript>();
				Resources.Register("Feedbacks/" + name, particles);
			}
			Resources.Register("Sprites/G2/Adversary", Game.Sprite("Adversary"));
			foreach (var music in new[] { "Music/G2/Main_Theme", "Music/G2/Tension" })
				Resources.Register(music, new AudioClip { name = music });
		}

		/// <summary>
		/// Unlike G0Scene.NamePanel, which uses legacy UI Text, this helper adds a TextMeshProUGUI.
		/// </summary>
		static TextMeshProUGUI Text(string name, GameObject parent)
		{
			return Child(name, parent).AddComponent<TextMeshProUGUI>();
		}

		/// <summary>
		/// Each icon gets its own Animator and DelayAnimation.
		/// </summary>
		static GameObject Icon(string name, GameObject parent)
		{
			var icon = Child(name, parent);
			icon.AddComponent<Animator>();
			icon.AddComponent<DelayAnimation>();
			return icon;
		}

		/// <summary>
		/// Returns a new child that is already inactive.
		/// </summary>
		static GameObject Feedback(string name, GameObject parent)
		{
			var feedback = Child(name, parent);
			feedback.SetActive(false);
			return feedback;
		}
	}
}
