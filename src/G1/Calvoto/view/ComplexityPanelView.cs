/*
 * Panel for rating a selected keyword's complexity with a slider. Every slider change is forwarded
 * through sliderValue, and the validate button sends the slider's current value through click.
 * Setters swap the three level images, and an animator trigger plays the panel's animations.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace G1.Calvoto.view
{
	public class ComplexityPanelView : View
	{
		public Slider slider;
		public Button ValidateButton;
		public TextMeshProUGUI SelectedWord;
		public Image LowComplexityImage;
		public Image MidComplexityImage;
		public Image HighComplexityImage;
		public GameObject FeedbackVictory;

		public Signal<float> click = new Signal<float>();
		public Signal<float> sliderValue = new Signal<float>();

		protected override void Awake()
		{
			// Runs the base View setup before the listeners are added.
			base.Awake();
			ValidateButton.onClick.AddListener(validate);
			slider.onValueChanged.AddListener(sliderValue.Dispatch);
		}

		public string LowComplexitySprite { set { LowComplexityImage.sprite = Resources.Load<Sprite>(value); } }
		public string MidComplexitySprite { set { MidComplexityImage.sprite = Resources.Load<Sprite>(value); } }
		public string HighComplexitySprite { set { HighComplexityImage.sprite = Resources.Load<Sprite>(value); } }

		public void SetAnimatorTrigger(string trigger)
		{
			// The Animator is enabled first so the trigger is acted on, because a disabled
			// Animator does not update.
			Animator animator = GetComponent<Animator>();
			animator.enabled = true;
			animator.SetTrigger(trigger);
		}

		public void DisplayFeedbackVictory()
		{
			FeedbackVictory.SetActive(true);
		}

		void validate()
		{
			click.Dispatch(slider.value);
		}

		// Animation event at the end of the closing animations
		void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
