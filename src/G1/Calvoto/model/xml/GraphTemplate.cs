/*
 * XML layout for the keyword graph: the node list, prefab paths, and canvas size. The canvas size
 * stays -1 when the XML omits it. Two half-alpha levels default to 0.3 and 0.6.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;
using strange.framework.api;
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.constants;

using Common.model.xml;
using G1.Calvoto.model;

namespace G1.Calvoto.model.xml
{
    public class GraphTemplate
    {

        [XmlArray("Nodes")]
        [XmlArrayItem("Node")]
        public List<NodeTemplate> Nodes = new List<NodeTemplate>();

        public string PathToNodePrefab;
        public string PathToLaserPrefab;

        public float CanvasWidth = -1;
        public float CanvasHeight = -1;

        public float NodeHalfAlpha = .3f;
        public float WhiteCircleHalfAlpha = .6f;
    }
}
