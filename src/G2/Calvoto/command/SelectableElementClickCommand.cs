/*
 * Handles clicks on selectable elements. Only keyword clicks have an effect: they deselect the
 * model's current binder when the clicked id matches it.
 */
using G2.Calvoto.constants;
using G2.Calvoto.model;
using strange.extensions.command.impl;

namespace G2.Calvoto.command
{
    public class SelectableElementClickCommand : Command
    {
        [Inject]
        public uint id { get; set; }

        [Inject]
        public SelectableElementType type { get; set; }

        [Inject]
        public IG2Model model { get; set; }

        public override void Execute()
        {
            switch (type)
            {
                case SelectableElementType.Keyword:
                    if (this.model.CurrentBinder != null)
                    {
                        // A mismatched id only logs and leaves the selection alone; with no
                        // current binder the click is ignored.
                        if (this.model.CurrentBinder.Id != id)
                        {
                            UnityEngine.Debug.Log("Current binder in model is not the same as Selected Keyword in view? ");
                            return;
                        }
                        else this.model.CurrentBinder = null;
                    }
                    break;
                default: break;
            }
        }
    }
}
