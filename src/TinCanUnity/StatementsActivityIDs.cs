/*
 * Names the activities the game reports in its statements. Each property passes a path segment and
 * an English and a French name to New, which joins the segment onto one base URI and builds the
 * name map keyed by language tag.
 */
using System;
using System.Collections.Generic;

namespace TinCanUnity
{
	/// <summary>
	/// Activity ids. Each read gives a new definition, so the extensions a statement adds stay its own.
	/// </summary>
	public static class StatementsActivityIDs
	{
		/// <summary>
		/// Example: ANSWER_ACTIVITY gives the base URI followed by "answer", with en-US name
		/// "answer" and fr name "réponse".
		/// </summary>
		public static StatementActivity ANSWER_ACTIVITY { get { return New("answer", "answer", "réponse"); } }
		public static StatementActivity CHAPTER_ACTIVITY { get { return New("chapter", "chapter", "chapitre"); } }
		public static StatementActivity CURRENCY_ACTIVITY { get { return New("currency", "currency", "monnaie"); } }
		public static StatementActivity FEEDBACK_ACTIVITY { get { return New("feedback", "feedback", "retour"); } }
		public static StatementActivity GAME_ACTIVITY { get { return New("game", "game", "jeu"); } }
		/// <summary>
		/// Multi-word segments are hyphenated, while the display names keep their spaces.
		/// </summary>
		public static StatementActivity GAME_MODE_ACTIVITY { get { return New("game-mode", "game mode", "mode de jeu"); } }
		public static StatementActivity HINT_ACTIVITY { get { return New("hint", "hint", "indice"); } }
		public static StatementActivity LIFE_ACTIVITY { get { return New("life", "life", "vie"); } }
		public static StatementActivity PARAGRAPH_ACTIVITY { get { return New("paragraph", "paragraph", "paragraphe"); } }
		public static StatementActivity PLAYLIST_ACTIVITY { get { return New("playlist", "playlist", "liste de lecture"); } }
		public static StatementActivity QUESTION_ACTIVITY { get { return New("question", "question", "question"); } }
		public static StatementActivity RULE_ACTIVITY { get { return New("rule", "rule", "règle"); } }
		public static StatementActivity SPECIAL_SKILL_ACTIVITY { get { return New("special-skill", "special skill", "pouvoir spécial"); } }
		public static StatementActivity THEME_ACTIVITY { get { return New("theme", "theme", "thème"); } }
		public static StatementActivity TUTORIAL_ELEMENTS_ACTIVITY { get { return New("tutorial-element", "tutorial element", "élément du tutoriel"); } }
		public static StatementActivity UI_ELEMENTS_ACTIVITY { get { return New("ui-element", "UI element", "élément d'interface"); } }
		public static StatementActivity WORD_ACTIVITY { get { return New("word", "word", "mot"); } }

		/// <summary>
		/// definition.extensions is left null here; a statement that needs extensions sets its own
		/// on this fresh copy, and if it stays null, SaveLocal's serializer omits it.
		/// </summary>
		static StatementActivity New(string id, string en, string fr)
		{
			return new StatementActivity() {
				id = new Uri("http://games-studio.example/xapi/activity/" + id),
				definition = new ActivityDefinition() {
					name = new Dictionary<string, string>() {
						{ "en-US", en },
						{ "fr", fr }
					}
				}
			};
		}
	}
}
