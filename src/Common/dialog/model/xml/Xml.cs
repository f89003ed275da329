/*
 * Defines the XmlSerializer shape of a dialog file: a background name, an ordered list of
 * sequences, and a table of characters, with each sequence holding its actions. Files are read
 * either from a Resources text asset under XML/ or from a file path, with DTD processing ignored
 * and no external resolver. GetDialog finds a sequence by Id and attaches the shared character
 * list, which GetCharacterName then searches by character id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using strange.extensions.signal.impl;
using UnityEngine;
using Scripts.Common.dialog.model.xml;

namespace Common.dialog.model.xml
{
    public class DialogsModel
    {
        public string Background;

        #region Methods
        /// <summary>
        /// This maps to a &lt;Sequences&gt; element that wraps &lt;Sequence&gt; children; list
        /// order is the play order G0Model follows.
        /// </summary>
        [XmlArray("Sequences"), XmlArrayItem("Sequence")]
        public List<DialogSequence> DialogSequences = new List<DialogSequence>();

        [XmlArray("Characters"), XmlArrayItem("Character")]
        public List<CharacterId> CharacterIds = new List<CharacterId>();

        /// <summary>
        /// This is a linear search in which the first match wins if Ids repeat. Characters is only
        /// set here, so sequences taken straight from DialogSequences have Characters null.
        /// </summary>
        public DialogSequence GetDialog(uint id)
        {
            var sequence = DialogSequences.Find(i => i.Id == id);
            if (sequence == null)
            {
                Debug.LogError("La sequence de dialogue avec l'ID : " + id + " n'existe pas !!!!!");
                return null;
            }
            sequence.Characters = CharacterIds;
            return sequence;
        }

        public static DialogsModel Load(string xmlName)
        {
            Debug.Log("Loading Dialog XML : " + xmlName);
            // The Resources path is relative to a Resources folder and has no extension; a missing
            // asset yields null, and reading .text then throws.
            var textAsset = (TextAsset)Resources.Load("XML/" + xmlName, typeof(TextAsset));
            return LoadFromText(textAsset.text);
        }

        public static DialogsModel LoadPath(string path)
        {
            Debug.Log("Loading XML from " + path);
            var serializer = new XmlSerializer(typeof(DialogsModel));

            using (var stream = new FileStream(path, FileMode.Open))
            using (var reader = XmlReader.Create(stream, CreateReaderSettings()))
            {
                return serializer.Deserialize(reader) as DialogsModel;
            }
        }

        public static DialogsModel LoadFromText(string text)
        {
            var serializer = new XmlSerializer(typeof(DialogsModel));
            using (var reader = XmlReader.Create(new StringReader(text), CreateReaderSettings()))
            {
                return serializer.Deserialize(reader) as DialogsModel;
            }
        }

        /// <summary>
        /// DtdProcessing.Ignore skips DOCTYPE declarations instead of throwing, and a null
        /// XmlResolver stops fetching of external entities.
        /// </summary>
        static XmlReaderSettings CreateReaderSettings()
        {
            var settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            return settings;
        }
        #endregion
    }

    public class DialogSequence
    {
        #region Properties
        public uint Id;
        public bool Interrupt;
        public bool Special;
        public bool NoAnimEndG0;

        /// <summary>
        /// Computed and runtime-only members are marked XmlIgnore so the serializer neither reads
        /// nor writes them.
        /// </summary>
        [XmlIgnore]
        public bool HasSpecialActionDispatch
        {
            get
            {
                // This is true when any action has type SpecialActionDispatch;
                // ControlDialogCommand fires the signal below in that case when dialogs are
                // skipped.
                return (DialogActions.Find(i => i.Type == ActionTypeEnum.SpecialActionDispatch) != null);
            }
        }
        [XmlArray("Actions"), XmlArrayItem("Action")]
        public List<DialogAction> DialogActions = new List<DialogAction>();

        [XmlIgnore]
        public Signal SpecialActionDispatch = new Signal();
        #endregion

        [XmlIgnore]
        public List<CharacterId> Characters;

        public string TitleText;
        #region Methods
        /// <summary>
        /// This returns empty until GetDialog has attached Characters. The uint Id and int id
        /// compare as long, so a negative id never matches, and a missing match makes Find return
        /// null.
        /// </summary>
        public string GetCharacterName(int id)
        {
            if (Characters == null) return string.Empty;
            return Characters.Find(i => i.Id == id).Name;
        }
        #endregion
    }

    public class DialogAction
    {
        public ActionTypeEnum Type;
        /// <summary>
        /// Defaults to -1 when the XML omits it; the string targets below default to empty and
        /// HideElement to None.
        /// </summary>
        public int CharacterId = -1;
        public float Delay;
        public int Movement;
        public DialogElementEnum Element;
        public string AnimationName;
        public string SpriteLocation;
        [XmlArray("Texts"), XmlArrayItem("Text")]
        public List<string> Texts = new List<string>();
        public HideElementEnum HideElement = HideElementEnum.None;
        public string HighlightTarget = string.Empty;
        public string ClickTarget = string.Empty;
        public int StrengthScreenshake;
        public string MusicToLaunch;
        public int Channel;
        public float FadeTime;
        public string Mute;
        public string SoundToLaunch;
        public int FlashType;
    }
}
