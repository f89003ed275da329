/*
 * Interface to the menu-level model: the config and its reset, resolution, current and saved
 * chapter ids, current screen, flow type and tutorial scene id. It gives chapters by id, the
 * current chapter, a chapter count, a forced next chapter and a scene id per game mode. It also
 * takes the win, the G1 score, the G2 time and the G2 error updates.
 */
using Menu.constant;
using Menu.model.xml;
using UnityEngine;

namespace Menu.model
{
    public interface IMainModel
    {
        CalvotoConfig Config { get; }

        void Initialize();
        void ResetConfig();

        Resolution Resolution { get; set; }

        int CurrentChapterId { get; set; }

        int SaveChapterId { get; set; }

        ScreenType CurrentScreen { get; set; }

        CalvotoChapter GetChapter(int id);

        CalvotoChapter GetCurrentChapter();

        int ChapterCount { get; }

        void WinGame();

        void UpdateMaxG1Score(int value);

        void UpdateMinG2Time(float value);

        void UpdateMaxG2Errors(int value);

        void EndG0Sequence();

        int GetSceneId(GameModeType type);

        bool IsInDialog { get; }

        bool IsNextChapterG0 { get; }

        CalvotoChapter ForceNextChapter { get; set; }

        int TutoSceneId { get; set; }

        GameFlowType FlowType { get; set; }
    }
}
