/*
 * Gives the first dialog sequence and the sequence that follows a given one.
 */
using Common.dialog.model.xml;

namespace Common.dialog.model
{
    public interface IG0Model
    {
        DialogSequence FirstSequence { get; }
        DialogSequence GetNextSequence(DialogSequence sequence);
    }
}
