/*
 * Static holder for the game, loader and menu cameras and the current menu state. Assigning a new
 * State calls SetView, which shows or hides the menu context view and enables the game or loader
 * camera to match that state. MenuContextView must be assigned first, because assigning it also
 * finds MenuCamera and SetView calls SetActive on it.
 */
using Menu.constant;
using UnityEngine;

namespace Menu.model
{
    public static class CalvotoCameras
    {
        #region PROPERTIES

        public static bool	InPause { get { return State == MenuStateEnum.InPause; } }
        public static Camera GameCamera { get; set; }
        public static Camera LoaderCamera { get; set; }
        public static Camera MenuCamera { get; private set; }
        /// <summary>
        /// The menu camera is found as a Camera on this object or one of its parents.
        /// </summary>
        public static GameObject MenuContextView { get { return _menuContextView; } set { _menuContextView = value;  MenuCamera = value.GetComponentInParent<Camera>(); } }
        public static bool IgnoreDialog = false;
        /// <summary>
        /// SetView runs only when the value changes; the initial state is the enum default, so
        /// assigning that value first changes nothing.
        /// </summary>
        public static MenuStateEnum State { get { return _state; } set { if (value != _state) { _state = value; SetView(value); } } }

        #endregion

        #region PRIVATE PROPERTIES & VARS

        private static GameObject _menuContextView = null;
        private static MenuStateEnum _state;

        #endregion

        #region METHODS

        private static void SetView(MenuStateEnum state)
        {
	        var goCameraActive = false;
	        var laoderActive = false;

	        switch (state)
	        {
		        case MenuStateEnum.InGame:
			        MenuContextView.SetActive(false);
			        goCameraActive = true;
			        laoderActive = false;
			        break;
		        case MenuStateEnum.Menu:
		        case MenuStateEnum.InPause:
			        MenuContextView.SetActive(true);
			        goCameraActive = false;
					laoderActive = false;
			        break;
		        case MenuStateEnum.Loading:
			        MenuContextView.SetActive(false);
			        goCameraActive = false;
			        laoderActive = true;
			        break;
	        }

	        // Each toggle is skipped when the camera already matches; the game camera's
	        // CanvasGroup follows it, so a hidden game view neither takes input nor blocks
	        // raycasts.
	        if (GameCamera != null && GameCamera.enabled != goCameraActive)
	        {
				GameCamera.enabled = goCameraActive;
		        GameCamera.gameObject.GetComponent<CanvasGroup>().interactable = goCameraActive;
		        GameCamera.gameObject.GetComponent<CanvasGroup>().blocksRaycasts = goCameraActive;
			}

	        if (LoaderCamera != null && LoaderCamera.enabled != laoderActive)
	        {
		        LoaderCamera.enabled = laoderActive;
			}
        }

        #endregion
    }
}
