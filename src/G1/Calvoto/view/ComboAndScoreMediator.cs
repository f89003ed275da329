/*
 * Passes score and combo signal values straight to the score view. On every article fill it also
 * updates the remaining-keyword count. All three subscriptions are added on register and removed
 * on removal.
 */
using strange.extensions.mediation.impl;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.model;

namespace G1.Calvoto.view
{
	public class ComboAndScoreMediator : Mediator
	{
		[Inject]
		public ComboAndScoreView view { get; set; }

		[Inject]
		public ScoreSignal scoreSignal { get; set; }

		[Inject]
		public ComboSignal comboSignal { get; set; }

		[Inject]
		public FillArticleSignal fillArticleSignal { get; set; }

		public override void OnRegister()
		{
			scoreSignal.AddListener(scoreChange);
			comboSignal.AddListener(comboChange);
			fillArticleSignal.AddListener(articleUpdate);
		}

		public override void OnRemove()
		{
			scoreSignal.RemoveListener(scoreChange);
			comboSignal.RemoveListener(comboChange);
			fillArticleSignal.RemoveListener(articleUpdate);
		}

		public void scoreChange(uint score)
		{
			view.Score = score;
		}

		public void comboChange(uint combo)
		{
			view.Combo = combo;
		}

		public void articleUpdate (CalvotoArticle article, bool clickActive)
		{
			// A null article keeps the last count; clickActive is not used here.
			if (article != null)
				view.RemainingKeyword = article.RemainingKeywords;
		}
	}
}
