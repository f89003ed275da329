/*
 * Keeps one icon per source id in a horizontal row and marks the displayed source as selected.
 * PathToPrefab must be set before the first DisplaySource, because new icons are instantiated from
 * the prefab it loads. DisplaySource deselects every other icon, then creates the icon the first
 * time an id appears or reselects the existing one. Icon clicks are forwarded by sourceIconClicked
 * as SourceClicked with the icon's int id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view.go
{
    public class SourceIconCanvasView : View
    {
        private GameObject sourceIconPrefab;

        public Signal<int> SourceClicked = new Signal<int>();

        /// <summary>
        /// Keyed by source id. Entries are added only in addNewSourceIcon, which runs only when the
        /// key is absent.
        /// </summary>
        private Dictionary<uint, SourceIconPrefabBehaviour> sources = new Dictionary<uint, SourceIconPrefabBehaviour>();


        protected override void Start ()
        {
            // layout management.
            HorizontalLayoutGroup layoutGroup = GetComponent<HorizontalLayoutGroup>();
            // A layout group is added only when none exists, so a layout group already on the
            // object keeps its own settings.
            if( layoutGroup == null )
            {
                layoutGroup = gameObject.AddComponent<HorizontalLayoutGroup>();
                layoutGroup.childAlignment = TextAnchor.MiddleCenter;
                layoutGroup.spacing = 10;
                layoutGroup.childForceExpandHeight = false;
                layoutGroup.childForceExpandWidth = false;
            }
        }

        private void addNewSourceIcon (uint id)
        {
            GameObject icon = Instantiate (sourceIconPrefab);
            icon.name = "SourceIcon" + id;
            // Passing false keeps the prefab's local transform instead of its world position,
            // leaving placement to the layout group.
            icon.transform.SetParent (gameObject.transform, false);

            SourceIconPrefabBehaviour script = icon.GetComponent<SourceIconPrefabBehaviour>();
            // The uint id is cast to int, so ids above int.MaxValue come out negative under the
            // default unchecked cast.
            script.Id = (int) id;

            sources.Add(id, script);

            script.Click.AddListener(sourceIconClicked);
            
            // New icons start selected because they are created only for the source being
            // displayed.
            script.IsSelected = true;
        }
        
        // Properties

        public string PathToPrefab 
        { 
            set 
            { 
                // Resources.Load returns null for a wrong path, which leaves the prefab null for
                // later instantiation.
                sourceIconPrefab = Resources.Load<GameObject>(value);
            } 
        }
        
        // displaying

        public void DisplaySource (uint id)
        {
            foreach (KeyValuePair<uint,SourceIconPrefabBehaviour> pair in sources)
            {
                // The int Id and the uint id are both widened to long, so the comparison is
                // numeric. The target icon is left for the step below.
                if (pair.Value.Id != id)
                {
                    pair.Value.IsSelected = false;
                }
            }

            if (!sources.ContainsKey (id))
            {
                addNewSourceIcon (id);
            }
            else 
            {
                sources[id].IsSelected = true;
            }
        }
        
        // user interactions

        public void sourceIconClicked (int id)
        {
            SourceClicked.Dispatch (id);
        }

    }
}
