/*
 * Connects the source icon canvas to the level signals. FeedSourcesSignal supplies the icon prefab
 * path, and UpdateSourceSignal tells the view which source id to display. A clicked icon becomes a
 * ViewClickSignal of type SourceIcon.
 */
using G2.Calvoto.constants;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;
using G2.Calvoto.view.go;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view.mediators
{
    public class SourceIconCanvasMediator : Mediator
    {
        [Inject]
        public SourceIconCanvasView view { get; set; }

        [Inject]
        public FeedSourcesSignal feedSourcesSignal { get; set; }

        [Inject]
        public UpdateSourceSignal updateSourceSignal { get; set; }

        [Inject]
        public ViewClickSignal viewClickSignal { get; set; }

        public override void OnRegister()
        {
            feedSourcesSignal.AddListener(setPrefab);
            updateSourceSignal.AddListener(displaySource);
            view.SourceClicked.AddListener(sourceClicked);
        }

        public override void OnRemove()
        {
            feedSourcesSignal.RemoveListener(setPrefab);
            updateSourceSignal.RemoveListener(displaySource);
            view.SourceClicked.RemoveListener(sourceClicked);
        }

        public void setPrefab(string path)
        {
            // Only stores the path on the view.
            view.PathToPrefab = path;
        }

        public void displaySource(CalvotoSource source)
        {
            view.DisplaySource(source.Id);
        }

        public void sourceClicked(int id)
        {
            // The view's int id is cast to uint without a check, so an id of -1 would arrive as
            // 4294967295.
            viewClickSignal.Dispatch((uint)id, SelectableElementType.SourceIcon);
        }
    }
}
