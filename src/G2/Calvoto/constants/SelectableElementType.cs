/*
 * Kinds of selectable element: rules, sub-rules, keywords, queries, source icons, hints, or All.
 */
namespace G2.Calvoto.constants
{
    public enum SelectableElementType
    {
        Rule,
        SubRule,
        Keyword,
        KeywordQuery,
        Query,
        SelectedElement,
        SourceIcon,
        All,
        Hint
    }
}
