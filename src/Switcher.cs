using System.Collections.Generic;
using UnityEngine;

namespace ZenroVex
{
    /// <summary>
    /// Keeps named states of one component's settings. The engine and a game's scripts work a
    /// switcher through the four public calls; each switcher says what a state holds.
    /// </summary>
    public abstract class Switcher : MonoBehaviour
    {
        [SerializeField]
        [HideInInspector] private string currentStateId;

        /// <summary>
        /// Null until a state is switched to; Write and Use need it to name an existing state.
        /// </summary>
        protected string CurrentStateId => currentStateId;

        protected abstract List<StateData> States { get; }

        /// <summary>
        /// Adds a state and returns its id, the one the other calls take.
        /// </summary>
        public string NewState(string name)
        {
            AddState(name);
            return States[States.Count - 1].Id;
        }

        /// <summary>
        /// Makes the state current, then applies it; a state never saved leaves the component as it
        /// is.
        /// </summary>
        public void SwitchState(string id)
        {
            currentStateId = id;
            Use();
        }

        /// <summary>
        /// Captures the component's live settings into the current state.
        /// </summary>
        public void SaveState() => Write();

        /// <summary>
        /// Copies one state's data into another; the component changes only when the target is
        /// switched to.
        /// </summary>
        public void CopyState(string fromId, string toId) => CopyStateData(fromId, toId);

        /// <summary>
        /// The index in States of the state with this id, or -1 where there is none.
        /// </summary>
        protected int GetStateIndex(string id) => States.FindIndex(state => state.Id == id);

        protected abstract void Write();

        protected abstract void Use();

        protected abstract void AddState(string name);

        protected abstract void CopyStateData(string fromId, string toId);
    }
}
