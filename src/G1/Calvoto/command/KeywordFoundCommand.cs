/*
 * Records a found keyword and moves the chapter forward. It adds the keyword to the model, plays
 * the success sound, activates its graph node, publishes the remaining count and shows that
 * keyword's article. The level win is dispatched only when no keywords remain.
 */
using strange.extensions.command.impl;
using G1.Calvoto.model;
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;

namespace G1.Calvoto.command
{
    public class KeywordFoundCommand : Command
    {
        [Inject]
        public int keywordId { get; set; }

        [Inject]
        public ICalvotoModel model { get; set; }

        [Inject]
        public ActivateNodeSignal activateNodeSignal { get; set; }

        [Inject]
        public UpdateKeywordsFoundSignal keywordsFoundSignal { get; set; }

        [Inject]
        public DisplayArticleSignal articleSignal { get; set; }

        [Inject]
        public LevelWinSignal levelWinSignal { get; set; }

        public override void Execute()
        {
            // The keyword is added first, so that the RemainingKeywords reads below reflect it.
            model.AddFoundKeyword(model.GetKeyword((uint)keywordId));
            MusicManager.Instance.LaunchSound(SoundsEnum.G1_Reussite_BonnePrecision);
            activateNodeSignal.Dispatch(keywordId);
            keywordsFoundSignal.Dispatch(model.RemainingKeywords);
            // Article clicks stay active only while keywords remain, so a count of 0 passes false.
            articleSignal.Dispatch(keywordId, model.RemainingKeywords > 0);

            // Reaching 0 remaining dispatches the level win after the article has been dispatched.
            if (model.RemainingKeywords == 0)
                levelWinSignal.Dispatch();
        }
    }
}
