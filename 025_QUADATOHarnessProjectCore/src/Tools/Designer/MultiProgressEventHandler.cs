/*
 * Routes multi-level progress events to one progress display taken from the IoC container. The
 * level constructor gives each level ID a display slot and begins the display.
 * MultiProgressHandler then forwards each reported fraction and caption to the matching slot, and
 * Finish ends the display. Construction, handling and Finish must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.Extensions;

using Singleton = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;
using SimpleIoContainer = QUADATO.Harness.Common.IoC.SimpleIoCContainer;

namespace QUADATO.Harness.ProjectCore.Tools.Designer {
    public class MultiProgressEventHandler {
        /// <summary>
        /// Stays false after the parameterless constructor, which leaves the other fields unset, so
        /// the handler and Finish do nothing.
        /// </summary>
        private bool _initialized;
        private IProgressWithMessage _progress;
        /// <summary>
        /// Maps every level ID after the first to the slot index returned by AddProgress. The first
        /// level is not stored here and uses slot 0.
        /// </summary>
        private Dictionary<string, int> _levelsIDs;
        private string _firstID;

        public MultiProgressEventHandler() {
            _initialized = false;
        }

        public MultiProgressEventHandler(IEnumerable<string> levels)
            : this() {
            // An empty sequence is rejected because its first element becomes the slot-0 ID.
            if (!levels.Any()) {
                throw new ArgumentOutOfRangeException("levels", "Number of levels for multiprogress event must be at least one.");
            }
            _firstID = levels.First();
            _progress = SimpleIoContainer.GetInstance<IProgressWithMessage>();
            _levelsIDs = new Dictionary<string, int>();
            // Duplicates are dropped so each further level gets one slot. For example, levels A,
            // B, C give A slot 0, and B and C get the indices AddProgress returns, in that order.
            foreach (var level in levels.Skip(1).Distinct()) {
                _levelsIDs[level] = _progress.AddProgress();
            }
            _progress.BeginProgress(string.Empty, false);
            _initialized = true;
        }

        /// <summary>
        /// Handler for progress changed event from algorithms
        /// </summary>
        /// <param name="sender">event originator</param>
        /// <param name="e">business parameters of progress (caption, ID, etc.)</param>
        public void MultiProgressHandler(object sender, MultiProgressChangedEventArgs e) {
            if (!_initialized) {
                return;
            }
            var list = e.Progresses.ToList();
            if (list.Count <= 0) {
                return;
            }
            foreach (var ctr in list) {
                // Entries without an ID cannot be routed and are skipped. IDs matching no level
                // are ignored as well.
                if (null == ctr.ID) {
                    continue;
                }
                int index;
                // ha a megkapott eventben szereplő progress ID egyezik a legfelső szintű progress ID-vel (amit elsőként ad megbízni), 
                // akkor azt jelezzük a 0. szinten
                if (ctr.ID == _firstID) {
                    var text = ctr.Caption;
                    // The fraction is Current over Total, so 3 of 4 gives 0.75. For the top level
                    // the caption is passed on even when it is null.
                    _progress.DoProgress(ctr.Current / (float)ctr.Total, text, 0);
                } else if (_levelsIDs.TryGetValue(ctr.ID, out index)) {
                    var text = ctr.Caption;
                    // For the other levels a null caption skips the update entirely.
                    if (text != null) {
                        _progress.DoProgress(ctr.Current / (float)ctr.Total, text, index);
                    }
                }
            }
        }

        public void Finish() {
            if (!_initialized) {
                return;
            }
            _progress.EndProgress();
        }

    }
}
