/*
 * Stores named snapshots of an AspectRatioFitter's aspect mode and ratio and moves values between
 * those snapshots and the live component. Write copies the component into the snapshot chosen by
 * CurrentStateId and clears its Clean flag. Use copies that snapshot back onto the component
 * unless the flag is set, and CopyStateData duplicates one snapshot into another. Every access
 * finds its snapshot by passing an id to GetStateIndex and indexing the serialized list, and
 * AspectRatioFitterState holds the serialized values.
 */
namespace ZenroVex
{
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary> <see cref="AspectRatioFitter"/> を切り替えます。 </summary>
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [RequireComponent(typeof(AspectRatioFitter))]
    public class AspectRatioFitterSwitcher : Switcher
    {
        /// <summary> 状態を保存しているリスト </summary>
        [SerializeField, HideInInspector] private List<AspectRatioFitterState> aspectRatioFitterStates = new List<AspectRatioFitterState>();

        /// <summary> AspectRatioFitter コンポーネント </summary>
        private AspectRatioFitter fitter;

        /// <summary> 状態を保存しているリスト。 </summary>
        protected override List<StateData> States
        {
            // ToList builds a new list on every read, so adding or removing through it leaves the
            // serialized list unchanged. Its items are the same state objects, though, so edits to
            // them do reach the stored states.
            get { return this.aspectRatioFitterStates.ToList<StateData>(); }
        }

        /// <summary> AspectRatioFitter の状態を保存します。 </summary>
        protected override void Write()
        {
            // The fitter reference is not serialized, so it is null after each load and is fetched
            // on first need; RequireComponent keeps a fitter on this object.
            if (this.fitter == null)
            {
                this.fitter = this.GetComponent<AspectRatioFitter>();
            }

            // The index is looked up again on each line; if it lies outside the list, the indexer
            // throws and the fields after it stay as they were.
            this.aspectRatioFitterStates[this.GetStateIndex(this.CurrentStateId)].AspectMode = this.fitter.aspectMode;
            this.aspectRatioFitterStates[this.GetStateIndex(this.CurrentStateId)].AspectRatio = this.fitter.aspectRatio;
            this.aspectRatioFitterStates[this.GetStateIndex(this.CurrentStateId)].Clean = false;
        }

        /// <summary> AspectRatioFitter に現在の状態を適用する。 </summary>
        protected override void Use()
        {
            // While the current state's Clean flag is set, nothing is applied and the fitter keeps
            // whatever values it already has.
            if (this.aspectRatioFitterStates[this.GetStateIndex(this.CurrentStateId)].Clean)
            {
                return;
            }

            if (this.fitter == null)
            {
                this.fitter = this.GetComponent<AspectRatioFitter>();
            }

            this.fitter.aspectMode = this.aspectRatioFitterStates[this.GetStateIndex(this.CurrentStateId)].AspectMode;
            this.fitter.aspectRatio = this.aspectRatioFitterStates[this.GetStateIndex(this.CurrentStateId)].AspectRatio;
        }

        /// <summary> 新しい状態を追加します。 </summary>
        /// <param name="name">追加する状態の名前</param>
        protected override void AddState(string name)
        {
            this.aspectRatioFitterStates.Add(new AspectRatioFitterState(name));
        }

        /// <summary> <paramref name="fromId"/> で指定された状態のデータを <paramref name="toId"/> で指定された状態にコピーします。 </summary>
        /// <param name="fromId">コピー元のID。</param>
        /// <param name="toId">コピー先のID。</param>
        protected override void CopyStateData(string fromId, string toId)
        {
            if (this.fitter == null)
            {
                this.fitter = this.GetComponent<AspectRatioFitter>();
            }

            // The flag travels with the values, so copying a state that is still clean leaves the
            // target skipped by Use.
            this.aspectRatioFitterStates[this.GetStateIndex(toId)].AspectMode = this.aspectRatioFitterStates[this.GetStateIndex(fromId)].AspectMode;
            this.aspectRatioFitterStates[this.GetStateIndex(toId)].AspectRatio = this.aspectRatioFitterStates[this.GetStateIndex(fromId)].AspectRatio;
            this.aspectRatioFitterStates[this.GetStateIndex(toId)].Clean = this.aspectRatioFitterStates[this.GetStateIndex(fromId)].Clean;
        }
    }

    /// <summary> <see cref="AspectRatioFitterSwitcher"/> の状態を保存するクラス </summary>
    [System.Serializable]
    public class AspectRatioFitterState : StateData
    {
        /// <summary> アスペクト比の制御のしかたを表す値。 </summary>
        [SerializeField]
        private AspectRatioFitter.AspectMode aspectMode;

        /// <summary> アスペクト比の値。 </summary>
        [SerializeField]
        private float aspectRatio;

        /// <summary> <see cref="AspectRatioFitterState"/> クラスのインスタンスを初期化する。 </summary>
        /// <param name="name">状態の名前</param>
        public AspectRatioFitterState(string name)
        : base(name)
        {
        }

        /// <summary> アスペクト比の制御のしかたを表す値。 </summary>
        public AspectRatioFitter.AspectMode AspectMode
        {
            get
            {
                return this.aspectMode;
            }

            set
            {
                this.aspectMode = value;
            }
        }

        /// <summary> アスペクト比の値。 アスペクト比は幅÷高さです </summary>
        public float AspectRatio
        {
            // The ratio is width divided by height: 16:9 gives about 1.778, and a square gives 1.
            get
            {
                return this.aspectRatio;
            }

            set
            {
                this.aspectRatio = value;
            }
        }
    }
}
