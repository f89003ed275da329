/*
 * Shows a clickable panel for the element the player picked and reports a click back as a Click
 * signal carrying the id and type stored by Show. Setting Active switches the GameObject and fires
 * the Animator's "Open" or "Close" trigger. Opening also spawns a selection particle at the
 * pointer that travels to a fixed point. The feedback methods replay child objects by switching
 * them off and on again, burst explosion particles toward random offsets, and shake the screen
 * through the shared ShakeScript singleton. Show has to run before a click for Click to carry the
 * stored values rather than the field defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using G2.Calvoto.constants;
using System.Collections;

namespace G2.Calvoto.view
{
    public class SelectedElementView : View, IPointerClickHandler
    {
        /// <summary>
        /// Chooses the particle count, spread and movement type used by ParticlesExplosion, and
        /// which icon it highlights afterwards.
        /// </summary>
        public bool majorExplosion = true;
        public Text text;

        public GameObject FeedbackError;
        public GameObject FeedbackSuccessMajor;
        public GameObject FeedbackSuccessMinor;
        public GameObject SourceDefeated;
        public GameObject IconMinor;
        public GameObject IconMajor;
        public GameObject CharacterOne;

        /// <summary>
        /// Carries the id and type saved by the most recent Show.
        /// </summary>
        public Signal<uint, SelectableElementType> Click = new Signal<uint, SelectableElementType>();

        private uint id;
        private SelectableElementType type;

        /// <summary>
        /// Runs after injection. Setting Active to false here also fires the "Close" trigger,
        /// because the setter drives the Animator in both directions.
        /// </summary>
        [PostConstruct]
        public void Initialize()
        {
            Active = false;
        }

        public void Show(string pText, uint pId, SelectableElementType pType)
        {
            Active = true;
            text.text = pText;
            id = pId;
            type = pType;
        }

        public bool Active
        {
            get
            {
                return gameObject.activeSelf;
            }
            set
            {
                // The GameObject is switched on or off before the Animator is touched, so opening
                // works on an object that is active again.
                gameObject.SetActive(value);
                if (value)
                {
                    // The Animator is re-enabled on every open, so "Open" is set on an enabled
                    // Animator.
                    this.GetComponent<Animator>().enabled = true;
                    // The prefab is loaded again on each open. If it is missing, only an error is
                    // logged, and the "Open" trigger below still fires.
                    GameObject prefabAsset = Resources.Load<GameObject>("Feedbacks/SelectionG2_Particles");

                    if (prefabAsset != null)
                    {
                        // The particle spawns at the pointer converted to world space. Its z is
                        // then forced to 0, and it is sent straight to the fixed point (2.35,
                        // -1.74) with 1f as the last MoveTo argument.
                        GameObject particle = Instantiate(prefabAsset, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);
                        particle.transform.position = new Vector3(particle.transform.position.x, particle.transform.position.y, 0f);
                        particle.GetComponent<MoveScript>().MoveTo(new Vector3(2.35f, -1.74f, particle.transform.position.z), MoveScript.TypeMovement.StraigthHor, 1f);
                    }
                    else
                    {
                        Debug.LogError("Asset not found : Feedbacks/SelectionG2_Particles");
                    }
                    gameObject.GetComponent<Animator>().SetTrigger("Open");
                }
                else
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Close");
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The panel is closed before dispatching, so listeners already see it inactive.
            Active = false;
            Click.Dispatch(id, type);
        }

        public void DisplaySuccessFeedback()
        {
            // Switching the object off and then on restarts it even when it was already active, so
            // the feedback replays each time.
            FeedbackSuccessMajor.SetActive(false);
            FeedbackSuccessMajor.SetActive(true);
            
            // Restarts the named state on layer 0 from normalized time 0.
            CharacterOne.GetComponent<Animator>().Play("Aletheia_Objection_eLux", 0, 0f);
            
            Debug.Log("Major Success (view)");
        }

        public void DisplaySuccessFeedbackMinor()
        {
            FeedbackSuccessMinor.SetActive(false);
            FeedbackSuccessMinor.SetActive(true);
            Debug.Log("Minor Success (view)");
        }

        public void DisplaySourceDefeated()
        {
            SourceDefeated.SetActive(false);
            SourceDefeated.SetActive(true);
            Debug.Log("SourceDefeated (view)");
        }

        public void ParticlesExplosion()
        {
            GameObject prefabAsset = Resources.Load<GameObject>("Feedbacks/ExplosionParticle");

            int nbParticles;
            float spreadRandom;
            MoveScript.TypeMovement typeMovement;
            // Major bursts use 500 particles with spread 0.4, and minor bursts use 300 with spread
            // 0.25.
            if (majorExplosion)
            {
                nbParticles = 500;
                spreadRandom = 0.4f;
                typeMovement = MoveScript.TypeMovement.ExplosionG2Major;
            }
            else
            {
                nbParticles = 300;
                spreadRandom = 0.25f;
                typeMovement = MoveScript.TypeMovement.ExplosionG2Minor;
            }
            
            

            if (prefabAsset != null)
            {
                for (int i = 0; i < nbParticles; i++)
                {
                    GameObject particle = Instantiate(prefabAsset, transform.position, Quaternion.identity);
                    // Each particle is moved under the object tagged "MainCanvas", its scale is
                    // reset to one and its z is set to 89.
                    particle.transform.SetParent(GameObject.FindGameObjectWithTag("MainCanvas").transform);
                    particle.transform.localScale = Vector3.one;
                    particle.transform.position = new Vector3(particle.transform.position.x, particle.transform.position.y, 89f);
                    
                    // The offset reaches up to 4 units for a major burst (0.4 × 10) and 2.5 for a
                    // minor one. Its z is replaced by the particle's z (89), so the target z is
                    // this object's z plus 89.
                    Vector3 spread = Random.insideUnitSphere * spreadRandom *10;
                    spread = new Vector3(spread.x, spread.y, particle.transform.position.z);
                    particle.GetComponent<MoveScript>().MoveTo(transform.position + spread, typeMovement, 2f);
                }
                // The icon highlight is launched with a 1.65f delay argument, which is the same
                // for major and minor bursts.
                if (majorExplosion)
                {IconMajor.GetComponent<DelayAnimation>().LaunchDelayAnim("Highlight", 1.65f);
                    Debug.Log("MAJOR EXPLOSION");}
                else
                {IconMinor.GetComponent<DelayAnimation>().LaunchDelayAnim("Highlight", 1.65f);
                    Debug.Log("MINOR EXPLOSION");}
                
            }
            else
            {
                Debug.LogError("Asset not found : Feedbacks/ExplosionParticle");
            }
        }
        
        
        /// <summary>
        /// This is a coroutine, so it must be started with StartCoroutine. It shakes the screen,
        /// waits 0.2 seconds, then closes the panel.
        /// </summary>
        public IEnumerator FailureRulesFeedback()
        {
            Debug.Log("FailureRulesFeedback");
            Singleton<ShakeScript>.Instance.Shake(0.15f, 0.3f, 0.95f);
            yield return new WaitForSeconds(0.2f);
            Active = false; }

        public void LaunchSmallShake()
        {
            // Each shake method passes its own three values straight to ShakeScript.Shake.
            Singleton<ShakeScript>.Instance.Shake(0.05f, 1.3f, 0.99f);
        }

        public void LaunchHugeShake()
        {
            Singleton<ShakeScript>.Instance.Shake(1.5f, 0.6f, 0.95f);
        }
    }
}
