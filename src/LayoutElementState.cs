/*
 * Serializable snapshot of a LayoutElement's ignore-layout flag and its min, preferred and
 * flexible sizes, with each value in a serialized private field behind a plain get/set property.
 */
using UnityEngine;
using System;

namespace ZenroVex
{
    [Serializable]
    public class LayoutElementState : StateData
    {
        /// <summary>
        /// The name goes to the StateData base; the sizing values keep their field defaults.
        /// </summary>
        public LayoutElementState(string name) : base(name) { }

        public bool IgnoreLayout
        {
            get => ignoreLayout;
            set => ignoreLayout = value;
        }

        public float MinWidth
        {
            get => minWidth;
            set => minWidth = value;
        }

        public float MinHeight
        {
            get => minHeight;
            set => minHeight = value;
        }

        public float PreferredWidth
        {
            get => preferredWidth;
            set => preferredWidth = value;
        }

        public float PreferredHeight
        {
            get => preferredHeight;
            set => preferredHeight = value;
        }

        public float FlexibleWidth
        {
            get => flexibleWidth;
            set => flexibleWidth = value;        
        }

        public float FlexibleHeight
        {
            get => flexibleHeight;
            set => flexibleHeight = value;
        }

        /// <summary>
        /// Every field starts at false or 0, so a state that has never been written holds zeros
        /// rather than the LayoutElement's own values.
        /// </summary>
        [SerializeField] private bool ignoreLayout;
        [SerializeField] private float minWidth;
        [SerializeField] private float minHeight;
        [SerializeField] private float preferredWidth;
        [SerializeField] private float preferredHeight;
        [SerializeField] private float flexibleWidth;
        [SerializeField] private float flexibleHeight;
    }
}
