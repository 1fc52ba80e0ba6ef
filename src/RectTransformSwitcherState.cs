/*
 * Serializable snapshot of a RectTransform's layout values plus an optional parent, with Anchors
 * as a small serializable pair of anchor corners. Each value sits in a serialized private field
 * behind a plain get/set property.
 */
using UnityEngine;
using System;

namespace ZenroVex
{
    [Serializable]
    public class RectTransformSwitcherState : StateData
    {
        public RectTransformSwitcherState(string name) : base(name)
        {
            
        }

        public Vector2 AnchoredPosition
        {
            get => anchoredPosition;
            set => anchoredPosition = value;
        }

        public float LocalPositionZ
        {
            get => localPositionZ;
            set => localPositionZ = value;
        }

        public Anchors Anchors
        {
            get => anchors;
            set => anchors = value;
        }

        public Vector2 Pivot
        {
            get => pivot;
            set => pivot = value;
        }

        /// <summary>
        /// Holds Euler angles in degrees; the switchers read them from a Quaternion and rebuild
        /// them into one.
        /// </summary>
        public Vector3 LocalRotation
        {
            get => localRotation;
            set => localRotation = value;
        }

        public Vector3 LocalScale
        {
            get => localScale;
            set => localScale = value;
        }

        public Vector2 SizeDelta
        {
            get => sizeDelta;
            set => sizeDelta = value;
        }

        /// <summary>
        /// RectTransformParentSwitcher stores and applies this value; RectTransformSwitcher's own
        /// Write, Use and CopyStateData do not touch it.
        /// </summary>
        public Transform Parent
        {
            get => parent;
            set => parent = value;
        }

        [SerializeField] private Vector2 anchoredPosition;
        [SerializeField] private float localPositionZ;
        [SerializeField] private Transform parent;
        /// <summary>
        /// These defaults describe anchors spanning the whole parent, a centered pivot, zero
        /// rotation, unit scale and zero size delta.
        /// </summary>
        [SerializeField] private Anchors anchors = new Anchors();
        [SerializeField] private Vector2 pivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector3 localRotation = Vector3.zero;
        [SerializeField] private Vector3 localScale = Vector3.one;
        [SerializeField] private Vector2 sizeDelta = Vector2.zero;
    }

    [Serializable]
    public class Anchors
    {
        public Vector2 Min
        {
            get => min;
            set => min = value;
        }

        public Vector2 Max
        {
            get => max;
            set => max = value;
        }

        /// <summary>
        /// Min (0, 0) and Max (1, 1) stretch the rect across its parent until Write replaces them.
        /// </summary>
        [SerializeField] private Vector2 min = Vector2.zero;
        [SerializeField] private Vector2 max = Vector2.one;
    }
}
