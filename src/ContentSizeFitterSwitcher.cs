/*
 * Switches a ContentSizeFitter between named states, each holding the fit mode for the horizontal
 * and vertical axes. State values live in a serialized list of ContentSizeFitterState objects.
 * Write captures the fitter's two modes into the state picked by CurrentStateId, Use pushes that
 * state's modes back onto the fitter, and CopyStateData clones one state into another. Each of
 * these finds its entry through GetStateIndex, and Use skips any state still marked Clean, a flag
 * that Write clears.
 */
namespace ZenroVex
{
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary> <see cref="ContentSizeFitter"/> を切り替えます。 </summary>
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [RequireComponent(typeof(ContentSizeFitter))]
    public class ContentSizeFitterSwitcher : Switcher
    {
        /// <summary> <see cref="ContentSizeFitter"/> コンポーネント </summary>
        private ContentSizeFitter fitter;

        /// <summary> <see cref="ContentSizeFitterState"/> のリスト </summary>
        [SerializeField, HideInInspector] private List<ContentSizeFitterState> contentSizeFitterStates = new List<ContentSizeFitterState>();

        /// <summary> 状態を保存しているリスト。 </summary>
        protected override List<StateData> States
        {
            // Reading States yields a fresh list of the same objects, so list changes made through
            // it are lost, but edits to a state stick.
            get { return this.contentSizeFitterStates.ToList<StateData>(); }
        }

        /// <summary> ContentSizeFitter の状態を保存します。 </summary>
        protected override void Write()
        {
            // The fitter field is not serialized; this lazy fetch refills it after a load, before
            // the first read of the component.
            if (this.fitter == null)
            {
                this.fitter = this.GetComponent<ContentSizeFitter>();
            }

            this.contentSizeFitterStates[this.GetStateIndex(this.CurrentStateId)].HorizontalFit = this.fitter.horizontalFit;
            this.contentSizeFitterStates[this.GetStateIndex(this.CurrentStateId)].VerticalFit = this.fitter.verticalFit;
            // Clearing Clean marks the state as holding real values for Use.
            this.contentSizeFitterStates[this.GetStateIndex(this.CurrentStateId)].Clean = false;
        }

        /// <summary> ContentSizeFitter に現在の状態を適用する。 </summary>
        protected override void Use()
        {
            // A clean current state is not applied, leaving both fit modes on the fitter as they
            // were.
            if (this.contentSizeFitterStates[this.GetStateIndex(this.CurrentStateId)].Clean)
            {
                return;
            }

            if (this.fitter == null)
            {
                this.fitter = this.GetComponent<ContentSizeFitter>();
            }

            // Each mode is one of Unconstrained, MinSize or PreferredSize; PreferredSize on an
            // axis makes the fitter size the RectTransform to its content's preferred size on that
            // axis.
            this.fitter.horizontalFit = this.contentSizeFitterStates[this.GetStateIndex(this.CurrentStateId)].HorizontalFit;
            this.fitter.verticalFit = this.contentSizeFitterStates[this.GetStateIndex(this.CurrentStateId)].VerticalFit;
        }

        /// <summary> <paramref name="fromId"/> で指定された状態のデータを <paramref name="toId"/> で指定された状態にコピーします。 </summary>
        /// <param name="fromId">コピー元のID。</param>
        /// <param name="toId">コピー先のID。</param>
        protected override void CopyStateData(string fromId, string toId)
        {
            if (this.fitter == null)
            {
                this.fitter = this.GetComponent<ContentSizeFitter>();
            }

            // If fromId or toId yields an index outside the list, the indexer throws after any
            // earlier lines have already copied.
            this.contentSizeFitterStates[this.GetStateIndex(toId)].HorizontalFit = this.contentSizeFitterStates[this.GetStateIndex(fromId)].HorizontalFit;
            this.contentSizeFitterStates[this.GetStateIndex(toId)].VerticalFit = this.contentSizeFitterStates[this.GetStateIndex(fromId)].VerticalFit;
            this.contentSizeFitterStates[this.GetStateIndex(toId)].Clean = this.contentSizeFitterStates[this.GetStateIndex(fromId)].Clean;
        }

        /// <summary> 新しい状態を追加します。 </summary>
        /// <param name="name">追加する状態の名前</param>
        protected override void AddState(string name)
        {
            this.contentSizeFitterStates.Add(new ContentSizeFitterState(name));
        }
    }

    /// <summary> <see cref="ContentSizeFitterSwitcher"/> の状態を保存するクラス </summary>
    [System.Serializable]
    public class ContentSizeFitterState : StateData
    {
        /// <summary> 水平方向の制御のしかたを表す値。 </summary>
        [SerializeField]
        private ContentSizeFitter.FitMode horizontalFit;

        /// <summary> 垂直方向の制御のしかたを表す値。 </summary>
        [SerializeField]
        private ContentSizeFitter.FitMode verticalFit;

        /// <summary> <see cref="ContentSizeFitterState"/> クラスのインスタンスを初期化する。 </summary>
        /// <param name="name">状態の名前</param>
        public ContentSizeFitterState(string name)
        : base(name)
        {
        }

        /// <summary> 水平方向の制御のしかたを表す値。 </summary>
        public ContentSizeFitter.FitMode HorizontalFit
        {
            get
            {
                // A new state's modes are the enum's zero value, Unconstrained, until Write or a
                // copy sets them.
                return this.horizontalFit;
            }

            set
            {
                this.horizontalFit = value;
            }
        }

        /// <summary> 垂直方向の制御のしかたを表す値。 </summary>
        public ContentSizeFitter.FitMode VerticalFit
        {
            get
            {
                return this.verticalFit;
            }

            set
            {
                this.verticalFit = value;
            }
        }
    }
}
