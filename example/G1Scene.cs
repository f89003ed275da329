/*
 * Builds the G1 keyword chapter. RegisterAssets first creates the node prefab, two particle
 * prefabs, the sprites and the music, and registers each under a resource path. Then the camera
 * and canvas hierarchy is built: article title, article text, score, combo bar, graph, victory
 * feedback, complexity panel and the shared dialog view. CalvotoG1ContextView goes onto the camera
 * last. Its Awake creates the G1 context, whose mediation bindings cover the views built above,
 * and starts the screen fade-in.
 */
using Common.dialog.view;
using Common.dialog.view.text;
using G1.Calvoto;
using G1.Calvoto.view;
using G1.Calvoto.view.graph;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Calvoto.Example.G0Scene;

namespace Calvoto.Example
{
	/// <summary>Build index 3, a G1 keyword chapter: the game camera with its canvas, the article, score, combo bar, complexity panel, graph and dialog views, and the context view; the node and particle prefabs.</summary>
	public static class G1Scene
	{
		public static void Build()
		{
			// Registration runs before any scene object exists, so the prefab, sprite and music
			// paths are present when the scene's components are created.
			RegisterAssets();

			var camera = new GameObject("G1Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<CanvasGroup>();

			var canvas = Child("G1Canvas", camera);
			canvas.AddComponent<Canvas>();
			canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);

			var title = Child("ArticleTitle", canvas);
			title.AddComponent<Animator>();
			var titleView = title.AddComponent<ArticleTitleView>();
			titleView.LogoImage = Child("ArticleLogo", title).AddComponent<Image>();
			titleView.TitleText = Child("ArticleTitleText", title).AddComponent<Text>();

			var article = Child("ArticleText", canvas);
			// The article text is placed 100 units up, and the graph canvas 300 units down.
			article.transform.position = new Vector3(0, 100, 0);
			article.AddComponent<TextMeshProUGUI>();
			article.AddComponent<Animator>();
			article.AddComponent<ArticleTextView>();

			var score = Child("ComboAndScore", canvas);
			score.AddComponent<Animator>();
			var scoreView = score.AddComponent<ComboAndScoreView>();
			scoreView.score = Child("Score", score).AddComponent<TextMeshProUGUI>();
			scoreView.combo = Child("Combo", score).AddComponent<TextMeshProUGUI>();
			scoreView.remainingKeywords = Child("RemainingKeywords", score).AddComponent<TextMeshProUGUI>();

			var bar = Child("ComboBar", canvas);
			bar.AddComponent<Slider>();
			var barView = bar.AddComponent<ComboBarView>();
			barView.mask = Child("ComboBarMask", bar).AddComponent<Image>();
			barView.mask.rectTransform.sizeDelta = new Vector2(400, 20);
			barView.overlay = Child("ComboBarOverlay", bar).AddComponent<Image>();

			var graph = Child("GraphCanvas", canvas);
			graph.transform.position = new Vector3(0, -300, 0);
			graph.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 300);
			graph.AddComponent<GraphCanvasView>();

			var victory = Child("VictoryFeedback", canvas);
			victory.AddComponent<Image>();
			// The victory feedback starts inactive and is only reachable through the complexity
			// panel view's FeedbackVictory field.
			victory.SetActive(false);

			var panel = Child("ComplexityPanel", canvas);
			var animator = panel.AddComponent<Animator>();
			// All three close event names route to the same "Hide" function on the panel's
			// animator.
			foreach (var close in new[] { "CloseSuccess", "CloseFailureTooHigh", "CloseFailureTooLow" })
				animator.AddEvent(close, "Hide");
			var panelView = panel.AddComponent<ComplexityPanelView>();
			panelView.slider = Child("ComplexitySlider", panel).AddComponent<Slider>();
			var validate = Child("ComplexityValidate", panel);
			validate.transform.localPosition = new Vector3(0, -50, 0);
			validate.AddComponent<Image>();
			panelView.ValidateButton = validate.AddComponent<Button>();
			panelView.SelectedWord = Child("SelectedWord", panel).AddComponent<TextMeshProUGUI>();
			panelView.LowComplexityImage = Child("LowComplexity", panel).AddComponent<Image>();
			panelView.MidComplexityImage = Child("MidComplexity", panel).AddComponent<Image>();
			panelView.HighComplexityImage = Child("HighComplexity", panel).AddComponent<Image>();
			panelView.FeedbackVictory = victory;
			// The panel is deactivated only after all of its view fields have been assigned.
			panel.SetActive(false);

			G0Scene.Dialog(canvas);

			// The context view is added after every view exists. AddComponent runs its Awake at
			// once, creating the context that mediates those views.
			camera.AddComponent<CalvotoG1ContextView>();
		}

		static void RegisterAssets()
		{
			// Builds the node prefab: a root image with the "Node_Hover" sprite, then children
			// Selected, Background, WhiteCircle, NameBox and Label. WhiteCircle is the only child
			// not assigned to NodeProperties.
			var node = Host.Prefab("Node");
			node.AddComponent<Image>().sprite = Game.Sprite("Node_Hover");
			node.AddComponent<Animator>();
			var properties = node.AddComponent<NodeProperties>();
			properties.SelectedImage = Child("Selected", node).AddComponent<Image>();
			properties.NodeBackgroundImage = Child("Background", node).AddComponent<Image>();
			Child("WhiteCircle", node).AddComponent<Image>();
			properties.NameBoxImage = Child("NameBox", node).AddComponent<Image>();
			properties.LabelText = Child("Label", node).AddComponent<Text>();
			node.AddComponent<NodeView>();
			Resources.Register("Prefab/G1/Node", node);

			// Each particle prefab gets a MoveScript and is registered under "Feedbacks/" plus its
			// name, for example "Feedbacks/FailG1_Particles".
			foreach (var particles in new[] { "SuccessG1_Particles", "FailG1_Particles" })
			{
				var prefab = Host.Prefab(particles);
				prefab.AddComponent<MoveScript>();
				Resources.Register("Feedbacks/" + particles, prefab);
			}

			// Each sprite is registered under "Sprites/G1/" plus its name, as a Sprite that
			// carries only that name.
			foreach (var sprite in new[] { "Complexity_Low", "Complexity_Mid", "Complexity_High", "Logo_Gazette", "Logo_Encyclopedie", "Logo_Revue", "Logo_Observatoire", "Node_Active", "NameBox_Active", "NameBox_Inactive" })
				Resources.Register("Sprites/G1/" + sprite, Game.Sprite(sprite));
			// The full resource path doubles as the clip's name.
			foreach (var music in new[] { "Music/G1/G1_Theme", "Music/G1/G1_Tension" })
				Resources.Register(music, new AudioClip { name = music });
		}
	}
}
