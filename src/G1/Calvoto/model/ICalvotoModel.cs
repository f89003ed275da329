/*
 * Interface to the state of a keyword game mode: the selected keyword as a TextMeshPro link and
 * the selected complexity, each with a selected flag, the keywords found, how many remain, and the
 * first and current article. It also keeps the fault count, combo multiplier, total time,
 * interruption and win flags, and exposes score, colors, sprites and music. Keywords are looked up
 * by text or uint id and article links by article or int id. Dialog sequences come by id or as the
 * start, non-keyword, too low or too high complexity and final win lines.
 */
using Common.dialog.model.xml;
using Common.model.xml;
using G1.Calvoto.model.xml;
using Scripts.G1.Calvoto.model.xml;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace G1.Calvoto.model
{
    public interface ICalvotoModel
    {
        TMP_LinkInfo CurrentSelectedKeyword { get; set; }
        float         CurrentSelectedComplexity { get; set; }
        bool          KeywordSelected { get; set; }
        bool          ComplexitySelected { get; set; }
        Vector3       PosComplexityPanel { get; set; }
        List<Keyword> KeywordsFound { get; }
        uint          RemainingKeywords { get; }
        void AddFoundKeyword(Keyword value);

        CalvotoArticle GetArticle(int          id);
        CalvotoArticle FirstArticle { get; }
        CalvotoArticle CurrentArticle { get; set; }
        void           KeywordCheck();

        uint NbFaults { get; set; }

        Keyword GetKeyword(string keyword);
        Keyword GetKeyword(uint   id);

        uint ComboMultiplier { get; set; }

        CalvotoKeywordColors LevelColors { get; }

        GraphTemplate GraphTemplate { get; }

        int CheckArticleLinks(List<string> links);

        float TotalTime { get; set; }

        uint MaxComboTime { get; }

        uint FailureTimeCost { get; }

        bool IsInterrupted { get; set; }

        DialogSequence GetDialogSequence(uint id);
        DialogSequence GetStartDialog();
        DialogSequence GetNotAKeywordDialog();
        DialogSequence GetTooLowComplexityDialog();
        DialogSequence GetTooHighComplexityDialog();

        string MusicToLaunch();
        string SecondaryMusicToLaunch();
        float FadeInTime();

        string ChapterTitle();
        string ChapterNumber();

        List<int> GetAllArticleLinks(CalvotoArticle article);
        List<int> GetAllArticleLinks(int articleId);

        string LowComplexitySprite { get; }
        string MidComplexitySprite { get; }
        string HighComplexitySprite { get; }

        uint Score { get; }

        QuestionLine QuestionLine { get; }

        bool HasWon { get; set; }
        DialogSequence FinalWinDialog { get; }
    }
}
