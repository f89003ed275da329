/*
 * Declares two callback delegates; the second passes whether a dialog was present.
 */
namespace Common.dialog.command
{
    public delegate void ResumeAfterWaiting();
    public delegate void ResumeExecutionAfterDialog(bool hasDialog);
}
