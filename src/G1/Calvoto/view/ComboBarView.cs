/*
 * Drives the combo bar through its Slider. At Start it sizes the overlay image to the mask's
 * width.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace G1.Calvoto.view
{
	public class ComboBarView : View {
		
		public Image mask;
		public Image overlay;
		Slider slider;

		[PostConstruct]
		public void Initialize()
		{
			slider = GetComponent<Slider>();
        }

		protected override void Start()
		{
			base.Start ();

			Vector2 overlaySizeDelta = overlay.GetComponent<RectTransform>().sizeDelta;

			// Copies the mask's current rect width into the overlay while keeping the overlay's
			// own height.
			overlay.GetComponent<RectTransform>().sizeDelta = new Vector2 ( mask.GetComponent<RectTransform>().rect.width, overlaySizeDelta.y);
		}

		/// <summary>
		/// Written straight to the slider, so the usable range is the slider's own min and max.
		/// </summary>
		public float ComboBarWidthPercentage { set { slider.value = value; } }
	}
}
