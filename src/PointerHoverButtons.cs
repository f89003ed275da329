/*
 * Highlights a button's title while the pointer hovers it. Entering turns the child text cyan and
 * swaps in the selected sprite; leaving restores white text and the unselected sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;

public class PointerHoverButtons : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject ButtonTitle;
    public Sprite ButtonSpriteSelected;
    public Sprite ButtonSpriteUnselected;
    public bool Enabled = true;


    public void OnPointerExit(PointerEventData eventData)
    {
        // With no title or Enabled false, hover changes nothing, so a title disabled while
        // highlighted keeps its hover look.
        if (ButtonTitle == null || !Enabled) return;

        ButtonTitle.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;
        ButtonTitle.GetComponent<Image>().sprite = ButtonSpriteUnselected;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        if (ButtonTitle == null || !Enabled) return;
        ButtonTitle.GetComponentInChildren<TextMeshProUGUI>().color = Color.cyan;
        ButtonTitle.GetComponent<Image>().sprite = ButtonSpriteSelected;
    }

}
