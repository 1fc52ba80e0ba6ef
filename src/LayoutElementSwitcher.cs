/*
 * Keeps named snapshots of the sibling LayoutElement's sizing values and moves them between the
 * component and the serialized list under the Switcher contract. Write captures ignoreLayout and
 * the six min, preferred and flexible sizes into the state named by CurrentStateId and marks it
 * not Clean. Use writes that state back onto the component unless it is Clean, and CopyStateData
 * duplicates a state field by field, Clean flag included. States are found by id through
 * GetStateIndex, so every id passed in must match a state in gridLayoutGroupSwitcherStates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ZenroVex
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LayoutElement))]
    public class LayoutElementSwitcher : Switcher
    {
        /// <summary>
        /// Fetched on demand with GetComponent; RequireComponent keeps a LayoutElement on the same
        /// object.
        /// </summary>
        private LayoutElement layoutElement;

        [SerializeField]
        [HideInInspector] private List<LayoutElementState> gridLayoutGroupSwitcherStates = new List<LayoutElementState>();

        /// <summary>
        /// A new list is built on each read. Its elements are the stored state objects, but adding
        /// to or removing from it does not change the serialized list.
        /// </summary>
        protected override List<StateData> States => gridLayoutGroupSwitcherStates.Cast<StateData>().ToList();

        protected override void Write()
        {
            if (layoutElement == null)
            {
                layoutElement = GetComponent<LayoutElement>();
            }

            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].IgnoreLayout = layoutElement.ignoreLayout;
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].MinWidth = layoutElement.minWidth;
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].MinHeight = layoutElement.minHeight;
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].PreferredWidth = layoutElement.preferredWidth;
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].PreferredHeight = layoutElement.preferredHeight;
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].FlexibleWidth = layoutElement.flexibleWidth;
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].FlexibleHeight = layoutElement.flexibleHeight;

            // Clearing Clean after the capture is what lets Use apply this state later.
            gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].Clean = false;
        }

        protected override void Use()
        {
            // When the current state is Clean, returning here leaves every LayoutElement value as
            // it is.
            if(gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].Clean)
            {
                return;
            }

            if(layoutElement == null)
            {
                layoutElement = GetComponent<LayoutElement>();
            }

            layoutElement.ignoreLayout = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].IgnoreLayout;
            layoutElement.minWidth = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].MinWidth;
            layoutElement.minHeight = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].MinHeight;
            layoutElement.preferredWidth = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].PreferredWidth;
            layoutElement.preferredHeight = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].PreferredHeight;
            layoutElement.flexibleWidth = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].FlexibleWidth;
            layoutElement.flexibleHeight = gridLayoutGroupSwitcherStates[GetStateIndex(CurrentStateId)].FlexibleHeight;
        }

        protected override void CopyStateData(string fromId, string toId)
        {
            if (layoutElement == null)
            {
                layoutElement = GetComponent<LayoutElement>();
            }

            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].IgnoreLayout = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].IgnoreLayout;
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].MinWidth = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].MinWidth;
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].MinHeight = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].MinHeight;
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].PreferredWidth = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].PreferredWidth;
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].PreferredHeight = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].PreferredHeight;
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].FlexibleWidth = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].FlexibleWidth;
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].FlexibleHeight = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].FlexibleHeight;
            // All copied fields are value types, so the target ends up with its own copies. Clean
            // is copied too, so Use treats both states alike.
            gridLayoutGroupSwitcherStates[GetStateIndex(toId)].Clean = gridLayoutGroupSwitcherStates[GetStateIndex(fromId)].Clean;
        }

        protected override void AddState(string name)
        {
            gridLayoutGroupSwitcherStates.Add(new LayoutElementState(name));
        }
    }
}
