/*
 * Holds one chapter's level and dialog data and the player's progress through it. Initialize runs
 * after injection and loads both from the main model's current chapter, or from files named after
 * the active scene when no main model is bound, then marks the first source visited. Lookups by id
 * or keyword over sources, binders, rules and dialogs return null when nothing matches. Current
 * source, binder and sub-rule, found binders, visited sources, time and errors are settable state
 * shared through the model. GenerateFakeSources replaces the sources and resets that progress.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.dialog.model.xml;
using Common.model.xml;
using G2.Calvoto.model.xml;
using Menu.model;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace G2.Calvoto.model
{
    public class CalvotoG2Model : IG2Model
    {
        private static readonly System.Random random = new System.Random();

        private CalvotoG2Level level;
        private DialogsModel dialogs;
        private List<CalvotoBinder> foundBinders = new List<CalvotoBinder>();
        private List<CalvotoSource> visitedSources = new List<CalvotoSource>();

        public bool showedFinalWinDialog;

        [Inject]
        public IInjectionBinder injector { get; set; }

        [PostConstruct]
        public void Initialize()
        {
            Debug.Log("CalvotoG2Model.Init");
            IMainModel mainModel = CalvotoUtilities.GetMainModel(injector);
            if (mainModel == null)
            {
                Debug.Log("Current Scene " + SceneManager.GetActiveScene().name);
                level = CalvotoG2Level.Load(SceneManager.GetActiveScene().name);
                dialogs = DialogsModel.Load(SceneManager.GetActiveScene().name + "-dialog");
            }
            else
            {
                level = CalvotoG2Level.Load(mainModel.GetCurrentChapter().XmlFile);
                dialogs = DialogsModel.Load(mainModel.GetCurrentChapter().DialogXmlFile);
            }
            visitedSources.Add(FirstSource);
            Debug.Log("CalvotoG2Level loaded, sources : " + level.Sources.Count);
        }

        public List<CalvotoSource> Sources
        {
            get { return level.Sources; }
        }

        public CalvotoSource GetSource(uint id)
        {
            return level.Sources.Find(i => i.Id == id);
        }

        public CalvotoSource FirstSource
        {
            // Needs at least one source: an empty list throws ArgumentOutOfRangeException here,
            // and so Initialize throws too.
            get { return level.Sources[0]; }
        }

        public CalvotoSource CurrentSource { get; set; }

        public CalvotoSource NextSource
        {
            // Searches after the current source for the first one whose AllCriticalBindersFound is
            // false. With sources A, B, C, current A and B done, it gives C, and past the last it
            // gives null. A null current source makes IndexOf return -1, so the search starts at
            // A.
            get { return level.Sources.Skip(level.Sources.IndexOf(CurrentSource) + 1).FirstOrDefault(i => !i.AllCriticalBindersFound()); }
        }

        public CalvotoBinder CurrentBinder { get; set; }

        public List<CalvotoSource> VisitedSources
        {
            get { return visitedSources; }
        }

        public CalvotoBinder GetBinder(string keyword)
        {
            // Searches only the current source's binders, and gives null when there is no current
            // source.
            return CurrentSource == null ? null : CurrentSource.Binders.Find(i => i.HasText(keyword));
        }

        public CalvotoBinder GetBinder(uint id)
        {
            // Takes the first match across all sources in order, so an id repeated in two sources
            // resolves to the earlier one.
            return level.Sources.SelectMany(i => i.Binders).FirstOrDefault(i => i.Id == id);
        }

        public CalvotoSubRule CurrentSelectedSubRule { get; set; }

        public List<CalvotoRule> Rules
        {
            get { return level.Rules; }
        }

        public CalvotoRule GetRule(uint id)
        {
            return level.Rules.Find(i => i.Id == id);
        }

        public CalvotoSubRule GetSubRule(uint id)
        {
            return level.Rules.SelectMany(i => i.SubRules).FirstOrDefault(i => i.Id == id);
        }

        public DialogSequence GetRandomFailLine()
        {
            if (level.FailDialogIds.Count == 0) return null;
            // Next(n) returns 0 to n-1, so any listed id can be picked; an id with no dialog
            // yields null through GetDialog.
            return GetDialog(level.FailDialogIds[random.Next(level.FailDialogIds.Count)]);
        }

        public AdversaryLine AssertionLine
        {
            get { return level.AssertionLine; }
        }

        public CalvotoKeywordColors KeywordColors
        {
            get { return level.Colors; }
        }

        public void GenerateFakeSources()
        {
            level.Sources.Clear();
            // Builds two sources of two binders each, with ids s*10+b (11, 12, 21, 22). Only
            // binder 1 of each source is critical, every source lists every rule, and each
            // binder's text is appended wrapped in a link tag carrying its id.
            for (uint s = 1; s <= 2; s++)
            {
                CalvotoSource source = new CalvotoSource { Id = s, ProviderName = "Fake source " + s, ArticleContent = string.Empty, RuleIds = level.Rules.ConvertAll(i => i.Id) };
                for (uint b = 1; b <= 2; b++)
                {
                    CalvotoBinder binder = new CalvotoBinder { Id = s * 10 + b, Text = "Fake paragraph " + s + "." + b, IsCritical = b == 1, WinDialogId = level.StartDialogId, HintDialogId = level.StartDialogId };
                    if (level.Rules.Count > 0 && level.Rules[0].SubRules.Count > 0) binder.RuleId = (int)level.Rules[0].SubRules[0].Id;
                    source.Binders.Add(binder);
                    source.ArticleContent += "<link=\"" + binder.Id + "\">" + binder.Text + "</link>\n\n";
                }
                level.Sources.Add(source);
            }
            // Progress is reset after the rebuild, leaving fake source 1 visited and current.
            foundBinders.Clear();
            visitedSources.Clear();
            visitedSources.Add(FirstSource);
            CurrentSource = FirstSource;
        }

        public void ResetHolders()
        {
            CurrentBinder = null;
            CurrentSelectedSubRule = null;
        }

        public List<CalvotoBinder> FoundBinders
        {
            get { return foundBinders; }
        }

        public DialogSequence GetDialog(int dialogId)
        {
            // Negative or unknown ids give null before dialogs.GetDialog is reached, so the uint
            // cast never sees a negative value.
            if (dialogId < 0 || !dialogs.DialogSequences.Exists(i => i.Id == dialogId)) return null;
            return dialogs.GetDialog((uint)dialogId);
        }

        public DialogSequence GetFinalWinDialog()
        {
            return GetDialog(level.FinalWinDialogId);
        }

        public DialogSequence GetIntroDialog()
        {
            return GetDialog(level.StartDialogId);
        }

        public void AddFoundBinder(CalvotoBinder binder)
        {
            // Duplicates are ignored, so a binder counts once in FoundBinders and in the
            // achievement count.
            if (!foundBinders.Contains(binder)) foundBinders.Add(binder);
        }

        public string SourceButtonPrefab
        {
            get { return level.SourceButtonPrefab; }
        }

        public float TotalTime { get; set; }
        public int TotalErrors { get; set; }

        public AchievementModel Achievements
        {
            get
            {
                AchievementModel achievements = level.Achievements;
                // Each read writes the current time, errors and found non-critical binder count
                // into the level's AchievementModel before returning it.
                achievements.CurrentTime = TotalTime;
                achievements.CurrentErrors = TotalErrors;
                achievements.CurrentNonCriticalBinders = foundBinders.FindAll(i => !i.IsCritical).Count;
                return achievements;
            }
        }

        public string MusicToLaunch()
        {
            return level.LevelMusic;
        }

        public string SecondaryMusicToLaunch()
        {
            return level.SecondaryMusic;
        }

        public float FadeInTime()
        {
            return level.FadeInTime;
        }

        public string ChapterTitle()
        {
            return level.ChapterTitle;
        }

        public string ChapterNumber()
        {
            return level.ChapterNumber;
        }

        public uint CurrentSourceMinorRemaining
        {
            get { return CurrentSource == null ? 0 : CurrentSource.Remaining(false); }
        }

        public uint CurrentSourceMajorRemaining
        {
            get { return CurrentSource == null ? 0 : CurrentSource.Remaining(true); }
        }

        public void DisableRulesForCurrentSource()
        {
            foreach (CalvotoRule rule in level.Rules)
            {
                // Enables just the rules the current source lists; with no current source, every
                // rule is disabled.
                rule.Enabled = CurrentSource != null && CurrentSource.RuleIds.Contains(rule.Id);
            }
        }
    }
}
