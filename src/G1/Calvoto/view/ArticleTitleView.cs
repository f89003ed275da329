/*
 * Shows the article's provider logo, loaded as a Sprite from Resources by name. It also shows the
 * title; setting the title replays its opening animation from the start.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace G1.Calvoto.view
{
	public class ArticleTitleView : View
	{
		public Image LogoImage;
		public Text TitleText;

		public string Logo
		{
			set
			{
				LogoImage.sprite = Resources.Load<Sprite>(value);
			}
		}

		public string Text
		{
			set
			{
				TitleText.text = value;

				GetComponent<Animator>().enabled = true;
				GetComponent<Animator>().Play("ArticleTitleText_Open", -1, 0f);

			}
		}
	}
}
