using System;
using System.Text;
using System.Collections.Generic;
using QUADATO.Harness.API.Exceptions;
using HpdCore = QUADATO.Harness.Core;

namespace QUADATO.Harness.API.ApiProperties {
    /// <summary>
    /// @since 2.4
    /// Terminal designations, including levels and corresponding designations.
    /// </summary>
    public class TerminalDesignation {

        /// <summary>
        /// Terminal level designations.
        /// </summary>
        public Dictionary<string, string> TerminalLevelDesignations { get; }

        internal event EventHandler DesignationChanged;

        #region Constructors
        internal TerminalDesignation() {
            TerminalLevelDesignations = new Dictionary<string, string>();
        }

        /// <summary>
        /// Duplicate keys cannot occur in the source dictionary, so Add here does not throw for
        /// them.
        /// </summary>
        internal TerminalDesignation(HpdCore.LibEntities.StringDict terminalLevelDesignations)
            : this() {
            foreach (var tmp in terminalLevelDesignations) {
                TerminalLevelDesignations.Add(tmp.Key, tmp.Value);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Changes specific level designation to another.
        /// </summary>
        /// <param name="level">The level whose designation will be changed.</param>
        /// <param name="newDesignation">New designation.</param>
        public void ChangeLevelDesignation(string level, string newDesignation) {
            // The level is tried as given, then with the "Level " prefix, so both "2" and "Level
            // 2" reach key "Level 2".
            if (TerminalLevelDesignations.ContainsKey(level)) {
                TerminalLevelDesignations[level] = newDesignation;
            } else if (TerminalLevelDesignations.ContainsKey("Level " + level)) {
                TerminalLevelDesignations["Level " + level] = newDesignation;
            } else {
                // The message adds the "Level " prefix only when the given text lacks "Level".
                throw new Exceptions.ArgumentException(
                    $"Terminal designation does not contain level '{(level.Contains("Level") ? "" : "Level ")}{level}'.");
            }

            OnDesignationChanged();
        }

        /// <summary>
        /// Returns string that represents this <see cref="TerminalDesignation"/>.
        /// </summary>
        /// <returns>String that represents this <see cref="TerminalDesignation"/>.</returns>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();

            builder.Append("[");
            foreach (var item in TerminalLevelDesignations) {
                builder.Append($"({item.Key}: {item.Value})");
            }

            builder.Append("]");

            return builder.ToString();
        }

        #endregion

        #region Private Methods
        private void OnDesignationChanged() {
            // Passes null as the event args, so handlers must not read them.
            DesignationChanged?.Invoke(this, null);
        }
        #endregion
    }
}
