/*
 * Displays combo as "x" plus the number, score with a "SCORE : " prefix, and the remaining-keyword
 * count. Initialize sets combo and score to 0.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using TMPro;

namespace G1.Calvoto.view
{
	public class ComboAndScoreView : View {

		public TextMeshProUGUI score;
		public TextMeshProUGUI combo;
		public TextMeshProUGUI remainingKeywords;
		bool First = true;

		[PostConstruct]
		void Initialize()
		{
			Combo = 0; //use to reset animations
			Score = 0; //use to reset animations
		}

		public uint Combo { 
			set {
				combo.text = "x" + value.ToString();

				// The first assignment, made by Initialize, plays Combo_Up. Later a value of 1
				// plays Combo_Down (e.g. 4 falling to 1), and any other value, 0 included, plays
				// Combo_Up.
				if (First)
				{
					First = false;
					GetComponent<Animator>().enabled = true;
					GetComponent<Animator>().Play("Combo_Up", -1, 0f);
				}
				else if (value == 1)
				{
					GetComponent<Animator>().enabled = true;
					GetComponent<Animator>().Play("Combo_Down", -1, 0f);
				}
				else
				{
					GetComponent<Animator>().enabled = true;
					GetComponent<Animator>().Play("Combo_Up", -1, 0f);
				}
			} 
		}

		public uint Score { set { score.text = "SCORE : " + value.ToString(); } }

		/// <summary>
		/// The count label is optional; when unassigned the value is dropped.
		/// </summary>
		public int RemainingKeyword { set { if(remainingKeywords != null) remainingKeywords.text = value.ToString(); } }
	}
}
