/*
 * Records a GridLayoutGroup's layout settings as named states and applies the current one back to
 * the grid: padding, cell size, spacing, start corner and axis, child alignment, constraint and
 * constraint count. Write reads all eight settings into the state chosen by CurrentStateId and
 * clears its Clean flag. Use copies them back unless the state is clean, and CopyStateData clones
 * one state's settings and flag into another. Every access indexes a serialized list through
 * GetStateIndex, and GridLayoutGroupState stores the values along with their starting defaults.
 */
namespace ZenroVex
{
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary> <see cref="GridLayoutGroup"/> を切り替えます。 </summary>
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [RequireComponent(typeof(GridLayoutGroup))]
    public class GridLayoutGroupSwitcher : Switcher
    {
        /// <summary> 各状態の情報のリスト </summary>
        [SerializeField, HideInInspector] private List<GridLayoutGroupState> gridStates = new List<GridLayoutGroupState>();

        /// <summary> GridLayoutGroup コンポーネント </summary>
        private GridLayoutGroup grid;

        /// <summary> 状態を保存しているリスト。 </summary>
        protected override List<StateData> States
        {
            // Each read returns a new list of the same GridLayoutGroupState objects, so adding to
            // it does not add a stored state.
            get { return this.gridStates.ToList<StateData>(); }
        }

        /// <summary> GridLayoutGroup の状態を保存します。 </summary>
        protected override void Write()
        {
            // The grid reference is not serialized, so it is looked up again after each load;
            // RequireComponent keeps a GridLayoutGroup on the object.
            if (this.grid == null)
            {
                this.grid = this.GetComponent<GridLayoutGroup>();
            }

            // Only these eight settings are captured, and anything else on the grid is left out of
            // the states.
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].Padding = this.grid.padding;
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].CellSize = this.grid.cellSize;
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].Spacing = this.grid.spacing;
            // StartCorner and StartAxis together set the fill order: UpperLeft with Horizontal
            // fills left to right, then top to bottom.
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].StartCorner = this.grid.startCorner;
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].StartAxis = this.grid.startAxis;
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].ChildAlignment = this.grid.childAlignment;
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].Constraint = this.grid.constraint;
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].ConstraintCount = this.grid.constraintCount;
            // Clean is cleared after all eight values are stored, so Use treats the state as ready
            // to apply.
            this.gridStates[this.GetStateIndex(this.CurrentStateId)].Clean = false;
        }

        /// <summary> GridLayoutGroup に現在の状態を適用する。 </summary>
        protected override void Use()
        {
            // A state with Clean set is skipped entirely, so the grid keeps its current settings
            // instead of taking the state's stored values.
            if (this.gridStates[this.GetStateIndex(this.CurrentStateId)].Clean)
            {
                return;
            }

            if (this.grid == null)
            {
                this.grid = this.GetComponent<GridLayoutGroup>();
            }

            this.grid.padding = this.gridStates[this.GetStateIndex(this.CurrentStateId)].Padding;
            this.grid.cellSize = this.gridStates[this.GetStateIndex(this.CurrentStateId)].CellSize;
            this.grid.spacing = this.gridStates[this.GetStateIndex(this.CurrentStateId)].Spacing;
            this.grid.startCorner = this.gridStates[this.GetStateIndex(this.CurrentStateId)].StartCorner;
            this.grid.startAxis = this.gridStates[this.GetStateIndex(this.CurrentStateId)].StartAxis;
            this.grid.childAlignment = this.gridStates[this.GetStateIndex(this.CurrentStateId)].ChildAlignment;
            this.grid.constraint = this.gridStates[this.GetStateIndex(this.CurrentStateId)].Constraint;
            // Unity uses constraintCount only when constraint is FixedColumnCount or
            // FixedRowCount; with Flexible the count is stored and applied but ignored by the
            // layout.
            this.grid.constraintCount = this.gridStates[this.GetStateIndex(this.CurrentStateId)].ConstraintCount;
        }

        /// <summary> <paramref name="fromId"/> で指定された状態のデータを <paramref name="toId"/> で指定された状態にコピーします。 </summary>
        /// <param name="fromId">コピー元のID。</param>
        /// <param name="toId">コピー先のID。</param>
        protected override void CopyStateData(string fromId, string toId)
        {
            if (this.grid == null)
            {
                this.grid = this.GetComponent<GridLayoutGroup>();
            }

            // Padding goes through the getter and setter, so the target receives its own
            // RectOffset, and a later change to one state's padding cannot show in the other.
            this.gridStates[this.GetStateIndex(toId)].Padding = this.gridStates[this.GetStateIndex(fromId)].Padding;
            this.gridStates[this.GetStateIndex(toId)].CellSize = this.gridStates[this.GetStateIndex(fromId)].CellSize;
            this.gridStates[this.GetStateIndex(toId)].Spacing = this.gridStates[this.GetStateIndex(fromId)].Spacing;
            this.gridStates[this.GetStateIndex(toId)].StartCorner = this.gridStates[this.GetStateIndex(fromId)].StartCorner;
            this.gridStates[this.GetStateIndex(toId)].StartAxis = this.gridStates[this.GetStateIndex(fromId)].StartAxis;
            this.gridStates[this.GetStateIndex(toId)].ChildAlignment = this.gridStates[this.GetStateIndex(fromId)].ChildAlignment;
            this.gridStates[this.GetStateIndex(toId)].Constraint = this.gridStates[this.GetStateIndex(fromId)].Constraint;
            this.gridStates[this.GetStateIndex(toId)].ConstraintCount = this.gridStates[this.GetStateIndex(fromId)].ConstraintCount;
            // Copying Clean keeps the target skipped by Use whenever the source is still clean.
            this.gridStates[this.GetStateIndex(toId)].Clean = this.gridStates[this.GetStateIndex(fromId)].Clean;
        }

        /// <summary> 新しい状態を追加します。 </summary>
        /// <param name="name">追加する状態の名前</param>
        protected override void AddState(string name)
        {
            // The new state starts from the field initializers, not from the grid's current
            // settings, so Write is needed to capture those settings.
            this.gridStates.Add(new GridLayoutGroupState(name));
        }
    }

    /// <summary> <see cref="GridLayoutGroupSwitcher"/> の状態を保存するクラス </summary>
    [System.Serializable]
    public class GridLayoutGroupState : StateData
    {
        /// <summary> (Padding) 要素の内側パディング。 </summary>
        [SerializeField]
        private RectOffset padding = new RectOffset();

        /// <summary> 各セルのサイズ。アスペクト比維持は行なっていません。 </summary>
        [SerializeField]
        private Vector2 cellSize = new Vector2(100, 100);

        /// <summary> セル間の距離。 </summary>
        [SerializeField]
        private Vector2 spacing = Vector2.zero;

        /// <summary> (Start Corner) 配置する際のスタートのコーナー。 </summary>
        [SerializeField]
        private GridLayoutGroup.Corner startCorner;

        /// <summary> (Start Axis) スタートのコーナーから優先的に配置させていく軸。つまり、優先的に伸ばす方向。 </summary>
        [SerializeField]
        private GridLayoutGroup.Axis startAxis;

        /// <summary> (Child Alignment) セルの配置が指定のセルサイズよりも小さいときに、どこにセルを配置させるか。 </summary>
        [SerializeField]
        private TextAnchor childAlignment;

        /// <summary> (Constraint) グリッドレイアウトで省略された軸に対して、どのような拘束させて配置させるか。 </summary>
        [SerializeField]
        private GridLayoutGroup.Constraint constraint;

        /// <summary> (Constraint Count) 拘束値。拘束タイプの項目の値と一致している場合のみ拘束されます。 </summary>
        [SerializeField]
        private int constraintCount = 2;

        /// <summary> <see cref="GridLayoutGroupState"/> クラスのインスタンスを初期化する。 </summary>
        /// <param name="name">状態の名前</param>
        public GridLayoutGroupState(string name)
        : base(name)
        {
        }

        /// <summary> 上下左右の余白。 </summary>
        public RectOffset Padding
        {
            // A new state holds an empty RectOffset, which means zero padding on every side, until
            // Write or CopyStateData replaces it. The state keeps its own copy and hands out copies,
            // so editing the grid's padding never changes a saved state.
            get
            {
                return new RectOffset { left = this.padding.left, right = this.padding.right, top = this.padding.top, bottom = this.padding.bottom };
            }

            set
            {
                // Assigning null throws NullReferenceException when value.left is read, before the
                // stored padding changes.
                this.padding = new RectOffset { left = value.left, right = value.right, top = value.top, bottom = value.bottom };
            }
        }

        /// <summary> 各セルのサイズ。アスペクト比維持は行なっていません。 </summary>
        public Vector2 CellSize
        {
            get
            {
                // Until set, this returns the initializer's 100 by 100.
                return this.cellSize;
            }

            set
            {
                this.cellSize = value;
            }
        }

        /// <summary> セル間の距離。 </summary>
        public Vector2 Spacing
        {
            get
            {
                // Starts at zero, so cells touch until a spacing is stored.
                return this.spacing;
            }

            set
            {
                this.spacing = value;
            }
        }

        /// <summary> 配置する際のスタートのコーナー。 </summary>
        public GridLayoutGroup.Corner StartCorner
        {
            get
            {
                // Defaults to UpperLeft, the enum's zero value.
                return this.startCorner;
            }

            set
            {
                this.startCorner = value;
            }
        }

        /// <summary> 優先的に配置させていく軸。つまり、優先的に伸ばす方向。 </summary>
        public GridLayoutGroup.Axis StartAxis
        {
            get
            {
                // Defaults to Horizontal, the zero value, so cells fill a row before moving to the
                // next.
                return this.startAxis;
            }

            set
            {
                this.startAxis = value;
            }
        }

        /// <summary> セルの配置が指定のセルサイズよりも小さいときに、どこにセルを配置させるか。 </summary>
        public TextAnchor ChildAlignment
        {
            get
            {
                // Defaults to UpperLeft, the zero value of TextAnchor.
                return this.childAlignment;
            }

            set
            {
                this.childAlignment = value;
            }
        }

        /// <summary> グリッドレイアウトで省略された軸に対して、どのような拘束させて配置させるか。 </summary>
        public GridLayoutGroup.Constraint Constraint
        {
            get
            {
                // Defaults to Flexible, the zero value, under which the grid fits as many cells
                // per row or column as its size allows.
                return this.constraint;
            }

            set
            {
                this.constraint = value;
            }
        }

        /// <summary> 拘束値。拘束タイプの項目の値と一致している場合のみ拘束されます。 </summary>
        public int ConstraintCount
        {
            get
            {
                // A new state holds 2 here, so with FixedColumnCount the grid would get two
                // columns.
                return this.constraintCount;
            }

            set
            {
                this.constraintCount = value;
            }
        }
    }
}
