/*
 * Serializable snapshot of an Image's sprite, color, material and raycast flag, kept in serialized
 * private fields behind plain get/set properties so Unity saves each state with its owner.
 */
using UnityEngine;
using System;

namespace ZenroVex
{
    [Serializable]
    public class ImageState : StateData
    {
        public ImageState(string name) : base(name) { }

        public Sprite SourceImage
        {
            get => sourceImage;
            set => sourceImage = value;
        }

        public Color Color
        {
            get => color;
            set => color = value;
        }

        public Material Material
        {
            get => material;
            set => material = value;
        }
        
        public bool RaycastTarget
        {
            get => raycastTarget;
            set => raycastTarget = value;
        }

        [SerializeField] private Sprite sourceImage;
        /// <summary>
        /// Starts as default(Color), with every channel zero, until Write captures the Image's
        /// color.
        /// </summary>
        [SerializeField] private Color color;
        [SerializeField] private Material material;
        [SerializeField] private bool raycastTarget;
    }
}
