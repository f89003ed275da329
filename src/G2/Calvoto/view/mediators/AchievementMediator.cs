/*
 * Mediates the achievements panel. When achievementSignal delivers an AchievementModel, the
 * mediator stores it, shows the view and hands it the data. Closing the panel pushes the stored
 * time and error count into the main model, when one is bound, and then calls WinGame.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Menu.model;
using Common.dialog.view;
using Common.dialog.command;
using G2.Calvoto.view.go;
using G2.Calvoto.view.mediators;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;

namespace G2.Calvoto.view.mediators
{
    public class AchievementMediator : Mediator
    {
        [Inject]
        public AchievementView view { get; set; }

        [Inject]
        public AchievementSignal achievementSignal { get; set; }

        [Inject]
        public strange.extensions.injector.api.IInjectionBinder injectionBinder { get; set; }

        /// <summary>
        /// Stays null until the first achievementSignal, and onCloseButtonClick reads it, so
        /// feeding has to happen before closing.
        /// </summary>
        private AchievementModel achievements;

        public override void OnRegister()
        {
            view.CloseButtonClickSignal.AddListener(onCloseButtonClick);
            achievementSignal.AddListener(onFeedAchievements);
        }

        public override void OnRemove()
        {
            view.CloseButtonClickSignal.RemoveListener(onCloseButtonClick);
            achievementSignal.RemoveListener(onFeedAchievements);
        }

        private void onCloseButtonClick()
        {
            IMainModel mainModel = null;
            // GetInstance throws InjectionException when no IMainModel is bound. The exception is
            // caught and logged, so closing then updates nothing.
            try
            {
                mainModel = injectionBinder.GetInstance<IMainModel>();
            }
            catch (strange.extensions.injector.impl.InjectionException e)
            {
                Debug.Log("There's no main model in the context " + e.Message);
            }
            if (mainModel != null)
            {
                // Time and error count are written before WinGame is called.
                mainModel.UpdateMinG2Time(achievements.CurrentTime);
                mainModel.UpdateMaxG2Errors(achievements.CurrentErrors);
                mainModel.WinGame();
            }
        }

        private void onFeedAchievements(AchievementModel achievementModel)
        {
            achievements = achievementModel;
            view.Active = true;
            view.Achievements = achievementModel;
        }
    }
}
