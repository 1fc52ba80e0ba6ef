/*
 * Serializable snapshot of a layout group's padding, spacing, child alignment and child control
 * and force-expand flags, each behind a get/set property over a serialized private field.
 */
using UnityEngine;
using System;

namespace ZenroVex
{
    [Serializable]
    public class LayoutGroupState : StateData
    {
        public LayoutGroupState(string name) : base(name) { }

        /// <summary>
        /// Both accessors copy the four offsets into a new RectOffset, so a caller never holds the
        /// stored instance and a stored value never aliases the caller's; a null value makes the
        /// setter throw a NullReferenceException.
        /// </summary>
        public RectOffset Padding
        {
            get => new RectOffset { left = padding.left, right = padding.right, top = padding.top, bottom = padding.bottom };
            set => padding = new RectOffset { left = value.left, right = value.right, top = value.top, bottom = value.bottom };
        }

        public float Spacing
        {
            get => spacing;
            set => spacing = value;
        }

        public TextAnchor ChildAlignment
        {
            get => childAlignment;
            set => childAlignment = value;
        }

        public bool ChildControlWidth
        {
            get => childControlWidth;
            set => childControlWidth = value;
        }

        public bool ChildControlHeight
        {
            get => childControlHeight;
            set => childControlHeight = value;
        }

        public bool ChildForceExpandWidth
        {
            get => childForceExpandWidth;
            set => childForceExpandWidth = value;
        }

        public bool ChildForceExpandHeight
        {
            get => childForceExpandHeight;
            set => childForceExpandHeight = value;
        }

        [SerializeField] private float spacing;
        [SerializeField] private TextAnchor childAlignment;
        [SerializeField] private bool childControlWidth;
        [SerializeField] private bool childControlHeight;
        /// <summary>
        /// Initialized so the Padding getter has an object to copy from before any padding is
        /// stored.
        /// </summary>
        [SerializeField] private RectOffset padding = new RectOffset();
        /// <summary>
        /// Both force-expand flags start true, while both control flags start false.
        /// </summary>
        [SerializeField] private bool childForceExpandWidth = true;
        [SerializeField] private bool childForceExpandHeight = true;
    }
}
