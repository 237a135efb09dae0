/*
 * Mutable pair of a source occurrence and a derived occurrence, set in the constructor and
 * replaceable through the property setters. The derived occurrence can also be read through the
 * cable-drawing derived interface.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using System;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// Tuple of source and derrived occurrences
    /// </summary>
    public class SourceDerrivedPair
    {
        private BaseOccurrence _source;
        private BaseOccurrence _derrived;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source"></param>
        /// <param name="derrived"></param>
        public SourceDerrivedPair(BaseOccurrence source, BaseOccurrence derrived)
        {
            // Both arguments are stored as given, with no null check, so either side may be null.
            _source = source;
            _derrived = derrived;
        }

        /// <summary>
        /// Source occurrence
        /// </summary>
        public BaseOccurrence Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }

        /// <summary>
        /// Derrived occurrence
        /// </summary>
        public BaseOccurrence Derrived
        {
            get
            {
                return _derrived;
            }
            set
            {
                _derrived = value;
            }
        }

        /// <summary>
        /// Derrived as ICableDrawingDerrivedOcc
        /// </summary>
        public ICableDrawingDerrivedOcc DerrivedAsICableDrawingDerrived
        {
            get
            {
                // The as cast yields null when the derived occurrence is null or does not
                // implement the interface, so callers must check the result.
                return _derrived as ICableDrawingDerrivedOcc;
            }
        }
    }
}
