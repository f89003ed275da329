/*
 * Turns the object's Image on, or turns off both its Image and its Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateSprite : MonoBehaviour
{
    void ActivateImage()
    {
        this.GetComponent<Image>().enabled = true;
    }

    void DeactivateImage()
    {
        this.GetComponent<Image>().enabled = false;
        this.GetComponent<Animator>().enabled = false;
        Debug.LogError("Deactivate Animator");
    }
}
