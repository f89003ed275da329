/*
 * An XML-loaded pair of strings: a question line and a face value.
 */
using UnityEngine;

namespace Scripts.G1.Calvoto.model.xml
{
    public class QuestionLine
    {
        public string line;
        public string face;
    }
}
