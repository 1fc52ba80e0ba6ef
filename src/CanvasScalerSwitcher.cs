/*
 * Saves and restores a CanvasScaler's reference resolution and width-or-height match as named
 * states held in a serialized list. Write reads the two values off the scaler into the state
 * chosen by CurrentStateId and clears its Clean flag. Use writes them back unless that flag is
 * set, CopyStateData moves values and flag from one state to another, and AddState appends a fresh
 * CanvasScalerState. Only these two settings change between states; the scaler's other settings,
 * such as its scale mode, are left as they are.
 */
namespace ZenroVex
{
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary> <see cref="CanvasScaler"/> を切り替えます。 </summary>
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [RequireComponent(typeof(CanvasScaler))]
    public class CanvasScalerSwitcher : Switcher
    {
        /// <summary> CanvasScaler コンポーネント。 </summary>
        private CanvasScaler scaler;

        /// <summary> 状態を保存しているリスト。 </summary>
        [SerializeField, HideInInspector] private List<CanvasScalerState> canvasScalerStates = new List<CanvasScalerState>();

        /// <summary> 状態を保存しているリスト。 </summary>
        protected override List<StateData> States
        {
            // A new list is built on each read, so this view cannot add or remove stored states,
            // but it holds the same state objects.
            get { return this.canvasScalerStates.ToList<StateData>(); }
        }

        /// <summary> CanvasScaler の状態を保存します。 </summary>
        protected override void Write()
        {
            // The unserialized scaler field is filled lazily from this object, which
            // RequireComponent guarantees has a CanvasScaler.
            if (this.scaler == null)
            {
                this.scaler = this.GetComponent<CanvasScaler>();
            }

            this.canvasScalerStates[this.GetStateIndex(this.CurrentStateId)].ReferenceResolution = this.scaler.referenceResolution;
            this.canvasScalerStates[this.GetStateIndex(this.CurrentStateId)].MatchWidthOrHeight = this.scaler.matchWidthOrHeight;
            // Clean is cleared only after both values are stored, and Use checks it to decide
            // whether this state has anything to apply.
            this.canvasScalerStates[this.GetStateIndex(this.CurrentStateId)].Clean = false;
        }

        /// <summary> CanvasScaler に現在の状態を適用する。 </summary>
        protected override void Use()
        {
            // A clean state leaves the scaler untouched, so switching to it keeps the current
            // settings rather than loading its stored values.
            if (this.canvasScalerStates[this.GetStateIndex(this.CurrentStateId)].Clean)
            {
                return;
            }

            if (this.scaler == null)
            {
                this.scaler = this.GetComponent<CanvasScaler>();
            }

            this.scaler.referenceResolution = this.canvasScalerStates[this.GetStateIndex(this.CurrentStateId)].ReferenceResolution;
            // Unity reads matchWidthOrHeight as a blend: 0 scales by width, 1 by height, and 0.5
            // weighs both equally.
            this.scaler.matchWidthOrHeight = this.canvasScalerStates[this.GetStateIndex(this.CurrentStateId)].MatchWidthOrHeight;
        }

        /// <summary> <paramref name="fromId"/> で指定された状態のデータを <paramref name="toId"/> で指定された状態にコピーします。 </summary>
        /// <param name="fromId">コピー元のID。</param>
        /// <param name="toId">コピー先のID。</param>
        protected override void CopyStateData(string fromId, string toId)
        {
            if (this.scaler == null)
            {
                this.scaler = this.GetComponent<CanvasScaler>();
            }

            // Both ids go through GetStateIndex again on every line, so fromId and toId may name
            // the same state, which just rewrites its values in place.
            this.canvasScalerStates[this.GetStateIndex(toId)].ReferenceResolution = this.canvasScalerStates[this.GetStateIndex(fromId)].ReferenceResolution;
            this.canvasScalerStates[this.GetStateIndex(toId)].MatchWidthOrHeight = this.canvasScalerStates[this.GetStateIndex(fromId)].MatchWidthOrHeight;
            this.canvasScalerStates[this.GetStateIndex(toId)].Clean = this.canvasScalerStates[this.GetStateIndex(fromId)].Clean;
        }

        /// <summary> 新しい状態を追加します。 </summary>
        /// <param name="name">追加する状態の名前</param>
        protected override void AddState(string name)
        {
            this.canvasScalerStates.Add(new CanvasScalerState(name));
        }
    }

    /// <summary> <see cref="CanvasScalerSwitcher"/> の状態を保存するクラス </summary>
    [System.Serializable]
    public class CanvasScalerState : StateData
    {
        /// <summary> 基準解像度 </summary>
        [SerializeField]
        private Vector2 referenceResolution;

        /// <summary> 幅・高さの合わせ方 </summary>
        [SerializeField]
        private float matchWidthOrHeight;

        /// <summary> <see cref="CanvasScalerState"/> クラスのインスタンスを初期化する。 </summary>
        /// <param name="name">状態の名前</param>
        public CanvasScalerState(string name)
        : base(name)
        {
        }

        /// <summary> 基準解像度 </summary>
        public Vector2 ReferenceResolution
        {
            get
            {
                return this.referenceResolution;
            }

            set
            {
                // The reference resolution only affects the scaler when its scale mode is Scale
                // With Screen Size; in other modes the stored value is applied but has no effect.
                this.referenceResolution = value;
            }
        }

        /// <summary> 幅・高さの合わせ方 </summary>
        public float MatchWidthOrHeight
        {
            get
            {
                return this.matchWidthOrHeight;
            }

            set
            {
                this.matchWidthOrHeight = value;
            }
        }
    }
}
