/*
 * Interface to the state of a game mode built on sources, binders, rules and sub-rules. It lists
 * the sources and gives the first, current, next and visited ones, plus the current binder and
 * selected sub-rule. Each of these can be looked up by id, and binders also by keyword. It records
 * found binders, total time, total errors and achievements, and reports the minor and major counts
 * remaining in the current source. Dialogs come by id, as intro or final win, or as a random fail
 * line.
 */
using Common.dialog.model.xml;
using Common.model.xml;
using System.Collections.Generic;

namespace G2.Calvoto.model
{
    public interface IG2Model
    {
        List<CalvotoSource> Sources { get; }
        CalvotoSource GetSource(uint id);

        CalvotoSource FirstSource { get; }

        CalvotoSource CurrentSource { get; set; }

        CalvotoSource NextSource { get; }

        CalvotoBinder CurrentBinder { get; set; }

        List<CalvotoSource> VisitedSources { get; }

        CalvotoBinder GetBinder(string keyword);
        CalvotoBinder GetBinder(uint   id);

        CalvotoSubRule CurrentSelectedSubRule { get; set; }

        List<CalvotoRule> Rules { get; }
        CalvotoRule       GetRule(uint id);

        CalvotoSubRule GetSubRule(uint id);

        DialogSequence GetRandomFailLine();

        AdversaryLine AssertionLine { get; }

        CalvotoKeywordColors KeywordColors { get;  }

        void GenerateFakeSources();

        void ResetHolders();

        List<CalvotoBinder> FoundBinders { get; }

        DialogSequence GetDialog(int dialogId);

        DialogSequence GetFinalWinDialog();

        DialogSequence GetIntroDialog();

        void AddFoundBinder(CalvotoBinder binder);

        string SourceButtonPrefab { get; }

        float TotalTime { get; set; }
        int TotalErrors { get; set; }

        AchievementModel Achievements { get; }

        string MusicToLaunch();
        string SecondaryMusicToLaunch();
        float FadeInTime();

        string ChapterTitle();
        string ChapterNumber();

        uint CurrentSourceMinorRemaining { get; }
        uint CurrentSourceMajorRemaining { get; }

        void DisableRulesForCurrentSource();
    }
}
