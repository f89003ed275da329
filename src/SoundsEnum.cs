/*
 * Names sound effects, grouped by section: G0, G1, G2, one global entry and menu. Members use
 * default numbering, so inserting one mid-list shifts the integer of every later member. Anything
 * storing them as numbers, such as Unity serialized fields, would then point at different sounds.
 */
using UnityEngine;

public enum SoundsEnum
{
	// G0
	G0_MES_Choc,
	G0_Affichage_Dialogue,
	G0_MES_SurpriseLegere,
	G0_MES_SurpriseDramatique,
	G0_MES_PorteOuverture,
	G0_MES_PorteFermeture,
	G0_MES_Course,
	G0_MES_Clavier,
	G0_HeroineMetELux,
	G0_HeroineMetELux_part1,
	G0_HeroineMetELux_part2,
	G0_MenuPauseOuverture,

	// G1
	G1_LancementGameplay_Part1,
	G1_LancementGameplay_Part2,
	G1_OuvertureDocument,
	G1_OuvertureGeneralSpecialise,
	G1_Echec_MotNonValide,
	G1_Echec_MauvaisePrecision,
	G1_Reussite_BonnePrecision,
	G1_FermetureGeneralSpecialise,
	G1_ComboCassage,
	G1_Reussite_DernierMot,
	G1_Victory,
    G1_FinNiveau_Anim,
    G1_ExitG1,

    // G2
    G2_LancementGameplay_Part1,
	G2_LancementGameplay_Part2,
	G2_NouvelArticle,
	G2_ChangementArticle,
	G2_OuvertureOngletRegle,
	G2_ParagrapheSelection,
	G2_SelectionRegle,
	G2_SelectionRegle_Erreur,
	G2_RechercheOuverture,
	G2_FenetreFermer,
	G2_Reussite_Incoherence_Part1,
	G2_Reussite_IncoherenceMineure_Part2,
	G2_Reussite_IncoherenceMajeure_Part2,
	G2_Echec_MauvaiseRegle,
    G2_FinNiveau_Anim,
    G2_ExitG2,
    G2_HintClic,

    // Global
    G2_ClaquementDoigts,

    // Menu
    Menu_Highlight,
    Menu_Retour,
    Menu_Validation,
    Menu_ValidationFinale
}
