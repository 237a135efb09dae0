using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// An entity that can be selected and highlighted (belongs to a group) in the project.
    /// Entity of this type is marked/selected when municipulating with mouse in 3D
    /// view or operating with it from tree or report.
    /// </summary>
    public interface ISelectableHl<T> : ISelectable<T>
            where T : ISelectableHl<T>
    {
        /// <summary>
        /// According to flag <see cref="Highlightable"/> item may marked, but software does not
        /// do with it anything.
        /// </summary>
        bool IsHighlighted { get; }

        /// <summary>
        /// Highlight callbacks run when the highlight state changes.
        /// </summary>
        void OnHighlight();

        void OnDeHighlight();

        bool Highlightable { get; set; }
    }

    /// <summary>
    /// An entity that can be selected in the project.
    /// Entity of this type is marked/selected when municipulating with mouse in 3D
    /// view or operating with it from tree or report.
    /// </summary>
    public interface ISelectable<T> : ITreeEntityDescriptor<T>
           where T : ISelectable<T>
    {
        /// <summary>
        /// When <see cref="IsSelected"/> flag is set item is marked with
        /// color in different views.
        /// </summary>
        bool IsSelected { get; }

        /// <summary>
        /// Select callbacks run when the selection state changes.
        /// </summary>
        void OnSelect();

        void OnDeselect();

        /// <summary>
        /// Only when <see cref="Selectable"/> flag is set it is affected by
        /// mouse picking, etc.
        /// </summary>
        bool Selectable { get; set; }
    }
}
