/*
 * Manages a singleton full-screen black image on its own canvas. The first use adds the Canvas and
 * Image as needed. FadeIn runs a coroutine that fades the image from opaque to clear over 0.5
 * seconds while blocking clicks. Block and Unblock record the blocking state the caller wants.
 * While a fade runs, the coroutine owns raycastTarget, and when the fade ends it applies the
 * recorded state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    /// <summary>
    /// Full screen black image on its own canvas: fades the screen in and blocks the clicks.
    /// </summary>
    public class FadeScript : Singleton<FadeScript>
    {
        private const float FadeTime = 0.5f;

        private Image _image;
        private Coroutine _fade;
        /// <summary>
        /// The requested click-blocking state. It takes effect at once only when no fade is
        /// running.
        /// </summary>
        private bool _blocked;

        private void Awake()
        {
            _init();
        }

        public static void FadeIn()
        {
            var fade = Instance;
            fade._init();
            // Restarting stops the previous fade, so only one coroutine writes the alpha.
            if (fade._fade != null)
                fade.StopCoroutine(fade._fade);
            fade._fade = fade.StartCoroutine(fade._fadeIn());
        }

        public static void Block()
        {
            Debug.Log("Block clicks");
            Instance._setBlocked(true);
        }

        public static void Unblock()
        {
            Debug.Log("Unblock clicks");
            Instance._setBlocked(false);
        }

        private void _init()
        {
            // The setup runs once; after the image is set, later calls return here.
            if (_image != null)
                return;

            if (GetComponent<Canvas>() == null)
                gameObject.AddComponent<Canvas>();
            _image = GetComponent<Image>();
            if (_image == null)
                _image = gameObject.AddComponent<Image>();
            _image.color = new Color(0f, 0f, 0f, 0f);
            _image.raycastTarget = false;
        }

        private void _setBlocked(bool blocked)
        {
            _init();
            _blocked = blocked;
            // During a fade the image always blocks clicks. The recorded value is applied when the
            // fade ends.
            if (_fade == null)
                _image.raycastTarget = blocked;
        }

        private IEnumerator _fadeIn()
        {
            _image.raycastTarget = true;
            for (float elapsed = 0f; elapsed < FadeTime; elapsed += Time.deltaTime)
            {
                // Alpha falls linearly: 0.25 seconds in, it is 1 - 0.25/0.5 = 0.5.
                _image.color = new Color(0f, 0f, 0f, 1f - elapsed / FadeTime);
                yield return null;
            }

            _image.color = new Color(0f, 0f, 0f, 0f);
            // The loop can end with alpha just above 0, so it is forced to fully clear before the
            // recorded blocking state is restored.
            _image.raycastTarget = _blocked;
            _fade = null;
        }
    }
}
