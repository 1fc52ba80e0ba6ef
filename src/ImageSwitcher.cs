/*
 * Stores named snapshots of the sibling Image's sprite, color, material and raycast setting and
 * swaps them through the Switcher hooks. Write copies the live Image into the current state and
 * marks it not Clean. Use applies the current state unless it is Clean. CopyStateData clones one
 * state into another, including its Clean flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

namespace ZenroVex
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Image))]
    public class ImageSwitcher : Switcher
    {
        private Image image;

        [SerializeField]
        [HideInInspector] private List<ImageState> imageStates = new List<ImageState>();

        /// <summary>
        /// Returns a fresh list on each read; it shares its state objects with imageStates, but
        /// changes to list membership must go through AddState.
        /// </summary>
        protected override List<StateData> States => imageStates.Cast<StateData>().ToList();

        protected override void Write()
        {
            if(image == null)
            {
                image = GetComponent<Image>();
            }

            imageStates[GetStateIndex(CurrentStateId)].SourceImage = image.sprite;
            imageStates[GetStateIndex(CurrentStateId)].Color = image.color;
            imageStates[GetStateIndex(CurrentStateId)].Material = image.material;
            imageStates[GetStateIndex(CurrentStateId)].RaycastTarget = image.raycastTarget;

            imageStates[GetStateIndex(CurrentStateId)].Clean = false;
        }

        protected override void Use()
        {
            // A Clean state is skipped entirely, and the Image is left as it is.
            if(imageStates[GetStateIndex(CurrentStateId)].Clean)
            {
                return;
            }

            if(image == null)
            {
                image = GetComponent<Image>();
            }

            image.sprite = imageStates[GetStateIndex(CurrentStateId)].SourceImage;
            image.color = imageStates[GetStateIndex(CurrentStateId)].Color;
            image.material = imageStates[GetStateIndex(CurrentStateId)].Material;
            image.raycastTarget = imageStates[GetStateIndex(CurrentStateId)].RaycastTarget;
        }

        protected override void CopyStateData(string fromId, string toId)
        {
            if(image == null)
            {
                image = GetComponent<Image>();
            }

            imageStates[GetStateIndex(toId)].SourceImage = imageStates[GetStateIndex(fromId)].SourceImage;
            imageStates[GetStateIndex(toId)].Color = imageStates[GetStateIndex(fromId)].Color;
            imageStates[GetStateIndex(toId)].Material = imageStates[GetStateIndex(fromId)].Material;
            imageStates[GetStateIndex(toId)].RaycastTarget = imageStates[GetStateIndex(fromId)].RaycastTarget;
            imageStates[GetStateIndex(toId)].Clean = imageStates[GetStateIndex(fromId)].Clean;
        }

        protected override void AddState(string name)
        {
            // A new state starts with its fields at their defaults and holds the Image's values
            // only after Write runs while it is current.
            imageStates.Add(new ImageState(name));
        }
    }
}
