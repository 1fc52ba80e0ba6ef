/*
 * Records named snapshots of the object's RectTransform layout (anchored position with its z,
 * anchors, pivot, scale, rotation and size delta) and reapplies them through the Switcher hooks.
 * Write captures the live RectTransform into the current state and marks it not Clean. Use
 * restores the state unless it is Clean, and CopyStateData clones one state into another. The rect
 * field and the state list are protected so subclasses can extend each step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZenroVex
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public class RectTransformSwitcher : Switcher
    {
        /// <summary>
        /// Set lazily by casting transform, which RequireComponent guarantees is a RectTransform on
        /// this object.
        /// </summary>
        protected RectTransform rect;

        [SerializeField]
        [HideInInspector] protected List<RectTransformSwitcherState> rectTransformStates = new List<RectTransformSwitcherState>();

        /// <summary>
        /// Built fresh on each read; it shares the state objects but not the list, so new states
        /// must go through AddState.
        /// </summary>
        protected override List<StateData> States => rectTransformStates.Cast<StateData>().ToList();

        protected override void Write()
        {
            if(rect == null)
            {
                rect = (RectTransform)transform;
            }

            rectTransformStates[GetStateIndex(CurrentStateId)].AnchoredPosition = rect.anchoredPosition;
            // Only z comes from anchoredPosition3D, because x and y are already held in
            // AnchoredPosition.
            rectTransformStates[GetStateIndex(CurrentStateId)].LocalPositionZ = rect.anchoredPosition3D.z;
            // Anchors is a class, so these two lines fill the state's own Anchors object in place.
            rectTransformStates[GetStateIndex(CurrentStateId)].Anchors.Min = rect.anchorMin;
            rectTransformStates[GetStateIndex(CurrentStateId)].Anchors.Max = rect.anchorMax;
            rectTransformStates[GetStateIndex(CurrentStateId)].Pivot = rect.pivot;
            rectTransformStates[GetStateIndex(CurrentStateId)].LocalScale = rect.localScale;
            // Rotation is kept as Euler angles in degrees. eulerAngles reports them normalized, so
            // an inspector value of -90 may be stored as 270, which gives the same rotation.
            rectTransformStates[GetStateIndex(CurrentStateId)].LocalRotation = rect.localRotation.eulerAngles;
            rectTransformStates[GetStateIndex(CurrentStateId)].SizeDelta = rect.sizeDelta;
            rectTransformStates[GetStateIndex(CurrentStateId)].Clean = false;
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

            rect.anchoredPosition = rectTransformStates[GetStateIndex(CurrentStateId)].AnchoredPosition;
            // This second assignment repeats x and y and adds the stored z. For example,
            // AnchoredPosition (10, 20) and LocalPositionZ 5 give anchoredPosition3D (10, 20, 5).
            rect.anchoredPosition3D = new Vector3(rectTransformStates[GetStateIndex(CurrentStateId)].AnchoredPosition.x,
                                                  rectTransformStates[GetStateIndex(CurrentStateId)].AnchoredPosition.y,
                                                  rectTransformStates[GetStateIndex(CurrentStateId)].LocalPositionZ);
            rect.anchorMin = rectTransformStates[GetStateIndex(CurrentStateId)].Anchors.Min;
            rect.anchorMax = rectTransformStates[GetStateIndex(CurrentStateId)].Anchors.Max;
            rect.pivot = rectTransformStates[GetStateIndex(CurrentStateId)].Pivot;
            rect.localRotation = Quaternion.Euler(rectTransformStates[GetStateIndex(CurrentStateId)].LocalRotation);
            rect.localScale = rectTransformStates[GetStateIndex(CurrentStateId)].LocalScale;
            rect.sizeDelta = rectTransformStates[GetStateIndex(CurrentStateId)].SizeDelta;
        }

        protected override void CopyStateData(string fromId, string toId)
        {
            if (rect == null)
            {
                rect = (RectTransform)transform;
            }

            rectTransformStates[GetStateIndex(toId)].AnchoredPosition = rectTransformStates[GetStateIndex(fromId)].AnchoredPosition;
            rectTransformStates[GetStateIndex(toId)].LocalPositionZ = rectTransformStates[GetStateIndex(fromId)].LocalPositionZ;
            // Copying Min and Max separately keeps each state's own Anchors instance, so the two
            // states do not end up pointing to one object.
            rectTransformStates[GetStateIndex(toId)].Anchors.Min = rectTransformStates[GetStateIndex(fromId)].Anchors.Min;
            rectTransformStates[GetStateIndex(toId)].Anchors.Max = rectTransformStates[GetStateIndex(fromId)].Anchors.Max;
            rectTransformStates[GetStateIndex(toId)].Pivot = rectTransformStates[GetStateIndex(fromId)].Pivot;
            rectTransformStates[GetStateIndex(toId)].LocalScale = rectTransformStates[GetStateIndex(fromId)].LocalScale;
            rectTransformStates[GetStateIndex(toId)].LocalRotation = rectTransformStates[GetStateIndex(fromId)].LocalRotation;
            rectTransformStates[GetStateIndex(toId)].SizeDelta = rectTransformStates[GetStateIndex(fromId)].SizeDelta;
            rectTransformStates[GetStateIndex(toId)].Clean = rectTransformStates[GetStateIndex(fromId)].Clean;
        }

        protected override void AddState(string name)
        {
            rectTransformStates.Add(new RectTransformSwitcherState(name));
        }
    }
}
