/*
 * One graph node read from XML: its position, id, label, and sprite paths for its active and
 * name-box states.
 */
using UnityEngine;
using System.Xml.Serialization;


namespace G1.Calvoto.model.xml
{
    public class NodeTemplate
    {
        public float x;
        
        public float y;
        
        public int Id;

        public string Label;

        public string ActiveSpritePath;

        public string NameBoxSpritePath;

        public string NameBoxInactiveSpritePath;
    }
}
