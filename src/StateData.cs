using UnityEngine;
using System;

namespace ZenroVex
{
    /// <summary>
    /// The part every saved state shares: its name, an id made once when the state is created, and
    /// whether it has ever been written. All three are serialized with the state.
    /// </summary>
    [Serializable]
    public class StateData
    {
        public StateData(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Switchers look states up by this id, never by name, so two states may share a name.
        /// </summary>
        public string Id => id;

        /// <summary>
        /// True until the state is written; Use skips a clean state and copying carries the flag.
        /// </summary>
        public bool Clean
        {
            get => clean;
            set => clean = value;
        }

        [SerializeField] private string name;
        [SerializeField] private string id = Guid.NewGuid().ToString();
        [SerializeField] private bool clean = true;
    }
}
