/*
 * Extends the RectTransform switcher so each state also records and restores the object's parent
 * transform, with the parent handled before each base step runs.
 */
using UnityEngine;

namespace ZenroVex
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public class RectTransformParentSwitcher : RectTransformSwitcher
    {
        protected override void Write()
        {
            if(rect == null)
            {
                rect = (RectTransform)transform;
            }

            // The parent is stored first; base.Write then captures the remaining values and marks
            // the state not Clean.
            rectTransformStates[GetStateIndex(CurrentStateId)].Parent = rect.parent;
            base.Write();
        }

        protected override void Use()
        {
            if(rectTransformStates[GetStateIndex(CurrentStateId)].Clean)
            {
                return;
            }

            if(rect == null)
            {
                rect = (RectTransform)transform;
            }

            // Reparenting has to come first. SetParent keeps the world position by rewriting local
            // values, and base.Use then overwrites them with the stored layout relative to the new
            // parent.
            rect.SetParent(rectTransformStates[GetStateIndex(CurrentStateId)].Parent);
            base.Use();
        }

        protected override void CopyStateData(string fromId, string toId)
        {
            if(rect == null)
            {
                rect = (RectTransform)transform;
            }

            // The target takes the source's parent, then the base copies the other fields.
            rectTransformStates[GetStateIndex(toId)].Parent = rectTransformStates[GetStateIndex(fromId)].Parent;
            base.CopyStateData(fromId, toId);
        }
    }
}
