/*
 * Plays a DialogSequence, a list of DialogActions, on a Unity UI panel with up to four character
 * images and their paired Calvoto images. _readAction runs each action's sound and music fields
 * and then hands the action to a handler chosen by its Type. Update drives each frame: a Text
 * action reveals its characters a few at a time by writing TextMeshPro vertex alpha, while any
 * other action counts down its Delay and then raises _waitForGUIUpdate so that OnGUI calls next.
 * next moves to the next text of the current action, then to the next action, and finally calls
 * _end, which resets the indices and dispatches SequenceFinished or, in the IsG0 case, starts the
 * main canvas animation. Clicks on NextButton or the dialog image, and the Space key, all go to
 * _buttonClick, which either finishes the text at once or advances. The mustOpen and mustClose
 * flags mark a running panel fade, and the reveal waits while they are set.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Common.dialog.model;
using Common.dialog.model.xml;
using System.Linq;
using Common.dialog.view.text;
using Common.dialog.command;


namespace Common.dialog.view
{
	/// <summary>
	/// Strange IoC view that holds the inspector-wired UI references and all playback state for one
	/// sequence at a time, since a new DisplaySequence call overwrites the indices and the current
	/// sequence.
	/// </summary>
	public class DialogView : View 
	{
        /// <summary>
        /// Slots for speakers one to four; SetStartDialog maps character Id 1–4 onto them, and
        /// _desaturateAllExcept dims every slot except the one that is speaking.
        /// </summary>
        public UnityEngine.UI.Image CharacterOne;
		public UnityEngine.UI.Image CharacterTwo;

		public UnityEngine.UI.Image Dialog_Image;
		public TextMeshProUGUI DialogText; //If switching back to Text component, change _displayText
		public GameObject DialogPanel;
		/// <summary>
		/// The active state of this button is the storage behind textClickEnabled, so hiding or
		/// showing it also turns advancing on clicks off or on.
		/// </summary>
		public Button NextButton;
		public UnityEngine.UI.Image CharacterThree;
        public UnityEngine.UI.Image CharacterFour;
        /// <summary>
        /// Companions of CharacterOne to CharacterFour, passed along in desaturateCharacter so they
        /// are scaled and tinted together with their character.
        /// </summary>
        public UnityEngine.UI.Image CalvotoCharOne;
        public UnityEngine.UI.Image CalvotoCharTwo;
        public UnityEngine.UI.Image CalvotoCharThree;
        public UnityEngine.UI.Image CalvotoCharFour;
        public UnityEngine.UI.Image Highlight;
		/// <summary>
		/// Target tints for the speaking character and for the dimmed ones, reached by linear
		/// interpolation over DurationToSwitchHighlight.
		/// </summary>
		public Color CharacterHighlightColor;
		public Color CharacterSaturateColor;

		/// <summary>
		/// Overwritten in Awake by the object tagged "Flash", so a value set in the inspector does
		/// not last.
		/// </summary>
		public GameObject Flash;    
		
		public UnityEngine.UI.Text TitleText;
		public UnityEngine.UI.Image TitleBackground;
		
		/// <summary>
		/// Dispatched by _end outside the G0 animation path, and by Update one frame after
		/// _endAfterAltheiaAnim.
		/// </summary>
		public Signal SequenceFinished = new Signal();

		public GameObject CharacterOneName_Panel;
		private Text CharacterOneName_Text;
		/// <summary>
		/// Local record of whether each name panel's animator was last sent "Open"; only
		/// _displayText changes these flags, so triggers fire only on a change of state.
		/// </summary>
		private bool CharacterOneName_isOpen = false;

		public GameObject CharacterTwoName_Panel;
		private Text CharacterTwoName_Text;
		private bool CharacterTwoName_isOpen = false;

        /// <summary>
        /// Turned on by HideInterrupt and off by BringInterrupt and by _end.
        /// </summary>
        public GameObject BlockPanel;
		
		/// <summary>
		/// Uniform target scales for the speaker and for the others; the x value is multiplied by
		/// XDir so that mirrored characters keep their flip.
		/// </summary>
		public float CharacterHighlightScale = 1.15f;
		public float CharacterSaturateScale = 1.0f;

		/// <summary>
		/// Seconds for a highlight or dim transition; ratio = elapsed / this value, so with 0.2 a
		/// transition is halfway after 0.1 s and ends on the first frame past 0.2 s.
		/// </summary>
		public float DurationToSwitchHighlight = 0.2f;
		/// <summary>
		/// Characters revealed per second of frame time, rounded up per tick: at 60 fps ceil(20 ×
		/// 0.0167) = 1 character per tick, at 10 fps ceil(20 × 0.1) = 2.
		/// </summary>
		private int charPerSecond = 20;

		/// <summary>
		/// currentTextIndex indexes currentAction.Texts and currentActionIndex indexes
		/// currentSequence.DialogActions; both go back to 0 in DisplaySequence and in _end.
		/// </summary>
		private uint currentTextIndex = 0;
		private uint currentActionIndex = 0;
		/// <summary>
		/// Seconds left before a non-text action advances on its own; Update lowers it every frame.
		/// </summary>
		private float currentDelay = 0;
		private DialogSequence currentSequence;
		/// <summary>
		/// Number of characters made visible so far in the current text; _readText sets it back to
		/// 0.
		/// </summary>
		private int currentChar = 0;
        private DialogTextBehaviour textBehaviour;

        /// <summary>
        /// True while the _changeCharacter coroutine is fading an image, and _buttonClick ignores
        /// every click during that time.
        /// </summary>
        private bool isChangingChar = false;

		//will be at true when instantText is called. Only use in update with fixed rate
		private bool instantText = false;
		//Says if the first time we play the text of an action if we have call the color related to tags in it
		private bool isCharactersColorsSet = false;

		/// <summary>
		/// Count of pending automatic advances; Update returns early while it is above zero, and
		/// each OnGUI call uses up one of them by calling next.
		/// </summary>
		private int _waitForGUIUpdate = 0;
        //Dictionary with number of the character in text and the color that it need to have its back because of the <color=#> tags on it
		private Dictionary<int,Color> currentCharactersColor = new Dictionary<int,Color>();

        //just to make a global fadeSpeed for all text.
        private float _textDisplayDelay = TextDisplaySpeed;
        /// <summary>
        /// Interval in seconds between reveal ticks in DisplayProgressivText.
        /// </summary>
        private const float TextDisplaySpeed = 0.012f;


		private bool textClickEnableRequested = false;
		/// <summary>
		/// Stops EnableTextClick from starting a second delayed enable; the textClickEnabled setter
		/// clears it whenever clicks are turned off.
		/// </summary>
		private bool textClickCoroutineStarted = false;

		private Image _highlightPrefab;
		/// <summary>
		/// _currentHighlighted is the object whose click handlers run when the overlay is clicked,
		/// and _currentHighlight is the overlay instance created from _highlightPrefab.
		/// </summary>
		private GameObject _currentHighlighted;
		private Image _currentHighlight;

        /// <summary>
        /// Set by _endAfterAltheiaAnim and used up by the next Update that is not paused.
        /// </summary>
        private bool _callEndAfterAnim;

        /// <summary>
        /// Handle kept so that _displayText can stop a fade that is still running before it starts
        /// a new one.
        /// </summary>
        private Coroutine _openCloseCoroutine;
        /// <summary>
        /// True only while OpenCloseDialog runs; the reveal pauses meanwhile, and
        /// StopOpenCloseDialogCoroutine reads them to snap the panel to the end state of the fade
        /// it interrupts.
        /// </summary>
        private bool mustClose;
        private bool mustOpen;
        /// <summary>
        /// Static, so every DialogView shares it; set true by DisplaySequence after the first
        /// action is read and false at the start of _end.
        /// </summary>
        public static bool IsRunning = false;

        /// <summary>
        /// Wires input and helpers before any sequence plays: both NextButton and a
        /// DialogTextBehaviour on Dialog_Image (added if missing) send clicks to _buttonClick,
        /// clicks start disabled, the name Text components are found under their panels, and a
        /// DelayAnimation is added when none exists because _end uses DelayAnimation.Instance.
        /// </summary>
        protected override void Awake() 
		{
			
			_highlightPrefab = Resources.Load<Image>("Prefab/Highlight");
			
			Flash = GameObject.FindGameObjectWithTag("Flash");
			this.NextButton.onClick.AddListener(this._buttonClick);
			// Goes through the property setter, which hides NextButton and switches off
			// ReactToMouse on a DialogPanelImage if the dialog image has one.
			textClickEnabled = false;

			if (CharacterOneName_Panel != null)
            {
				CharacterOneName_Text = CharacterOneName_Panel.GetComponentInChildren<Text>();
            }
            if (CharacterTwoName_Panel != null)
            {
				CharacterTwoName_Text = CharacterTwoName_Panel.GetComponentInChildren<Text>();
			}

            // We add the script that make the text of the panel clickable to finish it or go to the one after.
            textBehaviour = Dialog_Image.GetComponent<DialogTextBehaviour>();
            if (textBehaviour == null)
                textBehaviour = Dialog_Image.gameObject.AddComponent<DialogTextBehaviour>();
            textBehaviour.Click.AddListener(_buttonClick);

            if (DelayAnimation.Instance == null)
                gameObject.AddComponent<DelayAnimation>();
        }
        /// <summary>
        /// When IsG0 is true, _end skips dimming the characters and closing the panel; if
        /// IsNextChapterG0 and the sequence's NoAnimEndG0 are also false, it enables the MainCanvas
        /// animator in place of dispatching SequenceFinished.
        /// </summary>
        public bool IsG0 { get; set; }
        public bool IsNextChapterG0 { get; set; }
		/// <summary>
		/// 
		/// </summary>
		void Update()
        {
            // Editor and debug-build shortcuts: holding a Control key calls _buttonClick every
            // frame at 3x or 5x time scale, releasing it restores 1x, and O or P opens or closes
            // the panel.
            if (UnityEngine.Application.isEditor || Debug.isDebugBuild)
            {
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    Time.timeScale = 3f;
                    _buttonClick();
                }
                else if (Input.GetKey(KeyCode.RightControl))
                {
                    Time.timeScale = 5f;
                    _buttonClick();
                }
                if (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl))
                    Time.timeScale = 1f;

                if (Input.GetKeyDown(KeyCode.O))
                    OpenDialogPanel();
                else if (Input.GetKeyDown(KeyCode.P))
                    CloseDialogPanel();
            }
            // The pause check also holds back the deferred SequenceFinished dispatch below until
            // the pause ends.
            if (Menu.model.CalvotoCameras.InPause)
                return;

            if (_callEndAfterAnim)
            {
                _callEndAfterAnim = false;
                SequenceFinished.Dispatch();
            }

            // Nothing to do once _end has cleared currentSequence or the action index has run past
            // the list.
            if (currentSequence == null || currentAction == null) return;
            if (_waitForGUIUpdate > 0)
            {
                return;//wait for gui to update, so we replace the textbox
            }
            // Lowered for text actions as well, but only non-text actions read it.
            currentDelay -= Time.deltaTime;

            // A Text action never advances on a timer, only through a click. Any other action
            // advances once its delay expires: with Delay 1.5, about 1.5 s of frames pass, then
            // the counter is raised, Update returns early on later frames, and OnGUI calls next.
            if (currentAction.Type == ActionTypeEnum.Text)
			{
				DisplayProgressivText();
			}
			else if (currentDelay <= 0)
			{
				_waitForGUIUpdate++;
				return;
			}

			// Space counts as a click; it is not reached on the frame a non-text delay expires,
			// because that branch returns first.
			if (Input.GetKeyDown(KeyCode.Space))
				_buttonClick();
			return;
		}

		/// <summary>
		/// DisplayProgresseivlyText display each char of the current text from inside the sequenceText if there is. One char per frame.
		/// </summary>
		private void DisplayProgressivText()
        {
            // Holds the reveal while OpenCloseDialog is fading the panel.
            if (mustClose || mustOpen)
                return;
            //Update text to simulate strike after an amount of time
            _textDisplayDelay -= Time.deltaTime;
            // Adding the interval instead of resetting keeps leftover time, but there is at most
            // one tick per call, so below about 83 fps (1 / 0.012) a tick happens every frame: dt
            // 0.0167 takes 0.012 to -0.0047, one tick, back up to 0.0073.
            if (_textDisplayDelay < 0)
            {
                _textDisplayDelay += TextDisplaySpeed;

                //Set right initial transparency on each char
                if (isCharactersColorsSet == false)
                {
                    DialogText.text = currentText;
                    DialogText.ForceMeshUpdate();
                    currentCharactersColor = GetColorFromCharacters(DialogText);
                    SetVertexAlphaOnTMP(0, DialogText.textInfo.characterCount, DialogText.textInfo, false);
                    isCharactersColorsSet = true;
                }

                //Update Char display + test if all characters are display or not
                if (currentChar <= DialogText.text.Length)
                {
                    if (instantText == false) //Display car one by one
                    {
                        SetVertexAlphaOnTMP(0, currentChar, DialogText.textInfo, true);
                        currentChar += Mathf.CeilToInt(charPerSecond * Time.deltaTime);
                    }
                    else //Display all the text immediately
                    {
                        SetVertexAlphaOnTMP(0, DialogText.textInfo.characterCount, DialogText.textInfo, true);
                        // Leaves currentChar at Length - 1, so the one-by-one branch runs two more
                        // ticks (to Length, then Length + 1) before the finished branch takes
                        // over.
                        currentChar = DialogText.text.Length - 1;
                        instantText = false;
                    }
                }
                else //If all the character of the text are display then ..
                {
                    // This branch repeats on every tick until the player advances, which is why it
                    // sets full visibility again each time.
                    isCharactersColorsSet = false;
                    SetVertexAlphaOnTMP(0, DialogText.textInfo.characterCount, DialogText.textInfo, true);
                    if (_currentHighlight != null)
                    {
                        // With an overlay present, only a mouse release over UI counts, and only
                        // when a raycast through all UI at the mouse position hits the overlay
                        // itself.
                        if (Input.GetMouseButtonUp(0) && EventSystem.current.IsPointerOverGameObject())
                        {
                            PointerEventData pData = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
                            List<RaycastResult> ray = new List<RaycastResult>();
                            EventSystem.current.RaycastAll(pData, ray);
                            foreach (var item in ray)
                            {
                                if (item.gameObject == _currentHighlight.gameObject)
                                {
                                    // Calls every IPointerClickHandler on the target directly,
                                    // skipping Button components, and passes null as the event
                                    // data.
                                    var clickables = _currentHighlighted.GetComponents<IPointerClickHandler>();
                                    foreach (var clickable in clickables)
                                    {
                                        if (clickable is Button)
                                            continue;

                                        clickable.OnPointerClick(null);
                                    }

                                    Destroy(_currentHighlight.gameObject);
                                    _currentHighlight = null;

                                    _currentHighlighted = null;
                                    // For texts under 15 characters, EnableTextClick waits 0.5 s
                                    // before enabling, so the _buttonClick below finds clicks
                                    // still disabled and only sets instantText; the player must
                                    // click again. Longer texts are enabled now, and _buttonClick
                                    // advances at once.
                                    if (currentText.Length < 15)
                                        StartCoroutine(EnableTextClick());
                                    else
                                        textClickEnabled = true;

                                    currentChar = 0;

                                    // Matches the FadeScript.Block call made in _highlightElement.
                                    FadeScript.Unblock();
                                    _buttonClick();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Short texts (under 15 characters) get a 0.5 s delay before clicks
                        // advance; the textClickCoroutineStarted guard keeps these repeated calls
                        // from starting more than one delay.
                        if (currentText.Length < 15)
                            StartCoroutine(EnableTextClick());
                        else
                            textClickEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Extract the different color of the text Argument and create an dictionary of each number of char with a color
		/// </summary>
        /// <param name="TMPtext"></param>
        /// <returns>Return a dictionary which as in index int the number of char in the text and the value, a UnityEngine.Color</returns>
		private Dictionary<int, Color> GetColorFromCharacters(TextMeshProUGUI TMPtext)
		{
			Dictionary<int, Color> dictionary = new Dictionary<int, Color>();
			for (int i = 0; i < TMPtext.textInfo.characterCount; i++)
			{
				dictionary[i] = TMPtext.textInfo.characterInfo[i].color;
			}
			return dictionary;
		}

        /// <summary>
        /// This method change the opacity transparency color of each grapheme launched by the dialog. If param is set as False
        /// then we cant see any character display
        /// </summary>
        /// <param name="startI">beginning of the string</param>
        /// <param name="endI">end of the string</param>
        /// <param name="textInfo">argument as the dialog.text argument as .textInfo.characterCount and dialog.text.textInfo as important value</param>
        /// <param name="visible">use param true/false for call transparency/damier</param>
		void SetVertexAlphaOnTMP(int startI, int endI, TMP_TextInfo textInfo, bool visible)
        {
            int index;
            Color32[] vertexColors = new Color32[0];

            for (int currentCharIndex = startI; currentCharIndex < endI; currentCharIndex++)
            {
                // Indexes at or past characterCount are logged and skipped; this happens when the
                // caller's range comes from the raw string length.
                if (currentCharIndex >= textInfo.characterCount)
                {
                    Debug.Log("BUG alpha des dialogs!");
                    continue;
                }   // No visible characters are present. Happens for
                                          // characters such as spaces, carriage returns,
                                          // etc.
                if (!textInfo.characterInfo[currentCharIndex].isVisible)
                    continue;


                // Characters drawn with different materials (for example another font asset) live
                // in separate meshes, so the material index picks which mesh's colour array to
                // write.
                index = textInfo.characterInfo[currentCharIndex].materialReferenceIndex;
                vertexColors = textInfo.meshInfo[index].colors32;

                Color32 c;
                // Characters recorded by GetColorFromCharacters keep their recorded RGB; other
                // characters build their colour from the component and character colours, and only
                // alpha depends on visible.
                if (currentCharactersColor.ContainsKey(currentCharIndex))//if the char has a color, reproduced, otherwise give the right color
                    c = new Color(currentCharactersColor[currentCharIndex].r, currentCharactersColor[currentCharIndex].g, currentCharactersColor[currentCharIndex].b, (visible) ? 1 : 0);
                else
                    c = new Color(textInfo.textComponent.color.r, textInfo.characterInfo[currentCharIndex].color.g, textInfo.characterInfo[currentCharIndex].color.b, (visible) ? 1 : 0);
                
                
                // vertexIndex is the first of the four consecutive vertices of the character's
                // quad.
                vertexColors[textInfo.characterInfo[currentCharIndex].vertexIndex + 0] = c;
                vertexColors[textInfo.characterInfo[currentCharIndex].vertexIndex + 1] = c;
                vertexColors[textInfo.characterInfo[currentCharIndex].vertexIndex + 2] = c;
                vertexColors[textInfo.characterInfo[currentCharIndex].vertexIndex + 3] = c;
            }

            // Uploads only the colour data, without rebuilding geometry, which keeps each reveal
            // tick cheap.
            textInfo.textComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
        }

        /// <summary>
        /// Enables clicks 0.5 s after the first call; calls made while one delay is pending do
        /// nothing, until the textClickEnabled setter clears the guard by turning clicks off.
        /// </summary>
        private IEnumerator EnableTextClick()
		{
			if (!textClickCoroutineStarted)
			{
				textClickCoroutineStarted = true;
				yield return new WaitForSeconds(0.5f);
				textClickEnabled = true;
			}
		}

		
		
		/// <summary>
		/// Reached only from OnGUI, once for each pending _waitForGUIUpdate count.
		/// </summary>
		private void _nextAutomatic()
		{
			Debug.Log ("Next Automatic");

			next();
		}
		
		/// <summary>
		/// Entry point for playing a sequence; a null sequence is ignored. A sequence with no
		/// characters hides both main characters and the panel and shows the title. The indices are
		/// reset, an Interrupt sequence plays the panel's open animation, and the first action is
		/// read before IsRunning is set.
		/// </summary>
		public void DisplaySequence(DialogSequence sequence)
		{
            if (sequence == null)
            {
                return;
            }
			if (sequence.Characters.Count==0)
			{
				CharacterOne.gameObject.SetActive (false);
				CharacterTwo.gameObject.SetActive (false);
				DialogPanel.gameObject.SetActive(false);
				TitleText.gameObject.SetActive (true);
				TitleBackground.gameObject.SetActive (true);
			}
			
			if (TitleText != null) {
				TitleText.text = sequence.TitleText; }
			
			currentSequence = sequence;
			currentTextIndex=0;
			currentActionIndex = 0;
			// Sibling index 5 sets the panel's draw order among its siblings; the Close trigger is
			// reset so a pending close cannot fire right after the open.
			if (currentSequence.Interrupt && DialogPanel != null)
            {
				DialogPanel.transform.SetSiblingIndex (5);
				DialogPanel.GetComponent<Animator>().ResetTrigger("Close");
				DialogPanel.GetComponent<Animator> ().enabled = true;
				DialogPanel.GetComponent<Animator>().Play("SidekickPanel_Open");
			}

			_readAction();
            IsRunning = true;
		}

		/// <summary>
		/// Plays each character's StartBaseAnimName on the slot whose Id is 1 to 4; characters with
		/// other ids or an empty name are left alone. It does not start playback.
		/// </summary>
		public void SetStartDialog(DialogSequence dialogSequence)
		{
            Debug.Log("SetStartDialog?");
			for (int i = 0; i < dialogSequence.Characters.Count; i++)
            {
                if (!string.IsNullOrEmpty(dialogSequence.Characters[i].StartBaseAnimName))
                {
                    switch (dialogSequence.Characters[i].Id)
                    {
                        case 1:
                            ChangeAnimationCharacter(CharacterOne.gameObject, dialogSequence.Characters[i].StartBaseAnimName);
                            break;
                        case 2:
                            ChangeAnimationCharacter(CharacterTwo.gameObject, dialogSequence.Characters[i].StartBaseAnimName);
                            Debug.Log("je change");
                            break;
                        case 3:
                            ChangeAnimationCharacter(CharacterThree.gameObject, dialogSequence.Characters[i].StartBaseAnimName);
                            break;
                        case 4:
                            ChangeAnimationCharacter(CharacterFour.gameObject, dialogSequence.Characters[i].StartBaseAnimName);
                            break;
                        default:
                            break;
                    }
                }
			}
		}

		/// <summary>
		/// Removes only the listener on the dialog image; the NextButton listener added in Awake
		/// stays.
		/// </summary>
		public void CleanUp()
		{
			textBehaviour.Click.RemoveListener(_buttonClick);
		}
		
		/// <summary>
		/// true starts the dim transition and false the highlight; earlier transitions on the same
		/// image are not stopped, so calls close together both write scale and colour until each
		/// one ends.
		/// </summary>
		private void desaturateCharacter(UnityEngine.UI.Image character, bool desaturate, Image Calvoto)
		{
			if (desaturate == true)
				StartCoroutine(HideCharacterCoroutine(character, Calvoto));
			else
				StartCoroutine(HighlightCharacterCoroutine(character, Calvoto));
		}

		/// <summary>
		/// Null when no sequence is loaded or the index is past the last action; Update,
		/// _readAction and _buttonClick check for this.
		/// </summary>
		private DialogAction currentAction
		{
			get	
			{ 
				if (currentSequence == null || currentActionIndex >= currentSequence.DialogActions.Count) return null; 
				return currentSequence.DialogActions[(int)currentActionIndex]; 
			}
		}
		
		/// <summary>
		/// Empty when there is no action; otherwise it assumes currentTextIndex is inside the
		/// action's Texts list.
		/// </summary>
		private string currentText
		{
			get 
			{
				if (currentAction == null) return string.Empty;
				return currentAction.Texts[(int)currentTextIndex]; 
			}
		}

		/// <summary>
		/// Backed by NextButton's active state. Setting false always clears the EnableTextClick
		/// guard, even when clicks were already off; a real change also toggles ReactToMouse on the
		/// dialog image's DialogPanelImage, if one exists.
		/// </summary>
		private bool textClickEnabled
		{
			get { return NextButton.gameObject.activeSelf; }
			set { if(value == false) textClickCoroutineStarted = false; if (value == NextButton.gameObject.activeSelf) return; NextButton.gameObject.SetActive(value); var p = Dialog_Image.GetComponent<DialogPanelImage>(); if (p != null) p.ReactToMouse = value; }
		}

		/// <summary>
		/// Starts the current action: clicks are disabled, then the music, mute and sound fields,
		/// which any action type may carry, are applied, the element's Image is enabled, and the
		/// action goes to its type's handler. Last, advancing is scheduled: Delay -1 advances on
		/// the next OnGUI, and any other value becomes currentDelay.
		/// </summary>
		private void _readAction()
		{
			var act = currentAction;
			if (act == null)
				return;

			textClickEnabled = false;

		    // A null MusicToLaunch leaves music alone, an empty one stops it, and any other value
		    // starts that track on the action's channel with its fade time.
		    if (act.MusicToLaunch != null)
		    {
		        if (act.MusicToLaunch != string.Empty)
		        {
		            var channel = act.Channel;
					float fadeTime = act.FadeTime;
					Debug.Log("<color=red>channel : " + channel + "</color>");
					MusicManager.Instance.LaunchMusic(act.MusicToLaunch, channel, fadeTime, true);
		        }
		        else
		        {
		            MusicManager.Instance.StopMusic(true, null);
		        }
		    }

			if (act.Mute != null)
			{
				// Any Mute value other than "false" mutes; "true", "yes" and "" all give true.
				var muteValue = true;
				if(act.Mute == "true")
					muteValue = true;
				else if(act.Mute == "false")
					muteValue = false;
				MusicManager.Instance.Mute(muteValue, act.Channel, act.FadeTime);
			}

            if (act.SoundToLaunch != null && act.SoundToLaunch != string.Empty)
            {
                MusicManager.Instance.LaunchSound(act.SoundToLaunch);
            }

            // Only elements that _getImage maps to an Image are enabled here; panels and text
            // elements return null and are skipped.
            var img = _getImage(act.Element);
			if (img != null) img.GetComponent<Image>().enabled = true;

			switch (act.Type)
			{
				case ActionTypeEnum.Animation:
					_animationCharacter(act);
					break;
				case ActionTypeEnum.ChangeSprite:
					_changeSprite (act);
					break;
				case ActionTypeEnum.ChangeCharacter:
					StartCoroutine(_changeCharacter (act));
					break;
				case ActionTypeEnum.Flash:
					_flash (act);
					break;
				case ActionTypeEnum.Pause:
					_pauseFlow (act);
					break;
				case ActionTypeEnum.Shake:
					_shake (act);
					break;
				case ActionTypeEnum.HideElement:
					_hideElement (act);
					break;
				case ActionTypeEnum.Text:
				    _displayText(act);
				    if (act.HighlightTarget != string.Empty)
				    {
				        _highlightElement(act);
				    }
					break;
				case ActionTypeEnum.InverseCharacter:
					_inverseCharacter (act);
					break;
				case ActionTypeEnum.SpecialActionDispatch :
					_specialActionDispatch ();
					break;
                case ActionTypeEnum.BringInterrupt:
                    _bringInterrupt(act);
                    break;
                case ActionTypeEnum.HideInterrupt:
                    _hideInterrupt(act);
                    break;
                // These return before the delay scheduling below because _blockClicks has already
                // called next, which reads the following action recursively.
                case ActionTypeEnum.BlockClicks:
                    _blockClicks(act, true);
                    return;
                case ActionTypeEnum.UnblockClicks:
                    _blockClicks(act, false);
                    return;
            }
			
			if (act.Delay == -1)
			{
				_waitForGUIUpdate++;
			}
			else
			{
				currentDelay = act.Delay;
			}
		}

		/// <summary>
		/// Toggles global input blocking through FadeScript and advances straight away, without
		/// waiting for a delay or a click.
		/// </summary>
		private void _blockClicks(DialogAction action, bool block)
		{
            if (block)
                FadeScript.Block();
            else
                FadeScript.Unblock();
            next();
		}

		/// <summary>
		/// Covers the object named by HighlightTarget with a new overlay: input is blocked through
		/// FadeScript, and the overlay is parented next to the target with its anchors, position
		/// and size copied. A non-empty ClickTarget changes which object's click handlers
		/// DisplayProgressivText runs when the overlay is clicked.
		/// </summary>
		private void _highlightElement(DialogAction action)
		{
			if (_highlightPrefab == null)
			{
				_highlightPrefab = Resources.Load<Image>("Prefab/Highlight");
			}
		    if (action.HighlightTarget == string.Empty)
		    {
		        next();
		    }
			FadeScript.Block();
		    _currentHighlight = Instantiate(_highlightPrefab);
		    _currentHighlighted = GameObject.Find(action.HighlightTarget);
		    var parent = _currentHighlighted.transform.parent;
		    _currentHighlight.transform.SetParent(parent);
		    RectTransform temp = _currentHighlighted.GetComponent<RectTransform>();
		    _currentHighlight.rectTransform.anchoredPosition = temp.anchoredPosition;
		    _currentHighlight.rectTransform.anchorMax = temp.anchorMax;
		    _currentHighlight.rectTransform.anchorMin = temp.anchorMin;
		    _currentHighlight.rectTransform.position = temp.position;
		    _currentHighlight.rectTransform.sizeDelta = temp.sizeDelta;

            if (!string.IsNullOrEmpty(action.ClickTarget))
		    {
		        _currentHighlighted = GameObject.Find(action.ClickTarget);
		    }
		}

        /// <summary>
        /// Shows BlockPanel, sends the panel its Close trigger, then advances when the panel
        /// animator's state finishes.
        /// </summary>
        private void _hideInterrupt(DialogAction action)
        {
            if (BlockPanel != null)
                BlockPanel.SetActive(true);

            CloseDialogPanel();

            StartOpenCloseDialogCoroutine();
	    }

        /// <summary>
        /// Hides BlockPanel, plays the panel's open animation, then advances when that animation
        /// finishes.
        /// </summary>
        private void _bringInterrupt(DialogAction action)
        {
            if (BlockPanel != null)
                BlockPanel.SetActive(false);

            OpenDialogPanel();

			StartOpenCloseDialogCoroutine();
	    }

        /// <summary>
        /// 
        /// </summary>
        private void OpenDialogPanel()
        {
			if (DialogPanel == null || DialogPanel.GetComponent<Animator>() == null)
                return;
            
            DialogPanel.transform.SetSiblingIndex(5);
            DialogPanel.GetComponent<Animator>().enabled = true;
            DialogPanel.GetComponent<Animator>().ResetTrigger("Close");
            DialogPanel.GetComponent<Animator>().Play("SidekickPanel_Open");

            DialogText.GetComponent<DialogScaler>().State = DialogViewState.Big;
        }

        /// <summary>
        /// Sends the Close trigger and switches the text's DialogScaler to Small; the animator must
        /// already be enabled for the trigger to play.
        /// </summary>
        private void CloseDialogPanel()
        {
            if (DialogPanel == null || DialogPanel.GetComponent<Animator>() == null)
                return;

            DialogPanel.GetComponent<Animator>().SetTrigger("Close");

            DialogText.GetComponent<DialogScaler>().State = DialogViewState.Small;
        }

        #region openCloseDialog
        /// <summary>
        /// 
        /// </summary>
        private void StartOpenCloseDialogCoroutine()
        {
            if (DialogPanel == null || DialogPanel.GetComponent<Animator>() == null)
                return;

            StartCoroutine(OnDialogAnimationComplete());
        }

		/// <summary>
		///    
		/// </summary>
		/// <returns></returns>
		private IEnumerator OnDialogAnimationComplete()
        {
            while (DialogPanel.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
            {
                yield return null;
            }
            next();//animation ended
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        void OnGUI()
        {
            if (_waitForGUIUpdate > 0)
            {
                _waitForGUIUpdate--;
                _nextAutomatic();
            }
        }

        #region next
        /// <summary>
        /// Order of advancing: next text in the same action, else next action, else end. Example:
        /// an action with three Texts goes 0 → 1 → 2 through _readText, and the next call reads
        /// action + 1 with text index 0. It needs currentSequence and currentAction to be set.
        /// </summary>
        private void next()
		{
            if (currentTextIndex < currentAction.Texts.Count - 1)
			{
				currentTextIndex++;
				// _readText restarts the reveal and repeats the action's animation or sprite
				// change, but does not run _readAction again, so music, sounds and highlights run
				// once per action.
				_readText();
			}
			else if (currentActionIndex < currentSequence.DialogActions.Count - 1)
			{
				currentTextIndex = 0;
				currentActionIndex++;
				_readAction();
			}
			else
			{
				_end();
			}
        }

		/// <summary>
		/// Finishes playback. IsRunning and currentSequence are cleared first; outside G0 the
		/// characters are dimmed, the panel fades to 0.4 alpha and gets its Close trigger; the text
		/// state is reset; then either the delayed MainCanvas animation starts or SequenceFinished
		/// is dispatched.
		/// </summary>
		private void _end()
		{
			IsRunning = false;
            // Read before currentSequence is cleared on the next line.
            var noAnimEndG0 = currentSequence.NoAnimEndG0;
			currentSequence = null;
            if (!this.IsG0)
            {
                desaturateCharacter(CharacterOne, true, CalvotoCharOne);
                desaturateCharacter(CharacterTwo, true, CalvotoCharTwo);
                if (CharacterThree != null)
                    desaturateCharacter(CharacterThree, true, CalvotoCharThree);
                if (CharacterFour != null)
                    desaturateCharacter(CharacterFour, true, CalvotoCharFour);

                // Close-only fade: alpha stops at 0.4, with no reopen.
                StartCoroutine(OpenCloseDialog(true, false));
                if (DialogPanel != null && DialogPanel.GetComponent<Animator>() != null)
                    DialogPanel.GetComponent<Animator>().SetTrigger("Close");
            }

					currentChar = 0;
					currentActionIndex = 0;
					currentTextIndex = 0; 
					DialogText.text = string.Empty;

					textClickEnabled = false;

					if (BlockPanel != null)
                        BlockPanel.SetActive(false);
            // In this path every DelayAnimation and every coroutine on this view is stopped, and
            // after 0.5 s the animator on the MainCanvas-tagged object is enabled;
            // SequenceFinished is not dispatched here.
            if (this.IsG0 && !IsNextChapterG0 && !noAnimEndG0)
            {
                Debug.Log("Anim End G0");
                DelayAnimation.Instance.KillAll();
                StopAllCoroutines();
                DelayAnimation.Instance.Wait(() => {
                    
                    GameObject.FindGameObjectWithTag("MainCanvas").GetComponent<Animator>().enabled = true;
                }, 0.5f);
            }
            else
            {
                SequenceFinished.Dispatch();
            }
		}

		/// <summary>
		/// Public hook that defers SequenceFinished to the next unpaused Update; it does not reset
		/// any playback state.
		/// </summary>
		public void _endAfterAltheiaAnim()
		{
			Debug.Log("_endAfterAltheiaAnim");
			_callEndAfterAnim = true;
		}

		/// <summary>
		/// Prepares the current text for the reveal: currentChar goes back to 0, the display sound
		/// plays, and the action's animation is played again when AnimationName is set, as is
		/// _changeCharacter when SpriteLocation is set.
		/// </summary>
		private void _readText()
		{
			currentChar = 0;

			MusicManager.Instance.LaunchSound(SoundsEnum.G0_Affichage_Dialogue);

            if (currentAction.AnimationName != null)
            {
                _animationCharacter(currentAction);
            }

            if (currentAction.SpriteLocation != null)
            {
                StartCoroutine(_changeCharacter(currentAction));
            }
		}

		/// <summary>
		/// With clicks enabled and no character fade running, the click turns clicks off, empties
		/// the text box for text actions and advances. While a text is still revealing, the click
		/// only asks for the rest to appear at once. During _changeCharacter both cases are
		/// ignored.
		/// </summary>
		private void _buttonClick()
		{
			if (textClickEnabled && isChangingChar == false)
            {
                textClickEnabled = false;
                // The box is emptied so the old text is not shown while the next text waits for
                // its first reveal tick to set its string.
                if (currentAction.Type == ActionTypeEnum.Text)
					DialogText.text = string.Empty;
                next();
                instantText = false;
			}
            else if (!textClickEnabled && isChangingChar == false && currentAction != null && currentAction.Type == ActionTypeEnum.Text)
            {
                instantText = true;
            }
		}
        #endregion

        #region private tools
        //Return the gameObject action from an Enum who past the value to stay away of the value in String
        private GameObject _getGameObject (DialogElementEnum elementType)
		{
			GameObject elementGameObject;
			
			switch(elementType)
			{
			case DialogElementEnum.CharacterOne:
                    elementGameObject = CharacterOne.gameObject;
				break;
			case DialogElementEnum.CharacterTwo:
                    elementGameObject = CharacterTwo.gameObject;
				break;
			case DialogElementEnum.CharacterThree:
                    elementGameObject = CharacterThree.gameObject;
                break;
            case DialogElementEnum.CharacterFour:
                elementGameObject = CharacterFour.gameObject;
                break;
			case DialogElementEnum.DialogBox:
                    elementGameObject = DialogText.gameObject;
				break;
			case DialogElementEnum.DialogPanel:
                    elementGameObject = DialogPanel;
				break;
			case DialogElementEnum.TitleText:
                    elementGameObject = TitleText.gameObject;
				break;
			case DialogElementEnum.TitleBackground:
                    elementGameObject = TitleBackground.gameObject;
				break;
			case DialogElementEnum.CalvotoOne:
                    elementGameObject = CalvotoCharOne.gameObject;
				break;
			case DialogElementEnum.CalvotoTwo:
                    elementGameObject = CalvotoCharTwo.gameObject;
				break;
			case DialogElementEnum.CalvotoThree:
                    elementGameObject = CalvotoCharThree.gameObject;
				break;
			case DialogElementEnum.CalvotoFour:
                    elementGameObject = CalvotoCharFour.gameObject;
				break;
			case DialogElementEnum.Highlight:
                    elementGameObject = Highlight.gameObject;
				break;
			case DialogElementEnum.CharacterNameOne:
				elementGameObject = CharacterOneName_Panel.gameObject;
				break;
			case DialogElementEnum.CharacterNameTwo:
				elementGameObject = CharacterTwoName_Panel.gameObject;
				break;
			default:
				elementGameObject = null;
				break;
			}

			return elementGameObject;
		}

		//Return the image (of the gameObject if there is one) action from an Enum who past the value to stay away of the value in String
		private UnityEngine.UI.Image _getImage (DialogElementEnum elementType)
		{
			UnityEngine.UI.Image elementImage;

			switch (elementType)
			{
				case DialogElementEnum.CharacterOne:
					elementImage = CharacterOne;
					break;
				case DialogElementEnum.CharacterTwo:
					elementImage = CharacterTwo;
					break;
				case DialogElementEnum.CharacterThree:
					elementImage = CharacterThree;
					break;
                case DialogElementEnum.CharacterFour:
                    elementImage = CharacterFour;
                    break;
                case DialogElementEnum.CalvotoOne:
					elementImage = CalvotoCharOne;
					break;
				case DialogElementEnum.CalvotoTwo:
					elementImage = CalvotoCharTwo;
					break;
				case DialogElementEnum.CalvotoThree:
					elementImage = CalvotoCharThree;
					break;
				case DialogElementEnum.CalvotoFour:
					elementImage = CalvotoCharFour;
					break;
				case DialogElementEnum.Highlight:
					elementImage = Highlight;
					break;
				default:
					return null;
			}
			
			return elementImage;
		}
        #endregion

        #region Actions

        /// <summary>
        /// Plays the action's AnimationName on its element; an empty name deactivates the element
        /// (see ChangeAnimationCharacter).
        /// </summary>
        private void _animationCharacter(DialogAction action)
		{
            var elementGameObject = _getGameObject(action.Element);

			if (elementGameObject == null)
			{
				Debug.Log("Image for element type " + action.Element + " is null ");
				return;
			}

            ChangeAnimationCharacter(elementGameObject, action.AnimationName);
		}

        /// <summary>
        /// An empty or null name deactivates the object and disables its Animator; otherwise the
        /// object is activated and the state plays from time 0. On objects named "Calvoto_Char…",
        /// names starting with "Expression_" play on layer 1 so they layer on top of layer 0.
        /// </summary>
        private void ChangeAnimationCharacter(GameObject character, string animationName)
        {
            var hasNoAnimation = string.IsNullOrEmpty(animationName);
            Animator anim = character.GetComponent<Animator>();
            character.SetActive(hasNoAnimation == false);
            if (anim != null)
            {
                anim.enabled = hasNoAnimation == false;

                if (hasNoAnimation == false)
                {
                    int targetLayerIndex = 0;
                    if (character.name.StartsWith("Calvoto_Char") && animationName.StartsWith("Expression_"))
                         targetLayerIndex = 1;
                    anim.Play(animationName, targetLayerIndex, 0f);
                }
            }
        }
        
		/// <summary>
		/// Loads the sprite from Resources at SpriteLocation; Resources.Load returns null for a
		/// path it cannot find, which leaves the image with no sprite.
		/// </summary>
		private void _changeSprite(DialogAction action)
		{
			Debug.Log("Change Sprite for Char : " + action.Element + "; Path : " + action.SpriteLocation);

			var img = _getImage(action.Element);

			if (img == null)
			{
				Debug.Log("Image for element type " + action.Element + " is null ");
				return;
			}

			img.enabled = true;
			img.sprite = Resources.Load<Sprite>(action.SpriteLocation);
		}
		
		/// <summary>
		/// Fades the element's image out by 0.15 alpha per frame (from 1 that takes 7 frames,
		/// ending at about -0.05), applies the action's animation, waits 0.2 s, then fades back in
		/// unless AnimationName equals the empty string; a null name still fades in.
		/// </summary>
		private IEnumerator _changeCharacter(DialogAction action)
		{
			isChangingChar = true;
			
			var img = _getImage(action.Element);
			if (img == null)
			{
				Debug.Log("Image for element type " + action.Element + " is null ");
				isChangingChar = false;
				yield break;
			}
			img.enabled = true;
			
			var speedFade = 0.15f;
			var speedMvmt = 0.08f;
			if (action.Element == DialogElementEnum.CharacterTwo || action.Element == DialogElementEnum.CharacterFour)
				speedMvmt = -speedMvmt;
			
			//hide character and calvoto with fade
			while (img.color.a > 0)
			{
				img.color -= new Color(0, 0, 0, speedFade);
				yield return null;
			}
			
			//add new content and set new animation
			_animationCharacter(action);
			
			//wait (for few seconds for the player to see the change
			yield return new WaitForSeconds(0.2f);
			
			if (action.AnimationName != string.Empty)
			{ //show with fade
				while (img.color.a < 1)
				{
					img.color += new Color(0, 0, 0, speedFade);
					yield return null;
				}
			}

			isChangingChar = false;
		}
		
		/// <summary>
		/// Disabling and re-enabling the Animator resets it to its default state, so the trigger
		/// plays from the start even during an earlier flash. A FlashType above 0 becomes the
		/// trigger name as text (2 → "2"); 0 or below uses "1".
		/// </summary>
		private void _flash(DialogAction action)
		{
			Debug.Log("call Flash animation here");
			Flash.GetComponent<Animator>().enabled = false;
			Flash.GetComponent<Animator>().enabled = true;
			if (action.FlashType > 0)
			{
				Flash.GetComponent<Animator>().SetTrigger(action.FlashType.ToString());
			}
			else
			{
				Flash.GetComponent<Animator>().SetTrigger("1");
			}

		}

		/// <summary>
		/// Only logs; the pause itself comes from the action's Delay, which _readAction applies to
		/// every non-click-blocking action.
		/// </summary>
		private void _pauseFlow(DialogAction action)
		{
			Debug.Log("_pauseFlow");
		}

		/// <summary>
		/// Strengths 1 to 4 map to Weak, Medium, Strong and VeryStrong; any other value calls Shake
		/// with -1 arguments. The impact sound plays in every case.
		/// </summary>
		private void _shake(DialogAction action)
		{
			MusicManager.Instance.LaunchSound(SoundsEnum.G0_MES_Choc);
			if (action.StrengthScreenshake == 4)
			{
				ShakeScript.Instance.Shake(ShakeScript.ScreenshakeTypes.VeryStrong);
			}
			else if (action.StrengthScreenshake == 3)
			{
				ShakeScript.Instance.Shake(ShakeScript.ScreenshakeTypes.Strong);
			}
			else if (action.StrengthScreenshake == 2)
			{
				ShakeScript.Instance.Shake(ShakeScript.ScreenshakeTypes.Medium);
			}
			else if (action.StrengthScreenshake == 1)
			{
				ShakeScript.Instance.Shake(ShakeScript.ScreenshakeTypes.Weak);
			}
			else
			{
				ShakeScript.Instance.Shake(-1,-1, -1);
			}


		}

		/// <summary>
		/// The element is made active only when HideElement is Show; every other value deactivates
		/// it.
		/// </summary>
		private void _hideElement(DialogAction action)
		{
			var elementGameObject = _getGameObject(action.Element);
			
			if (elementGameObject == null)
			{
				Debug.Log("GameObject for element type " + action.Element + " is null ");
				return;
			}

			Debug.Log("appeler animation d'apparition");
			elementGameObject.SetActive(action.HideElement == HideElementEnum.Show);
		}

		/// <summary>
		/// Negating x scale mirrors the element; the highlight coroutines then see x below 1 and
		/// keep the sign through XDir.
		/// </summary>
		private void _inverseCharacter(DialogAction action)
		{
			var elementGameObject = _getGameObject(action.Element);
			
			if (elementGameObject == null)
			{
				Debug.Log("GameObject for element type " + action.Element + " is null ");
				return;
			}
			
			elementGameObject.transform.localScale = new Vector3(-1 * elementGameObject.transform.localScale.x, elementGameObject.transform.localScale.y, elementGameObject.transform.localScale.z);
		}
		
		/// <summary>
		/// Highlights the speaker and dims the other three slots, each with its Calvoto companion;
		/// a null speaker, such as one from a non-character element, dims all of them.
		/// </summary>
		private void _desaturateAllExcept(UnityEngine.UI.Image character)
		{
            if (CharacterOne != null)
            {
                desaturateCharacter(CharacterOne, CharacterOne != character, CalvotoCharOne);
            }
            if (CharacterTwo != null)
            {
                desaturateCharacter(CharacterTwo, CharacterTwo != character, CalvotoCharTwo);
            }
            if (CharacterThree != null)
            {
                desaturateCharacter(CharacterThree, CharacterThree != character, CalvotoCharThree);
            }
            if (CharacterFour != null)
            {
                desaturateCharacter(CharacterFour, CharacterFour != character, CalvotoCharFour);
            }
        }

		/// <summary>
		/// Same mapping as _getImage, so Calvoto and Highlight elements count as speakers here too,
		/// and none of the four character slots matches them.
		/// </summary>
		private UnityEngine.UI.Image _getCharacterFromEnum(DialogElementEnum element)
		{
			switch (element)
			{
				case DialogElementEnum.CharacterOne:
				return CharacterOne;
			case DialogElementEnum.CharacterTwo:
                return CharacterTwo;
			case DialogElementEnum.CharacterThree:
            	return CharacterThree;
            case DialogElementEnum.CharacterFour:
                return CharacterFour;
            case DialogElementEnum.CalvotoOne:
                    return CalvotoCharOne;
                case DialogElementEnum.CalvotoTwo:
                    return CalvotoCharTwo;
                case DialogElementEnum.CalvotoThree:
                    return CalvotoCharThree;
                case DialogElementEnum.CalvotoFour:
                    return CalvotoCharFour;
				case DialogElementEnum.Highlight:
					return Highlight;
                default:
                    return null;
            }
		}

		/// <summary>
		/// Sets up a spoken line: the speaker is highlighted, the panel fade is restarted, the
		/// speaker's name is shown in the matching name panel, and the reveal starts through
		/// _readText.
		/// </summary>
		private void _displayText(DialogAction action)
		{
            _desaturateAllExcept (_getCharacterFromEnum(action.Element));

            //stop coroutine so the dialog panel is at good opacity and properly shown
            if (_openCloseCoroutine != null)
            {
                // Snap first, then stop: the snap reads mustOpen and mustClose, which are only
                // cleared when the coroutine reaches its end.
                StopOpenCloseDialogCoroutine();
                StopCoroutine(_openCloseCoroutine);
                _openCloseCoroutine = null;
            }

            // First always finds a Text action because this action is one. The first Text action,
            // or action 0, only fades the panel in; later ones close to alpha 0 and reopen.
            // Example: with [Sound, Text, Text], action 1 opens only and action 2 closes and
            // reopens.
            if ((currentSequence.DialogActions.IndexOf(currentSequence.DialogActions.First(x => x.Type == ActionTypeEnum.Text))
                 == currentActionIndex) || currentActionIndex == 0)// if it's the first dialog, we need to make the panel appear
            _openCloseCoroutine = StartCoroutine(OpenCloseDialog(false, true));
            else
                _openCloseCoroutine = StartCoroutine(OpenCloseDialog(true, true));

			//find which character responsible
			int characterIdResponsible = currentAction.CharacterId;

			if (characterIdResponsible == -1)//if not defined, input the default
			{
				if (action.Element == DialogElementEnum.CharacterOne)
				{
					characterIdResponsible = 1;
				}
				else if (action.Element == DialogElementEnum.CharacterTwo)
				{
					characterIdResponsible = 2;
				}
				else if (action.Element == DialogElementEnum.CharacterThree)
				{
					characterIdResponsible = 3;
				}
				else if (action.Element == DialogElementEnum.CharacterFour)
				{
					characterIdResponsible = 4;
				}
			}

			//Display the name of the one talking: if the black panel is closed, we open it
			if (CharacterOneName_Text != null && (action.Element == DialogElementEnum.CharacterOne || action.Element == DialogElementEnum.CharacterThree))
			{
					CharacterOneName_Text.text = currentSequence.GetCharacterName(characterIdResponsible);
                    if (CharacterOneName_isOpen == false)
                    {
                        CharacterOneName_Panel.GetComponent<Animator>().SetTrigger("Open");
                        CharacterOneName_isOpen = true;
                    }
                    if (CharacterTwoName_isOpen == true)
                    {
                        CharacterTwoName_Panel.GetComponent<Animator>().SetTrigger("Close");
                        CharacterTwoName_isOpen = false;
                    }
			}
			else if (CharacterTwoName_Text != null && (action.Element == DialogElementEnum.CharacterTwo || action.Element == DialogElementEnum.CharacterFour))
			{
						CharacterTwoName_Text.text = currentSequence.GetCharacterName(characterIdResponsible);
                        if (CharacterTwoName_isOpen == false)
                        {
                            CharacterTwoName_Panel.GetComponent<Animator>().SetTrigger("Open");
                            CharacterTwoName_isOpen = true;
                        }
                        if (CharacterOneName_isOpen == true)
                        {
                            CharacterOneName_Panel.GetComponent<Animator>().SetTrigger("Close");
                            CharacterOneName_isOpen = false;
                        }
			}
			
			//Display the text of the one talking
			_readText();
		}

		#endregion//Action

		#region coroutine
		/// <summary>
		/// Grows and tints the speaker over DurationToSwitchHighlight. Scale is lerped from its
		/// current value each frame, so it approaches faster than linearly, while colour is lerped
		/// from startColor, so it moves linearly. After ratio passes 1, the final scale and colour
		/// are set exactly. The Calvoto follows, lerping from the character's scale that was just
		/// updated and using the character's start colour.
		/// </summary>
		private IEnumerator HighlightCharacterCoroutine(UnityEngine.UI.Image character, Image Calvoto)
		{
			//We start
			float startTime = Time.timeSinceLevelLoad;
            // When a third character exists, the speaker is moved to sibling index 8, which
            // changes its draw order among its siblings.
            if (CharacterThree != null)
                character.transform.SetSiblingIndex(8);
			//Make it grow
			var XDir = 1;
			// x scale below 1 counts as mirrored, so a character flipped by _inverseCharacter (for
			// example x = -1.15) keeps facing the same way.
			if (character.transform.localScale.x < 1)
				XDir = -1;
			var startColor = character.color;
			while (true)
			{
				//make it evolve between the different possiblility
				var elapsedTime = Time.timeSinceLevelLoad - startTime;
				var ratio = elapsedTime/DurationToSwitchHighlight;
				character.transform.localScale = new Vector3(
					Mathf.Lerp(character.transform.localScale.x, (CharacterHighlightScale*XDir), ratio),
					Mathf.Lerp(character.transform.localScale.y, (CharacterHighlightScale), ratio),
					Mathf.Lerp(character.transform.localScale.z, (CharacterHighlightScale), ratio)
				);
                if (Calvoto != null)
                {
                    Calvoto.transform.localScale = new Vector3(
                        Mathf.Lerp(character.transform.localScale.x, (CharacterHighlightScale * XDir), ratio),
                        Mathf.Lerp(character.transform.localScale.y, (CharacterHighlightScale), ratio),
                        Mathf.Lerp(character.transform.localScale.z, (CharacterHighlightScale), ratio)
                    );
                }
				character.color = new Color(
					Mathf.Lerp(startColor.r, CharacterHighlightColor.r, ratio),
					Mathf.Lerp(startColor.g, CharacterHighlightColor.g, ratio),
					Mathf.Lerp(startColor.b, CharacterHighlightColor.b, ratio),
					Mathf.Lerp(startColor.a, CharacterHighlightColor.a, ratio)
				);
                if (Calvoto != null)
                {
                Calvoto.color = new Color(
					Mathf.Lerp(startColor.r, CharacterHighlightColor.r, ratio),
					Mathf.Lerp(startColor.g, CharacterHighlightColor.g, ratio),
					Mathf.Lerp(startColor.b, CharacterHighlightColor.b, ratio),
					Mathf.Lerp(startColor.a, CharacterHighlightColor.a, ratio)
				);
                }
				if (ratio > 1.0f)
				{
					break;
				}
				yield return null;
			}
			// then we ensure that the character stay at the percentage give as margin for highlighting
			character.transform.localScale = new Vector3(
				XDir*CharacterHighlightScale,
				CharacterHighlightScale ,
				CharacterHighlightScale);
            if (Calvoto != null)
            {
                Calvoto.transform.localScale = new Vector3(
                    CharacterHighlightScale * XDir,
                    CharacterHighlightScale,
                    CharacterHighlightScale);
            }
            character.color = CharacterHighlightColor;
            if (Calvoto != null)
            {
                Calvoto.color = CharacterHighlightColor;
            }
        }
		
		/// <summary>
		/// Same transition as HighlightCharacterCoroutine toward CharacterSaturateScale and
		/// CharacterSaturateColor, with no change of draw order.
		/// </summary>
		private IEnumerator HideCharacterCoroutine(UnityEngine.UI.Image character, Image Calvoto)
		{
			//We start
			float startTime = Time.timeSinceLevelLoad;
			//Make it hide
			var XDir = 1;
			if (character.transform.localScale.x < 1)
				XDir = -1;
			var startColor = character.color;
			while (true)
			{
				//make it evolve between the different possiblility
				var elapsedTime = Time.timeSinceLevelLoad - startTime;
				var ratio = elapsedTime/DurationToSwitchHighlight;
				character.transform.localScale = new Vector3(
					Mathf.Lerp(character.transform.localScale.x, (CharacterSaturateScale*XDir), ratio),
					Mathf.Lerp(character.transform.localScale.y, (CharacterSaturateScale), ratio),
					Mathf.Lerp(character.transform.localScale.z, (CharacterSaturateScale), ratio)
				);
                if (Calvoto != null)
                {
                    Calvoto.transform.localScale = new Vector3(
                        Mathf.Lerp(character.transform.localScale.x, (CharacterSaturateScale * XDir), ratio),
                        Mathf.Lerp(character.transform.localScale.y, (CharacterSaturateScale), ratio),
                        Mathf.Lerp(character.transform.localScale.z, (CharacterSaturateScale), ratio)
                    );
                }
				character.color = new Color(
					Mathf.Lerp(startColor.r, CharacterSaturateColor.r, ratio),
					Mathf.Lerp(startColor.g, CharacterSaturateColor.g, ratio),
					Mathf.Lerp(startColor.b, CharacterSaturateColor.b, ratio),
					Mathf.Lerp(startColor.a, CharacterSaturateColor.a, ratio)
				);
                if (Calvoto != null)
                {
                Calvoto.color = new Color(
					Mathf.Lerp(startColor.r, CharacterSaturateColor.r, ratio),
					Mathf.Lerp(startColor.g, CharacterSaturateColor.g, ratio),
					Mathf.Lerp(startColor.b, CharacterSaturateColor.b, ratio),
					Mathf.Lerp(startColor.a, CharacterSaturateColor.a, ratio)
				);
                }
				if (ratio > 1.0f)
				{
					break;
				}
				yield return null;
			}
			// then we ensure that the character is at the percentage give as margin for hiding
			character.transform.localScale = new Vector3(
				XDir*CharacterSaturateScale,
				CharacterSaturateScale,
				CharacterSaturateScale);
            if (Calvoto != null)
            {
                Calvoto.transform.localScale = new Vector3(
                    CharacterSaturateScale * XDir,
                    CharacterSaturateScale,
                    CharacterSaturateScale);
            }
            character.color = CharacterSaturateColor;
            if (Calvoto != null)
            {
                Calvoto.color = CharacterSaturateColor;
            }
        }

		/// <summary>
		/// Animates the dialog image while the text is hidden (alpha 0). Closing shrinks x and z by
		/// 0.01 and y by 0.03 and lowers alpha by 0.15 per frame down to 0 (close and reopen) or
		/// 0.4 (close only), then waits 0.15 s. Opening reverses the steps until alpha reaches 1,
		/// then sets scale 1 and alpha 1 exactly. At the end the text goes back to alpha 0.99 and
		/// both flags are cleared.
		/// </summary>
		private IEnumerator OpenCloseDialog(bool pMustClose = true, bool pMustOpen = true)
		{
            mustOpen = pMustOpen;
            mustClose = pMustClose;

            var speedFade = 0.15f;
            var speedScale = 0.01f;
            DialogText.color = new Color(DialogText.color.r, DialogText.color.g, DialogText.color.b, 0);

            if (pMustClose)
            {
                // From alpha 1 a close-only run takes about four frames (1 → 0.85 → 0.7 → 0.55 →
                // 0.4); closing before a reopen goes on to 0.
                var valueAlpha = (pMustClose && pMustOpen) ? 0 : 0.4f;
                while (Dialog_Image.color.a > valueAlpha)
                {
					Dialog_Image.transform.localScale = new Vector3(	Dialog_Image.transform.localScale.x - speedScale, Dialog_Image.transform.localScale.y - (speedScale*3), Dialog_Image.transform.localScale.z - speedScale);
					Dialog_Image.color -= new Color(0, 0, 0, speedFade);
                    yield return null;
                }
                yield return new WaitForSeconds(0.15f);
            }
            if (pMustOpen)
            {
                while (Dialog_Image.color.a < 1)
                {
					Dialog_Image.transform.localScale = new Vector3(	Dialog_Image.transform.localScale.x + speedScale, Dialog_Image.transform.localScale.y + (speedScale*3), Dialog_Image.transform.localScale.z + speedScale);
					Dialog_Image.color += new Color(0, 0, 0, speedFade);
                    yield return null;
                }
				Dialog_Image.transform.localScale = Vector3.one;
                Dialog_Image.color = new Color(Dialog_Image.color.r, Dialog_Image.color.g, Dialog_Image.color.b, 1);
            }
            DialogText.color = new Color(DialogText.color.r, DialogText.color.g, DialogText.color.b, 0.99f);

            mustClose = false;
            mustOpen = false;
		}

        /// <summary>
        /// Sets the panel to where the interrupted fade was heading: text alpha 0.99, a close-only
        /// fade ends small at alpha 0.4, and any fade with an opening part ends at full size and
        /// alpha 0.99. It does nothing when no fade is running.
        /// </summary>
        private void StopOpenCloseDialogCoroutine()
        {
            if (!mustClose & !mustOpen)
                return;

            DialogText.color = new Color(DialogText.color.r, DialogText.color.g, DialogText.color.b, 0.99f);
            if (mustClose && !mustOpen)
            {
                Dialog_Image.color = new Color(Dialog_Image.color.r, Dialog_Image.color.g, Dialog_Image.color.b, 0.4f);
				Dialog_Image.transform.localScale = new Vector3(0.93f, 0.79f, 0.93f);
			}
            if (mustOpen)
            {
				Dialog_Image.transform.localScale = Vector3.one;
				Dialog_Image.color = new Color(Dialog_Image.color.r, Dialog_Image.color.g, Dialog_Image.color.b, 0.99f);
			}
		}

        #endregion//coroutine
        #region special action

        /// <summary>
        /// Fires the sequence's own SpecialActionDispatch signal; whatever the listeners do runs
        /// inside this call, before _readAction schedules the delay.
        /// </summary>
        private void _specialActionDispatch()
        {
            currentSequence.SpecialActionDispatch.Dispatch();
        }
        #endregion
    }
}
