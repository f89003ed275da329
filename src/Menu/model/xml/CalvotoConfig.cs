/*
 * Holds the persisted game configuration and the PlayerPrefs keys for audio and analytics
 * settings. The chapter list, resolutions and best scores are serialized as XML to
 * calvoto-main-config.xml under the persistent data path. Load first fills in any missing
 * PlayerPrefs defaults, then reads that file if it exists, or else the bundled XML/MainConfig
 * resource. Save overwrites the whole file, and DeleteConfig removes it so that the next Load uses
 * the bundled defaults.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Menu.constant;
using UnityEngine;

namespace Menu.model.xml
{
    public class CalvotoConfig
    {
        #region CONSTANTS

		public const string PLAYERPREFS_ENABLEMUSIC = "EnableMusic";
		public const string PLAYERPREFS_MUSICVOLUME = "MusicVolume";
		public const string PLAYERPREFS_ENABLESFX = "EnableSFX";
		public const string PLAYERPREFS_SFXVOLUME = "SFXVolume";
		/// <summary>
		/// The key text differs from the constant name; the main model reads it as an int and
		/// treats 1 as true.
		/// </summary>
		public const string PLAYERPREFS_ISWEAKANONYM = "UseAnalytics";
		public const string PLAYERPREFS_AIDECURSEUR = "AideCurseur";
		public const string PLAYERPREFS_STORYSOFAR = "StorySoFar";
		
		public const string PLAYERPREFS_HASBEENASKEDANALYTICS = "HasBeenAskedAnalytics";

	    #endregion

        #region CONFIG VARS       

		public string Resolution;
		
		/// <summary>
		/// The chapter and resolution lists serialize as a wrapper element holding one child
		/// element per item.
		/// </summary>
		[XmlArray("Chapters")]
		[XmlArrayItem("Chapter")]
		public List<CalvotoChapter> Chapters = new List<CalvotoChapter>();
		
		[XmlArray("AvailableResolutions")]
		[XmlArrayItem("Resolution")]
		public List<string> AvailableResolutions = new List<string>();

		public int MaxScoreG1;
	    public float MinTimeG2;
	    public float MaxErrorsG2;
		
		/// <summary>
		/// -1 means no chapter has been saved yet.
		/// </summary>
		public int CurrentChapter = -1;
		
        #endregion

		/// <summary>
		/// Any other VolumeType gives 0.
		/// </summary>
		public float GetVolume(VolumeType volumeType)
		{
			switch(volumeType)
			{
				case VolumeType.SFX:
					return PlayerPrefs.GetFloat(PLAYERPREFS_SFXVOLUME);
				case VolumeType.Music:
					return PlayerPrefs.GetFloat(PLAYERPREFS_MUSICVOLUME);
			}
			
			return 0;
		}
		
		/// <summary>
		/// The enable flags are stored as floats, so a stored 0 means muted and any other value
		/// means enabled.
		/// </summary>
		public bool GetMute(VolumeType volumeType)
		{
			switch(volumeType)
			{
				case VolumeType.SFX:
					return PlayerPrefs.GetFloat(PLAYERPREFS_ENABLESFX) == 0;
				case VolumeType.Music:
					return PlayerPrefs.GetFloat(PLAYERPREFS_ENABLEMUSIC) == 0;
			}
			
			return false;
		}
		
		public void Save()
		{
			// The false flag truncates the file, so each save replaces the earlier content rather
			// than appending to it.
			string playerPath = System.IO.Path.Combine( Application.persistentDataPath, "calvoto-main-config.xml");
			
			Debug.Log("Saving XML COnfig to " + playerPath);

			XmlSerializer serializer = new XmlSerializer(typeof(CalvotoConfig));
			var encoding = Encoding.UTF8;
			using (StreamWriter stream = new StreamWriter(playerPath, false, encoding))
			{
				serializer.Serialize(stream, this);
			}
		}
		
		public static CalvotoConfig Load()
		{
			// Seeds defaults once: music and SFX enabled at full volume, story-so-far set to 1,
			// analytics preference 0.
			if (!PlayerPrefs.HasKey(PLAYERPREFS_ENABLEMUSIC))
				PlayerPrefs.SetFloat (PLAYERPREFS_ENABLEMUSIC, 1);
			if (!PlayerPrefs.HasKey(PLAYERPREFS_ENABLESFX))
				PlayerPrefs.SetFloat (PLAYERPREFS_ENABLESFX, 1);
			if (!PlayerPrefs.HasKey(PLAYERPREFS_MUSICVOLUME))
				PlayerPrefs.SetFloat (PLAYERPREFS_MUSICVOLUME, 1);
			if (!PlayerPrefs.HasKey(PLAYERPREFS_SFXVOLUME))
				PlayerPrefs.SetFloat (PLAYERPREFS_SFXVOLUME, 1);
			if (!PlayerPrefs.HasKey(PLAYERPREFS_STORYSOFAR))
				PlayerPrefs.SetInt (PLAYERPREFS_STORYSOFAR, 1);
			
			if (!PlayerPrefs.HasKey(PLAYERPREFS_ISWEAKANONYM))
				PlayerPrefs.SetInt (PLAYERPREFS_ISWEAKANONYM, 0);
		
			PlayerPrefs.Save();
			
			// Builds the same file path as Save, using a "/" separator instead of Path.Combine.
			var playerPath = Application.persistentDataPath + "/calvoto-main-config.xml";
			var playerPrefsExists = System.IO.File.Exists(playerPath);
			
			if (playerPrefsExists)
			{
				Debug.Log("[[[CONFIG]]] Loaded config from ["+playerPath+"]");
				XmlSerializer serializer = new XmlSerializer(typeof(CalvotoConfig));
				using(FileStream stream = new FileStream(playerPath, FileMode.Open))
				{
					// The "as" cast gives null if the root element does not deserialize to this
					// type.
					return serializer.Deserialize(stream) as CalvotoConfig;
				}
			}
			else
			{
				Debug.Log("[[[CONFIG]]] Tried to load config from ["+playerPath+"] but could not find any, loading default");
				var defaultText = (TextAsset) Resources.Load("XML/MainConfig", typeof(TextAsset));
				return LoadFromText(defaultText.text);
			}
		}
		
		public static CalvotoConfig LoadFromText (string text)
		{
			var serializer = new XmlSerializer(typeof(CalvotoConfig));
			return serializer.Deserialize(new StringReader(text)) as CalvotoConfig;
		}
		
		public static void DeleteConfig()
		{
			var playerPath = Application.persistentDataPath + "/calvoto-main-config.xml";
			var playerPrefsExists = System.IO.File.Exists(playerPath);
			if (playerPrefsExists)
			{
				File.Delete(playerPath);
			}
		}
    }
}
