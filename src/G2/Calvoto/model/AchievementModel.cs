/*
 * Holds achievement thresholds and current counts; each flag compares one pair. Sprint and errors
 * use a strict less-than, while non-critical binders use at-least. Example: MaxErrors 3 with
 * CurrentErrors 2 gives ErrorsOk true, and with 3 gives false.
 */
namespace G2.Calvoto.model
{
    public class AchievementModel
    {
        public int SprintMaxTime;
        public int NonCriticalBindersToFind;
        public int MaxErrors;

        public float CurrentTime;
        public int CurrentNonCriticalBinders;
        public int CurrentErrors;

        public bool SprintOk
        {
            get { return (CurrentTime < SprintMaxTime); }
        }

        public bool NonCriticalBindersFound
        {
            get { return (CurrentNonCriticalBinders >= NonCriticalBindersToFind); }
        }

        public bool ErrorsOk
        {
            get { return (CurrentErrors < MaxErrors); }
        }
    }
}
