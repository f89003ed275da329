// Stands in for TMPro.TMP_TextUtilities (TextMesh Pro): link hit test on the plain layout, character i at x in [p.x+i, p.x+i+1), y in [p.y-0.5, p.y+0.5).
using UnityEngine;

namespace TMPro
{
    public static class TMP_TextUtilities
    {
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            Vector3 p = text.rectTransform.position;
            if (position.y < p.y - 0.5f || position.y >= p.y + 0.5f)
                return -1;
            TMP_LinkInfo[] links = text.textInfo.linkInfo;
            for (int i = 0; i < links.Length; i++)
            {
                float x = p.x + links[i].linkTextfirstCharacterIndex;
                if (position.x >= x && position.x < x + links[i].linkTextLength)
                    return i;
            }
            return -1;
        }
    }
}
