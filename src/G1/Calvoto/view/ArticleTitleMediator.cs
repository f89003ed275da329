/*
 * Fills the title view from each article sent on FillArticleSignal: the provider logo name and the
 * provider title. It also adds the frame time to model.TotalTime every frame unless a dialog is
 * running or the pause menu is open.
 */
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace G1.Calvoto.view
{
	public class ArticleTitleMediator : Mediator
	{
		[Inject]
		public FillArticleSignal fillArticleSignal { get; set; }

		[Inject]
		public ArticleTitleView view { get; set; }

		[Inject]
		public ICalvotoModel model { get; set; }

		public override void OnRegister()
		{
			Debug.Log("ArticleTitleMediator.OnRegister");
			fillArticleSignal.AddListener(fillTitle);
		}

		public override void OnRemove()
		{
			fillArticleSignal.RemoveListener(fillTitle);
		}

		public void fillTitle(CalvotoArticle article, bool clickActive)
		{
			// A null article leaves the previous logo and title on screen.
			if (article != null)
			{
				view.Logo = article.ProviderLogoName;
				view.Text = article.ProviderTitle;
			}
		}

		void Update()
		{
			if (!Common.dialog.view.DialogView.IsRunning && !Menu.view.go.MenuScreenView.IsPauseMenuActive)
				model.TotalTime += Time.deltaTime;

		}
	}
}
