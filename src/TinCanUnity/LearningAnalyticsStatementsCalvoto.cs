/*
 * Builds xAPI statements for the game's learning analytics, one public static factory per tracked
 * event, each returning a Statement to its caller. Every factory reads
 * LearningAnalytics.isWeakAnonym and the current user fields at call time to build the actor, so
 * those must be set before any call. The verb and activity come from StatementsVerbIDs and
 * StatementsActivityIDs templates, and event data goes into activity extensions keyed by
 * StatementsExtensionIDs URIs. Three factories attach a Context with device details, and two
 * attach a Result. Every statement is stamped with DateTime.Now when it is built.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace TinCanUnity
{
    /// <summary>
    /// Used for create xAPI statement for Calvoto
    /// </summary>
    public class LearningAnalyticsStatementsCalvoto
    {
        /// <summary>
        /// Value written under the game-ID activity extension by SendStartSession and
        /// SendEndSession.
        /// </summary>
        const string GAME_ID = "calvoto";
        const string GAME_NAME = "Calvoto";

        /// <summary>
        /// Send UI event
        /// </summary>
        /// <param name="UIElementID"> UI element unique ID.</param>
        /// <param name="UIElementName"> UI element name</param>
        public static Statement UIEvents(string UIElementID, string UIElementName)
        {
            // The actor has two shapes chosen by LearningAnalytics.isWeakAnonym, and every factory
            // in this class repeats this same block, so a change to how users are identified has
            // to be made in each one.
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                // In weak-anonymous mode the agent carries the current user ID as its name and an
                // mbox from LATools.NameToMail, and no account is set.
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // Both id and display are taken from the shared PRESSED_VERB definition, the verb that
            // UIEvents and the Calvoto click factories all use; the activity is what tells those
            // clicks apart.
            verb.id = StatementsVerbIDs.PRESSED_VERB.id;
            verb.display = StatementsVerbIDs.PRESSED_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.UI_ELEMENTS_ACTIVITY.id;
            // The definition comes from the UI_ELEMENTS_ACTIVITY template, and its extensions are
            // then replaced, not added to.
            activity.definition = StatementsActivityIDs.UI_ELEMENTS_ACTIVITY.definition;
            // Starting from an empty JObject means the element ID and name are the only keys and
            // neither Add meets an existing one; JObject.Add throws when a property name is
            // already present.
            activity.definition.extensions = new JObject();
            // Keys are the extension URIs rendered with ToString, so the JSON property names are
            // full URIs; the caller's ID and name go in as JSON strings.
            activity.definition.extensions.Add(StatementsExtensionIDs.UI_ELEMENT_ID_EXTENSION.uri.ToString(), UIElementID);
            activity.definition.extensions.Add(StatementsExtensionIDs.UI_ELEMENT_NAME_EXTENSION.uri.ToString(), UIElementName);

            // A UI press carries no Context and no Result: only actor, verb, object and time.
            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Send an initialized event.
        /// </summary>
        public static Statement SendStartSession()
        {
            // Actor
            Agent agent = new Agent();
            // Same two-mode actor as UIEvents.
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // START_VERB paired with GAME_ACTIVITY marks a session start; SendEndSession uses the
            // same activity with CLOSE_VERB, so the two differ only in verb.
            verb.id = StatementsVerbIDs.START_VERB.id;
            verb.display = StatementsVerbIDs.START_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.GAME_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.GAME_ACTIVITY.definition;
            activity.definition.extensions = new JObject();
            // Only the game identifier goes into the object extensions; the device details go into
            // the context built next.
            activity.definition.extensions.Add(StatementsExtensionIDs.GAME_ID_EXTENSION.uri.ToString(), GAME_ID);

            // The context describes the device; platform and language are the names of Unity's
            // RuntimePlatform and SystemLanguage enum values, for example "Android" and "French".
            Context context = new Context();
            context.platform = Application.platform.ToString();
            context.language = Application.systemLanguage.ToString();
            context.extensions = new JObject();
            // Device type is likewise an enum name rendered with ToString, while
            // SystemInfo.operatingSystem is already a string and is stored as given.
            context.extensions.Add(StatementsExtensionIDs.DEVICE_TYPE_EXTENSION.uri.ToString(), SystemInfo.deviceType.ToString());
            context.extensions.Add(StatementsExtensionIDs.OS_EXTENSION.uri.ToString(), SystemInfo.operatingSystem);

            // Raw device model and name are attached only in weak-anonymous mode, where the actor
            // is a user ID rather than a GUID; in account mode this method adds neither field, raw
            // or hashed.
            if (LearningAnalytics.isWeakAnonym)
            {
                context.extensions.Add(StatementsExtensionIDs.DEVICE_MODEL_EXTENSION.uri.ToString(), SystemInfo.deviceModel);
                context.extensions.Add(StatementsExtensionIDs.DEVICE_NAME_EXTENSION.uri.ToString(), SystemInfo.deviceName);
            }

            // This statement and the session end are two of the three that attach a context;
            // CalvotoStartChapter is the third.
            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                context = context,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Send a close event.
        /// </summary>
        public static Statement SendEndSession()
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // Same structure as SendStartSession with CLOSE_VERB in place of START_VERB, and the
            // context below is built identically, so start and end statements carry the same
            // device fields.
            verb.id = StatementsVerbIDs.CLOSE_VERB.id;
            verb.display = StatementsVerbIDs.CLOSE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.GAME_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.GAME_ACTIVITY.definition;
            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.GAME_ID_EXTENSION.uri.ToString(), GAME_ID);

            Context context = new Context();
            context.platform = Application.platform.ToString();
            context.language = Application.systemLanguage.ToString();
            context.extensions = new JObject();
            context.extensions.Add(StatementsExtensionIDs.DEVICE_TYPE_EXTENSION.uri.ToString(), SystemInfo.deviceType.ToString());
            context.extensions.Add(StatementsExtensionIDs.OS_EXTENSION.uri.ToString(), SystemInfo.operatingSystem);

            // As at session start, raw model and name are included only in weak-anonymous mode.
            if (LearningAnalytics.isWeakAnonym)
            {
                context.extensions.Add(StatementsExtensionIDs.DEVICE_MODEL_EXTENSION.uri.ToString(), SystemInfo.deviceModel);
                context.extensions.Add(StatementsExtensionIDs.DEVICE_NAME_EXTENSION.uri.ToString(), SystemInfo.deviceName);
            }

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                context = context,
                timestamp = DateTime.Now
            };
            return statement;
        }

        //-- Quizz --//

        public static Statement SendChangeVariableGotten(string currencyName, int quantity, string moreInfo = "", string roomId = "")
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // The sign of quantity picks the verb: zero or more gives EARN_VERB, a negative value
            // gives LOSE_VERB. For example quantity 10 records an earn, -3 a loss, and 0 an earn.
            if (quantity >= 0)
            {
                verb.id = StatementsVerbIDs.EARN_VERB.id;
                verb.display = StatementsVerbIDs.EARN_VERB.display;
            }
            else
            {
                verb.id = StatementsVerbIDs.LOSE_VERB.id;
                verb.display = StatementsVerbIDs.LOSE_VERB.display;
            }
            
            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.CURRENCY_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.CURRENCY_ACTIVITY.definition;
            activity.definition.extensions = new JObject();
            // A non-empty moreInfo is appended after a hyphen, so currencyName "coins" with
            // moreInfo "bonus" is stored as "coins-bonus"; null or empty leaves the name
            // unchanged. Only the method's own copy of the parameter changes.
            if (!string.IsNullOrEmpty(moreInfo))
                currencyName += "-" + moreInfo;
            activity.definition.extensions.Add(StatementsExtensionIDs.CURRENCY_NAME_EXTENSION.uri.ToString(), currencyName);
            // The signed quantity is stored as a JSON number, so a loss keeps its minus sign here
            // even though the verb already says lose.
            activity.definition.extensions.Add(StatementsExtensionIDs.QUANTITY_EXTENSION.uri.ToString(), quantity);
            // The room key is written only for a non-null, non-empty roomId, so readers of these
            // statements have to treat it as optional.
            if (!string.IsNullOrEmpty(roomId))
                activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomId);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }

        public static Statement WinGoal()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }
        public static Statement FailGoal()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }


        public static Statement VolumeSFX()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }
        public static Statement VolumeMusic()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }

        public static Statement TryOnlineLevelConnection()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }
        public static Statement JoinOnlineLevel()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }
        public static Statement LeftOnlineLevel()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }
        public static Statement EndOnlineLevel()
        {
            Debug.LogWarning("Statements non défini!");
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();

            //-- Object
            Activity activity = new Activity();

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };

            return statement;
        }
        /// <summary>
        /// Records use of a special skill during a question, with the elapsed time since the
        /// question started.
        /// </summary>
        public static Statement UseSuperPower(string superPowerID, string superPowerName, TimeSpan durationSinceStartQuestion)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- verb
            Verb verb = new Verb();
            // USE_VERB on SPECIAL_SKILL_ACTIVITY; the power is named by both its ID and its
            // display name.
            verb.id = StatementsVerbIDs.USE_VERB.id;
            verb.display = StatementsVerbIDs.USE_VERB.display;


            //-- object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.SPECIAL_SKILL_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.SPECIAL_SKILL_ACTIVITY.definition;

            //Extension
            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.SUPER_POWER_ID_EXTENSION.uri.ToString(), superPowerID);
            activity.definition.extensions.Add(StatementsExtensionIDs.SUPER_POWER_NAME_EXTENSION.uri.ToString(), superPowerName);
            // The elapsed time is stored as the string LATools.TimeSpanToISO8601 returns, not as a
            // number; QuizzSelectAnswer, QuizzUnselectAnswer and QuizzAnswerQuestion write this
            // same key the same way.
            activity.definition.extensions.Add(StatementsExtensionIDs.TIME_SINCE_START_QUESTION_EXTENSION.uri.ToString(), LATools.TimeSpanToISO8601(durationSinceStartQuestion));

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }
        //-- Calvoto --//

        public static Statement CalvotoStartChapter(string chapter)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- verb
            Verb verb = new Verb();
            // START_VERB on CHAPTER_ACTIVITY is also what CalvotoNextChapter emits; this one
            // differs by attaching a context and naming only the chapter being entered.
            verb.id = StatementsVerbIDs.START_VERB.id;
            verb.display = StatementsVerbIDs.START_VERB.display;


            //-- object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.CHAPTER_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.CHAPTER_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // The chapter being started goes under NEXT_CHAPTER_NAME_EXTENSION, the key
            // CalvotoNextChapter uses for its destination, so both statements name the entered
            // chapter with one key.
            activity.definition.extensions.Add(StatementsExtensionIDs.NEXT_CHAPTER_NAME_EXTENSION.uri.ToString(), chapter);

            //-- context
            Context context = new Context();
            // Platform, language, device type and OS are written exactly as in the session
            // factories.
            context.platform = Application.platform.ToString();
            context.language = Application.systemLanguage.ToString();
            context.extensions = new JObject();
            context.extensions.Add(StatementsExtensionIDs.DEVICE_TYPE_EXTENSION.uri.ToString(), SystemInfo.deviceType.ToString());
            context.extensions.Add(StatementsExtensionIDs.OS_EXTENSION.uri.ToString(), SystemInfo.operatingSystem);
            // Unlike the session factories, this one records device model and name in both modes:
            // raw in weak-anonymous mode, otherwise as LATools.HashSHA256 values under separate
            // hashed keys.
            if (LearningAnalytics.isWeakAnonym)
            {
                context.extensions.Add(StatementsExtensionIDs.DEVICE_MODEL_EXTENSION.uri.ToString(), SystemInfo.deviceModel);
                context.extensions.Add(StatementsExtensionIDs.DEVICE_NAME_EXTENSION.uri.ToString(), SystemInfo.deviceName);
            }
            else
            {
                // Both hashes take LearningAnalytics.hashKeyForDeviceID as key, so for a fixed key
                // the same model and name give the same hashed values on every call, while the raw
                // strings stay out of the statement.
                context.extensions.Add(StatementsExtensionIDs.DEVICE_MODEL_HASHED_EXTENSION.uri.ToString(), LATools.HashSHA256(SystemInfo.deviceModel, LearningAnalytics.hashKeyForDeviceID));
                context.extensions.Add(StatementsExtensionIDs.DEVICE_NAME_HASHED_EXTENSION.uri.ToString(), LATools.HashSHA256(SystemInfo.deviceName, LearningAnalytics.hashKeyForDeviceID));
            }

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                context = context,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a click on a word, with whether it was a correct word and whether it had already
        /// been clicked.
        /// </summary>
        public static Statement CalvotoClickOnWord(string clickedWord,bool correctWord,bool alreadyClicked)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // Shares PRESSED_VERB with the other click factories; WORD_ACTIVITY is what marks this
            // as a word click rather than a hint, paragraph, rule or tutorial click.
            verb.id = StatementsVerbIDs.PRESSED_VERB.id;
            verb.display = StatementsVerbIDs.PRESSED_VERB.display;

            // Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.WORD_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.WORD_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // The clicked word is stored as text, while correctWord and alreadyClicked go in as
            // JSON booleans, not strings.
            activity.definition.extensions.Add(StatementsExtensionIDs.CLICKED_WORD_STRING_EXTENSION.uri.ToString(), clickedWord);
            activity.definition.extensions.Add(StatementsExtensionIDs.CORRECT_WORD_BOOL_EXTENSION.uri.ToString(), correctWord);
            activity.definition.extensions.Add(StatementsExtensionIDs.ALREADY_CLICKED_WORD_BOOL_EXTENSION.uri.ToString(), alreadyClicked);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a move from one chapter to the next, naming both chapters.
        /// </summary>
        public static Statement CalvotoNextChapter(string currentChapterName, string nextChapterName)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- verb
            Verb verb = new Verb();
            // The move is recorded as a start of CHAPTER_ACTIVITY, not an end, and unlike
            // CalvotoStartChapter no context is attached.
            verb.id = StatementsVerbIDs.START_VERB.id;
            verb.display = StatementsVerbIDs.START_VERB.display;


            //-- object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.CHAPTER_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.CHAPTER_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // The chapter being left goes under the current-chapter key and the one entered under
            // the next-chapter key, so one statement describes the whole transition.
            activity.definition.extensions.Add(StatementsExtensionIDs.CURRENT_CHAPTER_NAME_EXTENSION.uri.ToString(), currentChapterName);
            activity.definition.extensions.Add(StatementsExtensionIDs.NEXT_CHAPTER_NAME_EXTENSION.uri.ToString(), nextChapterName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a click on a hint for a binder identified by an integer.
        /// </summary>
        public static Statement CalvotoClickOnHint(int BinderIDToHint)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.PRESSED_VERB.id;
            verb.display = StatementsVerbIDs.PRESSED_VERB.display;

            // Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.HINT_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.HINT_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // The binder ID is an int converted with ToString, so 42 is stored as the JSON string
            // "42"; the paragraph and rule clicks convert their IDs the same way.
            activity.definition.extensions.Add(StatementsExtensionIDs.BINDER_ID_EXTENSION.uri.ToString(), BinderIDToHint.ToString());

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a click on a paragraph, identified by a source ID and a binder ID.
        /// </summary>
        public static Statement CalvotoClickOnParagraph( int sourceID, int binderID)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.PRESSED_VERB.id;
            verb.display = StatementsVerbIDs.PRESSED_VERB.display;

            // Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.PARAGRAPH_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.PARAGRAPH_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // Both IDs become strings, and BINDER_ID_EXTENSION is the key the hint click also
            // writes, so a hint and a paragraph click on one binder carry the same value there.
            activity.definition.extensions.Add(StatementsExtensionIDs.SOURCE_ID_EXTENSION.uri.ToString(), sourceID.ToString());
            activity.definition.extensions.Add(StatementsExtensionIDs.BINDER_ID_EXTENSION.uri.ToString(), binderID.ToString());

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a click on a rule within a source and paragraph, with the caller's success and
        /// major-contradiction flags.
        /// </summary>
        public static Statement CalvotoClickOnRule(int ruleID, int sourceID, int paragraphID, bool success, bool majorContradiction)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.PRESSED_VERB.id;
            verb.display = StatementsVerbIDs.PRESSED_VERB.display;

            // Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.RULE_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.RULE_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // The three IDs become strings, while success and majorContradiction stay JSON
            // booleans. Every rule click is PRESSED_VERB with no Result, so the outcome is only in
            // these extensions.
            activity.definition.extensions.Add(StatementsExtensionIDs.RULE_ID_EXTENSION.uri.ToString(), ruleID.ToString());
            activity.definition.extensions.Add(StatementsExtensionIDs.SOURCE_ID_EXTENSION.uri.ToString(), sourceID.ToString());
            activity.definition.extensions.Add(StatementsExtensionIDs.PARAGRAPH_ID_EXTENSION.uri.ToString(), paragraphID.ToString());
            activity.definition.extensions.Add(StatementsExtensionIDs.SUCCESS_EXTENSION.uri.ToString(), success);
            activity.definition.extensions.Add(StatementsExtensionIDs.MAJOR_CONTRADICTION_EXTENSION.uri.ToString(), majorContradiction);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a click inside the tutorial, with the gameplay ID, the clicked object's name and
        /// the tutorial step.
        /// </summary>
        public static Statement CalvotoClickTuto(string gameplayID, string goName, int tutoStep)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.PRESSED_VERB.id;
            verb.display = StatementsVerbIDs.PRESSED_VERB.display;

            // Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.TUTORIAL_ELEMENTS_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.TUTORIAL_ELEMENTS_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.GAMEPLAY_ID_EXTENSION.uri.ToString(), gameplayID);
            // The object name is written under the UI element name key that UIEvents also uses, so
            // tutorial clicks and general UI presses share that field and are told apart by
            // activity.
            activity.definition.extensions.Add(StatementsExtensionIDs.UI_ELEMENT_NAME_EXTENSION.uri.ToString(), goName);
            // The step number is converted to a string, so step 3 is stored as "3".
            activity.definition.extensions.Add(StatementsExtensionIDs.TUTO_STEP_EXTENSION.uri.ToString(), tutoStep.ToString());

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records the end of a session together with the chapter and the quit-button flag.
        /// </summary>
        public static Statement CalvotoEndSession(string chapterName,bool quitterButton)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // Like SendEndSession this pairs CLOSE_VERB with GAME_ACTIVITY, but the extensions
            // hold the chapter name and the flag instead of the game ID, and no context is
            // attached.
            verb.id = StatementsVerbIDs.CLOSE_VERB.id;
            verb.display = StatementsVerbIDs.CLOSE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.GAME_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.GAME_ACTIVITY.definition;
            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.CURRENT_CHAPTER_NAME_EXTENSION.uri.ToString(), chapterName);
            // quitterButton is stored as a JSON boolean under QUIT_BUTTON_EXTENSION.
            activity.definition.extensions.Add(StatementsExtensionIDs.QUIT_BUTTON_EXTENSION.uri.ToString(), quitterButton);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        

        /// <summary>
        /// Records that a question was shown in a room.
        /// </summary>
        public static Statement QuizzQuestionAppear(string roomID, string questionID)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            // Verb
            Verb verb = new Verb();
            // VIEWED_VERB on QUESTION_ACTIVITY marks a question being shown; QuizzReadFeedback
            // uses the same verb on FEEDBACK_ACTIVITY.
            verb.id = StatementsVerbIDs.VIEWED_VERB.id;
            verb.display = StatementsVerbIDs.VIEWED_VERB.display;

            // Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.QUESTION_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.QUESTION_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            // The room and question ID pair recurs in the select, unselect, answer, feedback and
            // buy-life statements, so passing the same values in each lets the events of one
            // question be matched.
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.QUESTION_ID_EXTENSION.uri.ToString(), questionID);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records one answer being picked for a question, with the elapsed time since the question
        /// started.
        /// </summary>
        public static Statement QuizzSelectAnswer(string roomID, string questionID, string answerID, TimeSpan timeSinceStartQuestion)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // SELECT_VERB on ANSWER_ACTIVITY; QuizzUnselectAnswer records the reverse with
            // DISCARDED_VERB and the same four extensions.
            verb.id = StatementsVerbIDs.SELECT_VERB.id;
            verb.display = StatementsVerbIDs.SELECT_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.ANSWER_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.ANSWER_ACTIVITY.definition;

            activity.definition.extensions = new JObject();

            // All four values are strings; the answer ID names the single answer picked, not the
            // full selection.
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.QUESTION_ID_EXTENSION.uri.ToString(), questionID);
            activity.definition.extensions.Add(StatementsExtensionIDs.ANSWER_ID_EXTENSION.uri.ToString(), answerID);
            activity.definition.extensions.Add(StatementsExtensionIDs.TIME_SINCE_START_QUESTION_EXTENSION.uri.ToString(), LATools.TimeSpanToISO8601(timeSinceStartQuestion));

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records one answer being deselected, mirroring QuizzSelectAnswer.
        /// </summary>
        public static Statement QuizzUnselectAnswer(string roomID, string questionID, string answerID, TimeSpan durationSinceStartQuestion)
        {
            // Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- verb
            Verb verb = new Verb();
            // DISCARDED_VERB is the only difference from a select statement; the activity and keys
            // are the same.
            verb.id = StatementsVerbIDs.DISCARDED_VERB.id;
            verb.display = StatementsVerbIDs.DISCARDED_VERB.display;

            //-- object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.ANSWER_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.ANSWER_ACTIVITY.definition;
            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.QUESTION_ID_EXTENSION.uri.ToString(), questionID);
            activity.definition.extensions.Add(StatementsExtensionIDs.ANSWER_ID_EXTENSION.uri.ToString(), answerID);
            activity.definition.extensions.Add(StatementsExtensionIDs.TIME_SINCE_START_QUESTION_EXTENSION.uri.ToString(), LATools.TimeSpanToISO8601(durationSinceStartQuestion));

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records the submitted answer to a question, with the caller's success flag and the
        /// chosen answer IDs gathered into the Result.
        /// </summary>
        public static Statement QuizzAnswerQuestion(string roomID, string questionID, List<string> answersID, bool success, TimeSpan durationSinceStartQuestion)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // ANSWERED_VERB on QUESTION_ACTIVITY; unlike the select and unselect statements this
            // one carries a Result with the outcome and the chosen answers.
            verb.id = StatementsVerbIDs.ANSWERED_VERB.id;
            verb.display = StatementsVerbIDs.ANSWERED_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.QUESTION_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.QUESTION_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.QUESTION_ID_EXTENSION.uri.ToString(), questionID);
            activity.definition.extensions.Add(StatementsExtensionIDs.TIME_SINCE_START_QUESTION_EXTENSION.uri.ToString(), LATools.TimeSpanToISO8601(durationSinceStartQuestion));

            // result.success copies the caller's verdict; nothing here checks the answers.
            Result result = new Result();
            result.success = success;
            // With an empty list response is left unset, and a null list throws
            // NullReferenceException at Count before any statement is returned.
            if (answersID.Count > 0)
            {
                // Seeding with the first ID and joining from index 1 puts semicolons only between
                // entries: ["a2", "a5"] becomes "a2;a5" and a single ID stays as it is.
                result.response = answersID[0];
                for (int i = 1; i < answersID.Count; ++i)
                {
                    result.response += ";" + answersID[i];
                }
            }
            // The same elapsed time is written twice, in the extension above and as the Result
            // duration, both through LATools.TimeSpanToISO8601.
            result.duration = LATools.TimeSpanToISO8601(durationSinceStartQuestion);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now,
                result = result
            };
            return statement;
        }

        /// <summary>
        /// Records time spent reading the feedback for a question.
        /// </summary>
        public static Statement QuizzReadFeedback(string roomID, string questionID, TimeSpan duration)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.VIEWED_VERB.id;
            verb.display = StatementsVerbIDs.VIEWED_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.FEEDBACK_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.FEEDBACK_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.QUESTION_ID_EXTENSION.uri.ToString(), questionID);

            // The duration goes under DURATION_EXTENSION, a different key from the
            // time-since-question one the answer statements use, and no Result is attached.
            activity.definition.extensions.Add(StatementsExtensionIDs.DURATION_EXTENSION.uri.ToString(), LATools.TimeSpanToISO8601(duration));

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records the start of a game mode in a room, with theme, mode and an optional opponent.
        /// </summary>
        public static Statement QuizzBeginGameMode(string roomID, string themeID, string themeName, int gameModeID, string gameModeName, string opponentID = "")
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // START_VERB on GAME_MODE_ACTIVITY; QuizzEndGameMode closes the same activity with
            // WIN_VERB or LOSE_VERB and the same keys.
            verb.id = StatementsVerbIDs.START_VERB.id;
            verb.display = StatementsVerbIDs.START_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.GAME_MODE_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.GAME_MODE_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_ID_EXTENSION.uri.ToString(), themeID);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_NAME_EXTENSION.uri.ToString(), themeName);
            // gameModeID is an int stored as a JSON number, unlike the string IDs around it.
            activity.definition.extensions.Add(StatementsExtensionIDs.GAME_MODE_ID_EXTENSION.uri.ToString(), gameModeID);
            activity.definition.extensions.Add(StatementsExtensionIDs.GAME_MODE_NAME_EXTENSION.uri.ToString(), gameModeName);
            // The check is against string.Empty only: the default "" leaves the opponent key out,
            // while a null opponentID is not equal to string.Empty and still reaches the Add call.
            if (opponentID != string.Empty)
                activity.definition.extensions.Add(StatementsExtensionIDs.OPPONENT_ID_EXTENSION.uri.ToString(), opponentID);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records the end of a game mode, choosing the verb and the Result from the win flag.
        /// </summary>
        public static Statement QuizzEndGameMode(string roomID, string themeID, string themeName, int gameModeID, string gameModeName, bool win, string idOpponent = "")
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // win picks WIN_VERB or LOSE_VERB and also becomes result.success below, so verb and
            // result always agree.
            if (win)
            {
                verb.id = StatementsVerbIDs.WIN_VERB.id;
                verb.display = StatementsVerbIDs.WIN_VERB.display;
            }
            else
            {
                verb.id = StatementsVerbIDs.LOSE_VERB.id;
                verb.display = StatementsVerbIDs.LOSE_VERB.display;
            }

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.GAME_MODE_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.GAME_MODE_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_ID_EXTENSION.uri.ToString(), themeID);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_NAME_EXTENSION.uri.ToString(), themeName);
            activity.definition.extensions.Add(StatementsExtensionIDs.GAME_MODE_ID_EXTENSION.uri.ToString(), gameModeID);
            activity.definition.extensions.Add(StatementsExtensionIDs.GAME_MODE_NAME_EXTENSION.uri.ToString(), gameModeName);
            // As in QuizzBeginGameMode, only an exact empty string leaves the opponent key out.
            if (idOpponent != string.Empty)
                activity.definition.extensions.Add(StatementsExtensionIDs.OPPONENT_ID_EXTENSION.uri.ToString(), idOpponent);
            //-- Result
            Result result = new Result();
            // This Result carries success only; no score, response or duration is set.
            result.success = win;

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now,
                result = result
            };
            return statement;
        }

        /// <summary>
        /// Records buying a life during a question, with the amount spent and the caller's
        /// appearance count.
        /// </summary>
        public static Statement QuizzBuyLife(string roomID, string questionID, int quantitySpend, int numberApparition)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // ADD_VERB on LIFE_ACTIVITY; QuizzAddToPlaylist uses the same verb, so the activity is
            // what separates them.
            verb.id = StatementsVerbIDs.ADD_VERB.id;
            verb.display = StatementsVerbIDs.ADD_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.LIFE_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.LIFE_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.ROOM_ID_EXTENSION.uri.ToString(), roomID);
            activity.definition.extensions.Add(StatementsExtensionIDs.QUESTION_ID_EXTENSION.uri.ToString(), questionID);
            // The amount spent goes under QUANTITY_EXTENSION, the key SendChangeVariableGotten
            // uses for its signed amount; it and numberApparition are stored as JSON numbers as
            // passed.
            activity.definition.extensions.Add(StatementsExtensionIDs.QUANTITY_EXTENSION.uri.ToString(), quantitySpend);
            
            activity.definition.extensions.Add(StatementsExtensionIDs.NUMBER_APPARITION_EXTENSION.uri.ToString(), numberApparition);
            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a playlist being created, by ID and name.
        /// </summary>
        public static Statement QuizzCreatePlaylist(string playlistID, string playlistName)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // CREATE_VERB on PLAYLIST_ACTIVITY; the delete, add and remove playlist statements
            // share this activity and differ by verb and, for add and remove, the theme fields.
            verb.id = StatementsVerbIDs.CREATE_VERB.id;
            verb.display = StatementsVerbIDs.CREATE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.PLAYLIST_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.PLAYLIST_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_ID_EXTENSION.uri.ToString(), playlistID);
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_NAME_EXTENSION.uri.ToString(), playlistName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a playlist being deleted, with the same keys as its creation.
        /// </summary>
        public static Statement QuizzDeletePlaylist(string playlistID, string playlistName)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // DELETE_VERB is all that separates this from a create statement.
            verb.id = StatementsVerbIDs.DELETE_VERB.id;
            verb.display = StatementsVerbIDs.DELETE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.PLAYLIST_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.PLAYLIST_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_ID_EXTENSION.uri.ToString(), playlistID);
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_NAME_EXTENSION.uri.ToString(), playlistName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a theme being added to a playlist.
        /// </summary>
        public static Statement QuizzAddToPlaylist(string playlistID, string playlistName, string themeId, string themeName)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.ADD_VERB.id;
            verb.display = StatementsVerbIDs.ADD_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.PLAYLIST_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.PLAYLIST_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_ID_EXTENSION.uri.ToString(), playlistID);
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_NAME_EXTENSION.uri.ToString(), playlistName);
            // The theme is recorded beside the playlist, both by ID and name, after the two
            // playlist keys.
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_ID_EXTENSION.uri.ToString(), themeId);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_NAME_EXTENSION.uri.ToString(), themeName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a theme being removed from a playlist.
        /// </summary>
        public static Statement QuizzRemoveFromPlaylist(string playlistID, string playlistName, string themeId, string themeName)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // REMOVE_VERB with the same four keys as QuizzAddToPlaylist, so add and remove
            // statements for one theme mirror each other.
            verb.id = StatementsVerbIDs.REMOVE_VERB.id;
            verb.display = StatementsVerbIDs.REMOVE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.PLAYLIST_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.PLAYLIST_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_ID_EXTENSION.uri.ToString(), playlistID);
            activity.definition.extensions.Add(StatementsExtensionIDs.PLAYLIST_NAME_EXTENSION.uri.ToString(), playlistName);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_ID_EXTENSION.uri.ToString(), themeId);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_NAME_EXTENSION.uri.ToString(), themeName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a theme being added to favorites.
        /// </summary>
        public static Statement QuizzAddToFavorites(string themeID, string themeName)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // FAVORITE_VERB on THEME_ACTIVITY; QuizzRemoveFromFavorites uses UNFAVORITE_VERB with
            // identical extensions, and QuizzSearch targets the same activity.
            verb.id = StatementsVerbIDs.FAVORITE_VERB.id;
            verb.display = StatementsVerbIDs.FAVORITE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.THEME_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.THEME_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_ID_EXTENSION.uri.ToString(), themeID);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_NAME_EXTENSION.uri.ToString(), themeName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a theme being removed from favorites.
        /// </summary>
        public static Statement QuizzRemoveFromFavorites(string themeID, string themeName)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            verb.id = StatementsVerbIDs.UNFAVORITE_VERB.id;
            verb.display = StatementsVerbIDs.UNFAVORITE_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.THEME_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.THEME_ACTIVITY.definition;

            activity.definition.extensions = new JObject();
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_ID_EXTENSION.uri.ToString(), themeID);
            activity.definition.extensions.Add(StatementsExtensionIDs.THEME_NAME_EXTENSION.uri.ToString(), themeName);

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }

        /// <summary>
        /// Records a search, joining the caller's terms into one string and naming where the search
        /// came from.
        /// </summary>
        public static Statement QuizzSearch(List<string> searchStringList, string searchSource)
        {
            //-- Actor
            Agent agent = new Agent();
            if (!LearningAnalytics.isWeakAnonym)
            {
                agent.name = LearningAnalytics.currentUserGUID;
                AgentAccount account = new AgentAccount();
                account.homePage = new Uri("calvoto://");
                account.name = LearningAnalytics.currentUserGUID;
                agent.account = account;
            }
            else
            {
                agent.name = LearningAnalytics.currentUserID;
                agent.mbox = LATools.NameToMail(LearningAnalytics.currentUserID);
            }

            //-- Verb
            Verb verb = new Verb();
            // SEARCHED_VERB on THEME_ACTIVITY, the activity the favorites statements also use.
            verb.id = StatementsVerbIDs.SEARCHED_VERB.id;
            verb.display = StatementsVerbIDs.SEARCHED_VERB.display;

            //-- Object
            Activity activity = new Activity();
            activity.id = StatementsActivityIDs.THEME_ACTIVITY.id;
            activity.definition = StatementsActivityIDs.THEME_ACTIVITY.definition;
            activity.definition.extensions = new JObject();

            // With an empty list neither key is added, not even searchSource, and the statement is
            // returned with an empty extensions object; a null list throws NullReferenceException
            // at Count.
            if (searchStringList.Count > 0)
            {
                // Terms are joined with semicolons in list order, so ["math", "fractions"] becomes
                // "math;fractions" and a single term stays as it is.
                string searchString = searchStringList[0];
                for (int i = 1; i < searchStringList.Count; i++)
                {
                    searchString += ";" + searchStringList[i];
                }

                activity.definition.extensions.Add(StatementsExtensionIDs.SEARCH_STRING_LINE_EXTENSION.uri.ToString(), searchString);
                activity.definition.extensions.Add(StatementsExtensionIDs.SEARCH_SOURCE_EXTENSION.uri.ToString(), searchSource);
            }

            Statement statement = new Statement()
            {
                actor = agent,
                verb = verb,
                @object = activity,
                timestamp = DateTime.Now
            };
            return statement;
        }
    }
}
