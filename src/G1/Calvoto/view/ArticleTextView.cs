/*
 * Colours the clickable word links of an article text every frame and reports clicks on them.
 * Found keywords get a colour blended from their MediumComplexity, disabled words get the disabled
 * colour, and the rest get the default colour. The hovered plain link gets the hover colour.
 * FillArticleText swaps the text and blocks colouring until TextMeshPro reports this component
 * changed. After that, _reparseOk reopens the animation. While a slider-chosen link is set through
 * UpdateKeywordColorFromSlider, the per-frame repaint is paused so that colour stays.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.model.xml;
using G1.Calvoto.model;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace G1.Calvoto.view
{
	public class ArticleTextView : View, IPointerClickHandler
	{
		/// <summary>
		/// Fetched in Initialize; every other member reads it without a null check.
		/// </summary>
		TextMeshProUGUI tmp;

		/// <summary>
		/// Carries the raw link info of the link clicked, with no filtering by found or disabled
		/// state.
		/// </summary>
		internal Signal<TMP_LinkInfo> WordSelected = new Signal<TMP_LinkInfo>();

		/// <summary>
		/// Index into tmp.textInfo.linkInfo of the link coloured from the slider; -1 means none,
		/// and any other value stops Update from repainting.
		/// </summary>
		int currentSelectedLink = -1;
		bool _clickActive = false;
		CalvotoKeywordColors colors;

		public List<Keyword> FoundKeywords { get; set; }
		/// <summary>
		/// Matched by link text, so every link with the same text shows as disabled; duplicates are
		/// simply added again.
		/// </summary>
		List<string> disabledLinks = new List<string>();

		/// <summary>
		/// Set by FillArticleText and cleared in _reparseOk, so Update never reads link info from
		/// before the new text is parsed.
		/// </summary>
		public bool _reparsing = false;

		[PostConstruct]
		public void Initialize()
		{
			tmp = GetComponent<TextMeshProUGUI>();
		}

		void Update()
		{
			if (currentSelectedLink > -1 || _reparsing)
				return;

			if (tmp.textInfo.linkInfo.Length == 0)
				return;

			// Updating all the found keyword links on the screen
			for (uint i = 0; i < tmp.textInfo.linkInfo.Length; ++i)
			{
				TMP_LinkInfo link = tmp.textInfo.linkInfo[i];
				string linkText = CalvotoUtilities.GetLinkText(link);

				if (linkText == null)
					continue;

				try
				{
					// Takes the first keyword containing the word; a null FoundKeywords throws
					// here and is logged per link instead of ending the frame.
					Keyword foundKeyword = FoundKeywords.Find(key => key.HasWord(linkText));

					if (foundKeyword != null)
					{
						// Priority is found keyword, then disabled, then default, so a found word
						// that was also disabled keeps its keyword colour.
						UpdateLinkColor(link, colors.GetLerped(foundKeyword.MediumComplexity));
					}
					else
					if (disabledLinks.Contains(linkText))
						UpdateLinkColor(link, colors.Disabled);
					else
						UpdateLinkColor(link, colors.Default);
				}
				catch (NullReferenceException e)
				{
					Debug.Log(e);
				}
			}

			// Hover feedback is shown only while clicks are enabled.
			if (!_clickActive)
				return;

			// Changing the color of the currently hovering link
			int hoveringLinkIndex = CalvotoUtilities.GetLinkIndexUnderMouse(tmp);

			if (hoveringLinkIndex > -1)
			{
				TMP_LinkInfo link = tmp.textInfo.linkInfo[hoveringLinkIndex];

				// Found and disabled links keep the colour the loop just gave them. Since the loop
				// resets plain links every frame, a link loses its hover colour once the pointer
				// leaves it.
				if
				(
					FoundKeywords.Find(key => key.HasWord(CalvotoUtilities.GetLinkText(link))) != null
					|| disabledLinks.Contains(CalvotoUtilities.GetLinkText(link))
				) return;

				UpdateLinkColor(tmp.textInfo.linkInfo[hoveringLinkIndex], colors.Hover);
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (!_clickActive)
				return;
			var wordClickedIndex = CalvotoUtilities.GetLinkIndexUnderMouse(tmp);
			if (wordClickedIndex > -1)
			{
				TMP_LinkInfo linkInfo = tmp.textInfo.linkInfo[wordClickedIndex];

				WordSelected.Dispatch(linkInfo);
			}
		}

		// Activation and Desactivation of the click on the TMP
		public bool ClickActive { set { _clickActive = value; } }

		public void FillArticleText(string text)
		{
			// Same text means no sound, no reset and no reopening animation.
			if (text == tmp.text)
				return;

            MusicManager.Instance.LaunchSound(SoundsEnum.G1_OuvertureDocument);
			Debug.Log("Filling article text ");
			// Empties the old link array so hover and click lookups find nothing until the new
			// text is parsed.
			tmp.textInfo.linkInfo = new TMP_LinkInfo[0]; // just for security
			tmp.text = text;
			// Removed again in _reparseOk, so each fill waits for one change event from this
			// component.
			TMPro_EventManager.TEXT_CHANGED_EVENT.Add(_reparseOk);
			_reparsing = true;
		}

		public void UpdateKeywordColorFromSlider (TMP_LinkInfo linkInfo, Color32 color)
		{
			// Passing the default colour releases the selection and lets Update repaint normally.
			// A link absent from the current array gives -1 and nothing is painted.
			if (color == colors.Default)
			{
				currentSelectedLink = -1;
			}
			else
			{
				currentSelectedLink = Array.IndexOf(tmp.textInfo.linkInfo, linkInfo);

				if (currentSelectedLink > -1)
					UpdateLinkColor(linkInfo, color);
			}
		}

		void UpdateLinkColor(TMP_LinkInfo linkInfo, Color32 color)
		{
			CalvotoUtilities.UpdateTMPLinkColor(tmp, linkInfo, color);
		}

		public void AddDisabledLink(TMP_LinkInfo link)
		{
			Debug.Log("Add disabled link " + CalvotoUtilities.GetLinkText(link));

			disabledLinks.Add(CalvotoUtilities.GetLinkText(link));
		}

		public CalvotoKeywordColors KeywordColors
		{
			set { colors = value; }
		}

		void _reparseOk(UnityEngine.Object obj)
		{
			// The change event fires for every TextMeshPro object, so only this component ends the
			// reparse.
			if (obj == tmp)
			{
				_reparsing = false;
				currentSelectedLink = -1;

				// The Animator is enabled first, then the open clip is played from normalised time
				// 0 so it restarts each time.
				GetComponent<Animator>().enabled = true;
				GetComponent<Animator>().Play("ArticleContentText_Open", -1, 0f);

				TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(_reparseOk);
			}
		}
	}
}
