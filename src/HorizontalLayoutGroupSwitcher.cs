/*
 * Keeps named snapshots of the sibling HorizontalLayoutGroup's settings and moves values between
 * that list and the live component under the Switcher contract. Write captures the group's
 * padding, spacing, alignment and child control and expand flags into the current state and clears
 * its Clean flag. Use pushes the current state back onto the group unless that state is still
 * Clean. CopyStateData duplicates one state into another, Clean flag included. Every access finds
 * a state by passing an id through GetStateIndex, so each id used must name an existing state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ZenroVex
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(HorizontalLayoutGroup))]
    public class HorizontalLayoutGroupSwitcher : Switcher
    {
        /// <summary>
        /// Fetched lazily with GetComponent; RequireComponent keeps a HorizontalLayoutGroup on the
        /// same object.
        /// </summary>
        private HorizontalLayoutGroup layoutGroup;

        [SerializeField]
        [HideInInspector] private List<LayoutGroupState> horizontalLayoutGroupStates = new List<LayoutGroupState>();

        /// <summary>
        /// Builds a new list on every read. Its elements are the stored state objects, so edits to
        /// them persist, but adding to or removing from the returned list leaves the serialized
        /// list unchanged; new states enter only through AddState.
        /// </summary>
        protected override List<StateData> States => horizontalLayoutGroupStates.Cast<StateData>().ToList();

        protected override void Write()
        {
            if (layoutGroup == null)
            {
                layoutGroup = GetComponent<HorizontalLayoutGroup>();
            }

            // The Padding setter stores a fresh RectOffset with the same four values, so later
            // edits to the group's padding object do not leak into the saved state.
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].Padding = layoutGroup.padding;
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].Spacing = layoutGroup.spacing;
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildAlignment = layoutGroup.childAlignment;
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildControlWidth = layoutGroup.childControlWidth;
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildControlHeight = layoutGroup.childControlHeight;
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildForceExpandWidth = layoutGroup.childForceExpandWidth;
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildForceExpandHeight = layoutGroup.childForceExpandHeight;

            // Clearing Clean is what lets Use apply this state later.
            horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].Clean = false;
        }

        protected override void Use()
        {
            // A Clean state is left unapplied, and the group keeps the values it has now.
            if(horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].Clean)
            {
                return;
            }

            if(layoutGroup == null)
            {
                layoutGroup = GetComponent<HorizontalLayoutGroup>();
            }

            // Padding is assigned as a copy of the RectOffset the state holds, so editing the
            // group's padding never changes a saved state.
            layoutGroup.padding = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].Padding;
            layoutGroup.spacing = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].Spacing;
            layoutGroup.childAlignment = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildAlignment;
            layoutGroup.childControlWidth = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildControlWidth;
            layoutGroup.childControlHeight = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildControlHeight;
            layoutGroup.childForceExpandWidth = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildForceExpandWidth;
            layoutGroup.childForceExpandHeight = horizontalLayoutGroupStates[GetStateIndex(CurrentStateId)].ChildForceExpandHeight;
        }

        protected override void CopyStateData(string fromId, string toId)
        {
            if (layoutGroup == null)
            {
                layoutGroup = GetComponent<HorizontalLayoutGroup>();
            }

            // Padding passes through the getter and then the setter, and each makes a new
            // RectOffset, so the two states never share one padding object.
            horizontalLayoutGroupStates[GetStateIndex(toId)].Padding = horizontalLayoutGroupStates[GetStateIndex(fromId)].Padding;
            horizontalLayoutGroupStates[GetStateIndex(toId)].Spacing = horizontalLayoutGroupStates[GetStateIndex(fromId)].Spacing;
            horizontalLayoutGroupStates[GetStateIndex(toId)].ChildAlignment = horizontalLayoutGroupStates[GetStateIndex(fromId)].ChildAlignment;
            horizontalLayoutGroupStates[GetStateIndex(toId)].ChildControlWidth = horizontalLayoutGroupStates[GetStateIndex(fromId)].ChildControlWidth;
            horizontalLayoutGroupStates[GetStateIndex(toId)].ChildControlHeight = horizontalLayoutGroupStates[GetStateIndex(fromId)].ChildControlHeight;
            horizontalLayoutGroupStates[GetStateIndex(toId)].ChildForceExpandWidth = horizontalLayoutGroupStates[GetStateIndex(fromId)].ChildForceExpandWidth;
            horizontalLayoutGroupStates[GetStateIndex(toId)].ChildForceExpandHeight = horizontalLayoutGroupStates[GetStateIndex(fromId)].ChildForceExpandHeight;
            // Copying Clean means Use applies the target exactly when it would apply the source.
            horizontalLayoutGroupStates[GetStateIndex(toId)].Clean = horizontalLayoutGroupStates[GetStateIndex(fromId)].Clean;
        }

        protected override void AddState(string name)
        {
            horizontalLayoutGroupStates.Add(new LayoutGroupState(name));
        }
    }
}
