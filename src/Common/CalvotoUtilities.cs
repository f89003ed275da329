using Menu.model;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using TMPro;
using UnityEngine;

namespace Common
{
    public static class CalvotoUtilities
    {
        /// <summary>
        /// The main model of the menu context, or null when the context has none (a scene played on its own).
        /// </summary>
        public static IMainModel GetMainModel(IInjectionBinder injector)
        {
            try
            {
                return injector.GetInstance<IMainModel>();
            }
            catch (InjectionException exception)
            {
                Debug.Log("There's no main model in the context " + exception.Message);
                return null;
            }
        }

        /// <summary>
        /// The link's text, or null for an empty link entry.
        /// </summary>
        public static string GetLinkText(TMP_LinkInfo link)
        {
            if (link.textComponent == null || link.linkTextLength == 0)
                return null;

            return link.GetLinkText();
        }

        /// <summary>
        /// Index in textInfo.linkInfo of the link under the mouse, -1 when there is none.
        /// </summary>
        public static int GetLinkIndexUnderMouse(TextMeshProUGUI text)
        {
            return TMP_TextUtilities.FindIntersectingLink(text, Input.mousePosition, CalvotoCameras.GameCamera);
        }

        /// <summary>
        /// Colours the vertices of the link's visible characters.
        /// </summary>
        public static void UpdateTMPLinkColor(TextMeshProUGUI text, TMP_LinkInfo link, Color32 color)
        {
            var textInfo = text.textInfo;
            for (int i = 0; i < link.linkTextLength; i++)
            {
                int charIndex = link.linkTextfirstCharacterIndex + i;
                if (charIndex >= textInfo.characterCount || !textInfo.characterInfo[charIndex].isVisible)
                    continue;

                Color32[] vertexColors = textInfo.meshInfo[textInfo.characterInfo[charIndex].materialReferenceIndex].colors32;
                int vertexIndex = textInfo.characterInfo[charIndex].vertexIndex;
                vertexColors[vertexIndex + 0] = color;
                vertexColors[vertexIndex + 1] = color;
                vertexColors[vertexIndex + 2] = color;
                vertexColors[vertexIndex + 3] = color;
            }

            text.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
        }
    }
}
