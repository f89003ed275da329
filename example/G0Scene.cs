/*
 * Builds the G0 chapter scene in code. It makes a tagged main camera with a canvas child holding a
 * scaler and a disabled Animator, then a background image, two inactive background element groups,
 * the dialog view and a tagged flash. Last comes the context view, which links the background
 * image to two named background entries. The Dialog, Child and Character helpers are public or
 * internal and are imported statically by the other chapter scene builders, so each chapter builds
 * its dialog view the same way.
 */
using Common.dialog.view;
using Common.dialog.view.text;
using Scripts.Common.dialog;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Calvoto.Example
{
	/// <summary>Build index 2, a G0 dialog chapter: the game camera, the MainCanvas with its context view, end animation, dialog view, flash and backgrounds.</summary>
	public static class G0Scene
	{
		public static void Build()
		{
			var camera = new GameObject("G0Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<CanvasGroup>();

			var canvas = Child("MainCanvas", camera);
			canvas.tag = "MainCanvas";
			canvas.AddComponent<Canvas>();
			canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
			var endAnimation = canvas.AddComponent<Animator>();
			// The end animator starts disabled, and the "EndG0" event is registered on it with no
			// clip name.
			endAnimation.enabled = false;
			endAnimation.AddEvent(null, "EndG0");

			var background = Child("Background", canvas).AddComponent<Image>();
			var office = Child("Bureau_Elements", canvas);
			// Both element groups start inactive. Each is handed to the context view as the
			// BgElements of the "Bureau" or "Rue" entry.
			office.SetActive(false);
			var street = Child("Rue_Elements", canvas);
			street.SetActive(false);

			// The dialog view is built before the flash, so the flash is a later sibling under the
			// canvas and draws above it in UI order.
			Dialog(canvas);

			var flash = Child("Flash", canvas);
			flash.tag = "Flash";
			flash.AddComponent<Image>();
			flash.AddComponent<Animator>();

			var context = canvas.AddComponent<G0ContextView>();
			context.BackgroundImage = background.gameObject;
			context.backgrounds = new[]
			{
				new G0ContextView.Backgrounds { BgName = "Bureau", BgImage = Game.Sprite("Bureau"), BgElements = new[] { office } },
				new G0ContextView.Backgrounds { BgName = "Rue", BgImage = Game.Sprite("Rue"), BgElements = new[] { street } },
			};
		}

		/// <summary>The DialogView with its characters, name panels, panel, text (DialogScaler) and next button, as each chapter scene holds it.</summary>
		public static DialogView Dialog(GameObject canvas)
		{
			// The DialogView object is the parent of the panel, both characters and both name
			// panels. The panel holds the image, the text and the next button.
			var dialog = Child("DialogView", canvas);
			var panel = Child("DialogPanel", dialog);
			panel.AddComponent<Animator>();
			var image = Child("Dialog_Image", panel).AddComponent<Image>();
			var hover = image.gameObject.AddComponent<DialogPanelImage>();
			hover.IdleSprite = Game.Sprite("Dialog_Idle");
			hover.HoverSprite = Game.Sprite("Dialog_Hover");
			var text = Child("DialogText", panel).AddComponent<TextMeshProUGUI>();
			var scaler = text.gameObject.AddComponent<DialogScaler>();
			// A single entry covers resolutions 0 to 10000, so every resolution in that range uses
			// font size 40, or 30 for the small size.
			scaler.sizes.Add(new FontSizePerResolutionDialogView { MinResolution = 0, MaxResolution = 10000, FontSize = 40, FontSizeSmall = 30 });
			var next = Child("NextButton", panel);
			next.AddComponent<Image>();

			var view = dialog.AddComponent<DialogView>();
			// The characters and name panels are created after the panel, so they are later
			// siblings of DialogPanel.
			view.CharacterOne = Character("CharacterOne", dialog);
			view.CharacterTwo = Character("CharacterTwo", dialog);
			view.CharacterOneName_Panel = NamePanel("CharacterOneName", dialog);
			view.CharacterTwoName_Panel = NamePanel("CharacterTwoName", dialog);
			view.DialogPanel = panel;
			view.Dialog_Image = image;
			view.DialogText = text;
			view.NextButton = next.AddComponent<Button>();
			view.CharacterHighlightColor = Color.white;
			// The highlight colour is plain white, and the saturate colour is mid grey at full
			// alpha.
			view.CharacterSaturateColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			return view;
		}

		internal static GameObject Child(string name, GameObject parent)
		{
			// Each call makes a new object, so two calls with the same name give two distinct
			// siblings.
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			return go;
		}

		/// <summary>
		/// Returns the Image component rather than the GameObject. The Animator sits on the same
		/// object.
		/// </summary>
		internal static Image Character(string name, GameObject parent)
		{
			var character = Child(name, parent);
			character.AddComponent<Animator>();
			return character.AddComponent<Image>();
		}

		/// <summary>
		/// The label is a legacy UI Text on a child named name + "_Text". The method returns the
		/// panel object, not the Text.
		/// </summary>
		static GameObject NamePanel(string name, GameObject parent)
		{
			var panel = Child(name, parent);
			panel.AddComponent<Animator>();
			Child(name + "_Text", panel).AddComponent<Text>();
			return panel;
		}
	}
}
