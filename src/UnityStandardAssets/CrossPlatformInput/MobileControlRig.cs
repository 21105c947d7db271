using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// ExecuteInEditMode makes OnEnable run in the editor as well, so the rig children are hidden
    /// there too, not only in play.
    /// </summary>
    [ExecuteInEditMode]
    public class MobileControlRig : MonoBehaviour
    {

        // this script keeps the control rig children disabled when the game runs

        void OnEnable()
        {
            CheckEnableControlRig();
        }


        void Start()
        {
            // an input module must be added to the event system
            EventSystem eventSystem = FindObjectOfType<EventSystem>();
            // An EventSystem is created only when the scene has none; an existing one is left as
            // it is.
            if (eventSystem == null)
            {
                // create an eventsystem gameobject, and attach an eventsystem component
                GameObject esys = new GameObject("EventSystem");
                esys.AddComponent<EventSystem>();
            // add a standalone input module for mouse or keybaord interaction
                esys.AddComponent<StandaloneInputModule>();
            }
        }


        // deactivates the children of the transform
        void CheckEnableControlRig()
        {
            EnableControlRig(false);
        }


        void EnableControlRig(bool enabled)
        {
            // Iterating a transform visits direct children only; deeper objects are hidden through
            // their parent.
            foreach (Transform o in transform)
            {
                o.gameObject.SetActive(enabled);
            }
        }
    }
}
