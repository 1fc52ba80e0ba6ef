// Stand-in for the Unity engine (namespace UnityEngine.UI): only the components and properties
// that src/ reads and writes, kept as plain values. Nothing here lays out or draws anything.
namespace UnityEngine.UI
{
    public class AspectRatioFitter : MonoBehaviour
    {
        public enum AspectMode
        {
            None,
            WidthControlsHeight,
            HeightControlsWidth,
            FitInParent,
            EnvelopeParent
        }

        public AspectMode aspectMode { get; set; }

        public float aspectRatio { get; set; }
    }

    public class CanvasScaler : MonoBehaviour
    {
        /// <summary>
        /// Starts at zero here, whereas Unity's CanvasScaler starts at 800 by 600.
        /// </summary>
        public Vector2 referenceResolution { get; set; }

        public float matchWidthOrHeight { get; set; }
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        public FitMode horizontalFit { get; set; }

        public FitMode verticalFit { get; set; }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public enum Corner
        {
            UpperLeft,
            UpperRight,
            LowerLeft,
            LowerRight
        }

        public enum Axis
        {
            Horizontal,
            Vertical
        }

        public enum Constraint
        {
            Flexible,
            FixedColumnCount,
            FixedRowCount
        }

        public RectOffset padding { get; set; } = new RectOffset();

        public Vector2 cellSize { get; set; }

        public Vector2 spacing { get; set; }

        public Corner startCorner { get; set; }

        public Axis startAxis { get; set; }

        public TextAnchor childAlignment { get; set; }

        public Constraint constraint { get; set; }

        public int constraintCount { get; set; }
    }

    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();

        public float spacing { get; set; }

        public TextAnchor childAlignment { get; set; }

        public bool childControlWidth { get; set; }

        public bool childControlHeight { get; set; }

        public bool childForceExpandWidth { get; set; }

        public bool childForceExpandHeight { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }

        /// <summary>
        /// Starts as all zeros here, whereas Unity's Image starts white; raycastTarget likewise
        /// starts false here but true in Unity.
        /// </summary>
        public Color color { get; set; }

        public Material material { get; set; }

        public bool raycastTarget { get; set; }
    }

    public class LayoutElement : MonoBehaviour
    {
        public bool ignoreLayout { get; set; }

        /// <summary>
        /// These start at zero here; in Unity each of these sizes starts at -1, meaning unset.
        /// </summary>
        public float minWidth { get; set; }

        public float minHeight { get; set; }

        public float preferredWidth { get; set; }

        public float preferredHeight { get; set; }

        public float flexibleWidth { get; set; }

        public float flexibleHeight { get; set; }
    }
}
