/*
 * Holds a fixed xAPI (Tin Can) vocabulary. StatementsVerbIDs gives each verb as a StatementVerb
 * with an id URI and an English and French display map. StatementsExtensionIDs gives each
 * extension key as a StatementExtension wrapping one URI. Every field is a public static instance
 * built once by its class's static initializer, so all callers share the same objects, display
 * dictionaries included. If a Uri string failed to parse or a display map repeated a key, that
 * initializer would throw and the whole class would fail with TypeInitializationException.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace TinCanUnity
{
	/// <summary>
	/// Verb ids.
	/// </summary>
	public static class StatementsVerbIDs
	{
		/// <summary>
		/// The collection initializer calls Add, so listing a language tag twice would throw during
		/// type initialization. Every verb here carries only en-US and fr, so reading another tag,
		/// such as en-GB, through the indexer throws KeyNotFoundException.
		/// </summary>
		public static StatementVerb ACCEPTED_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/accept"),
			display = new Dictionary<string, string>() {
				{ "en-US", "accepted" },
				{ "fr", "a accepté" }
			}
		};
		public static StatementVerb ADD_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/add"),
			display = new Dictionary<string, string>() {
				{ "en-US", "added" },
				{ "fr", "a ajouté" }
			}
		};
		public static StatementVerb ANSWERED_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/answered"),
			display = new Dictionary<string, string>() {
				{ "en-US", "answered" },
				{ "fr", "a répondu" }
			}
		};
		public static StatementVerb CLOSE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/close"),
			display = new Dictionary<string, string>() {
				{ "en-US", "closed" },
				{ "fr", "a fermé" }
			}
		};
		public static StatementVerb CREATE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/create"),
			display = new Dictionary<string, string>() {
				{ "en-US", "created" },
				{ "fr", "a créé" }
			}
		};
		public static StatementVerb DELETE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/delete"),
			display = new Dictionary<string, string>() {
				{ "en-US", "deleted" },
				{ "fr", "a supprimé" }
			}
		};
		/// <summary>
		/// This id comes from the Tin Can registry rather than Activity Streams, as do earned,
		/// selected and viewed. Its French text means deselected, which pairs it with SELECT_VERB.
		/// </summary>
		public static StatementVerb DISCARDED_VERB = new StatementVerb() {
			id = new Uri("http://id.tincanapi.com/verb/discarded"),
			display = new Dictionary<string, string>() {
				{ "en-US", "discarded" },
				{ "fr", "a désélectionné" }
			}
		};
		/// <summary>
		/// Same French display as WIN_VERB, so in French only the id tells the two verbs apart.
		/// </summary>
		public static StatementVerb EARN_VERB = new StatementVerb() {
			id = new Uri("http://id.tincanapi.com/verb/earned"),
			display = new Dictionary<string, string>() {
				{ "en-US", "earned" },
				{ "fr", "a gagné" }
			}
		};
		public static StatementVerb LOSE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/lose"),
			display = new Dictionary<string, string>() {
				{ "en-US", "lost" },
				{ "fr", "a perdu" }
			}
		};
		public static StatementVerb FAVORITE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/favorite"),
			display = new Dictionary<string, string>() {
				{ "en-US", "favorited" },
				{ "fr", "a préféré" }
			}
		};
		public static StatementVerb UNFAVORITE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/unfavorite"),
			display = new Dictionary<string, string>() {
				{ "en-US", "unfavorited" },
				{ "fr", "a enlevé des favoris" }
			}
		};
		/// <summary>
		/// The only verb whose id belongs to neither Activity Streams nor the Tin Can registry.
		/// </summary>
		public static StatementVerb PRESSED_VERB = new StatementVerb() {
			id = new Uri("http://future-learning.info/xAPI/verb/pressed"),
			display = new Dictionary<string, string>() {
				{ "en-US", "pressed" },
				{ "fr", "a pressé" }
			}
		};
		public static StatementVerb SEARCHED_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/search"),
			display = new Dictionary<string, string>() {
				{ "en-US", "searched" },
				{ "fr", "a recherché" }
			}
		};
		public static StatementVerb REMOVE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/remove"),
			display = new Dictionary<string, string>() {
				{ "en-US", "removed" },
				{ "fr", "a enlevé" }
			}
		};
		/// <summary>
		/// Editing display text changes only the label; xAPI identifies a verb by its id URI, so
		/// the id must stay fixed for statements to keep matching.
		/// </summary>
		public static StatementVerb SELECT_VERB = new StatementVerb() {
			id = new Uri("http://id.tincanapi.com/verb/selected"),
			display = new Dictionary<string, string>() {
				{ "en-US", "selected" },
				{ "fr", "a sélectionner" }
			}
		};
		public static StatementVerb START_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/start"),
			display = new Dictionary<string, string>() {
				{ "en-US", "started" },
				{ "fr", "a commencé" }
			}
		};
		public static StatementVerb USE_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/use"),
			display = new Dictionary<string, string>() {
				{ "en-US", "used" },
				{ "fr", "a utilisé" }
			}
		};
		public static StatementVerb VIEWED_VERB = new StatementVerb() {
			id = new Uri("http://id.tincanapi.com/verb/viewed"),
			display = new Dictionary<string, string>() {
				{ "en-US", "viewed" },
				{ "fr", "a vu" }
			}
		};
		public static StatementVerb WIN_VERB = new StatementVerb() {
			id = new Uri("http://activitystrea.ms/schema/1.0/win"),
			display = new Dictionary<string, string>() {
				{ "en-US", "won" },
				{ "fr", "a gagné" }
			}
		};
	}

	/// <summary>
	/// Statement extensions.
	/// </summary>
	public static class StatementsExtensionIDs
	{
		/// <summary>
		/// Extension keys are whole URIs compared as exact strings, so a one-letter change in the
		/// path makes a different key. Each field holds one shared StatementExtension and, unlike
		/// verbs, no display text.
		/// </summary>
		public static StatementExtension SUCCESS_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/sucess")
		};

		public static StatementExtension UI_ELEMENT_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/ui-element-id")
		};
		/// <summary>
		/// The URI path does not follow the field name word for word, and QUANTITY,
		/// TIME_SINCE_START_QUESTION, DURATION and SEARCH_SOURCE differ in the same way. Refer to
		/// these fields rather than building URIs from their names.
		/// </summary>
		public static StatementExtension UI_ELEMENT_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/ui-element-name-id")
		};
		public static StatementExtension TUTO_STEP_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/tuto-step")
		};

		/// <summary>
		/// Device description keys; model and name each have a plain and a hashed key. Path letter
		/// case varies within this group, and URI paths compare case-sensitively, so keep the
		/// capitals exactly as written.
		/// </summary>
		public static StatementExtension DEVICE_TYPE_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/device-type")
		};
		public static StatementExtension OS_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/OS")
		};
		public static StatementExtension DEVICE_MODEL_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/Device-model")
		};
		public static StatementExtension DEVICE_MODEL_HASHED_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/Device-model-hashed")
		};
		public static StatementExtension DEVICE_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/device-name")
		};
		public static StatementExtension DEVICE_NAME_HASHED_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/device-name-hashed")
		};
		public static StatementExtension GAME_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/game-id")
		};
		public static StatementExtension DEVICE_UID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/device-UID")
		};

		public static StatementExtension CURRENCY_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/currency-name")
		};
		public static StatementExtension QUANTITY_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/quantity-name")
		};
		public static StatementExtension ROOM_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/room-id")
		};
		public static StatementExtension QUESTION_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/question-id")
		};
		public static StatementExtension ANSWER_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/answer-id")
		};
		public static StatementExtension SUPER_POWER_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/super-power-id")
		};
		public static StatementExtension SUPER_POWER_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/super-power-name")
		};
		public static StatementExtension TIME_SINCE_START_QUESTION_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/time-since-start-question-id")
		};
		public static StatementExtension DURATION_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/duration-id")
		};
		public static StatementExtension THEME_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/theme-id")
		};
		public static StatementExtension THEME_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/theme-name")
		};
		public static StatementExtension GAME_MODE_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/game-mode-id")
		};
		public static StatementExtension GAME_MODE_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/game-mode-name")
		};
		public static StatementExtension OPPONENT_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/opponent-id")
		};
		public static StatementExtension QUANTITY_MONEY_SPEND_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/quantity-money-spend")
		};
		public static StatementExtension NUMBER_APPARITION_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/number-apparition")
		};

		public static StatementExtension PLAYLIST_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/playlist-id")
		};
		public static StatementExtension PLAYLIST_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/playlist-name")
		};
		public static StatementExtension SEARCH_STRING_LINE_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/search-string-line")
		};
		public static StatementExtension SEARCH_SOURCE_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/search-source-line")
		};

		/// <summary>
		/// These names share terms with IG2Model's rules, sources, binders and major counts. This
		/// class holds only the keys and has no link to that model.
		/// </summary>
		public static StatementExtension RULE_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/rule-id")
		};
		public static StatementExtension GAMEPLAY_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/gameplay-id")
		};
		public static StatementExtension PARAGRAPH_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/paragraph-id")
		};
		public static StatementExtension SOURCE_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/source-id")
		};
		public static StatementExtension BINDER_ID_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/binder-id")
		};
		public static StatementExtension MAJOR_CONTRADICTION_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/major-contradiction")
		};
		public static StatementExtension CURRENT_CHAPTER_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/current-chapter-name")
		};
		public static StatementExtension NEXT_CHAPTER_NAME_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/next-chapter-name")
		};

		/// <summary>
		/// Word keys; in both field names and URI paths, two end in string and two in bool.
		/// </summary>
		public static StatementExtension CURRENT_WORD_STRING_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/current-word-string")
		};
		public static StatementExtension CLICKED_WORD_STRING_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/clicked-word-string")
		};
		public static StatementExtension CORRECT_WORD_BOOL_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/correct-word-bool")
		};
		public static StatementExtension ALREADY_CLICKED_WORD_BOOL_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/already-clicked-word-bool")
		};
		/// <summary>
		/// New keys can go anywhere in this class, since fields are reached by name and their order
		/// carries no meaning.
		/// </summary>
		public static StatementExtension QUIT_BUTTON_EXTENSION = new StatementExtension() {
			uri = new Uri("http://games-studio.example/xapi/extension/quit-button")
		};
	}
}
