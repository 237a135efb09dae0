/*
 * Defines small data carriers for occurrence work. There are event arguments for a placed sorted
 * occurrence group (optionally with a transform) and for a selected occurrence. ExchElOptions
 * pairs selected electric option IDs with the full option list and an owning occurrence.
 * VH_AttachedParts groups an occurrence with its organizer and attached parts. PinOptions holds
 * five tri-state pin requirements.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    public class OpPlaceEventArgs<T> : System.EventArgs where T : SortedOccurrences
    {
        protected T _CreatedObject;

        public OpPlaceEventArgs(T sortedGraphObj) {
            this._CreatedObject = sortedGraphObj;
        }

        public T CreatedObject {
            get { return _CreatedObject; }
            set { _CreatedObject = value;}
        }

    }
    public class OpPlaceEventArgsWithTransform<T> : OpPlaceEventArgs<T> where T : SortedOccurrences
    {
        protected Transform _transform;

        public OpPlaceEventArgsWithTransform(T sortedGraphObj, Transform transform)
            : base(sortedGraphObj)
        {
            this._transform = transform;
        }

        public Transform Transform
        {
            get { return _transform; }
            set { _transform = value; }
        }
    }

    public class OpSelectOccEventArgs<T> : System.EventArgs where T : IOccurrence
    {
        protected T _SelectedOcc;

        public OpSelectOccEventArgs(T occ)
        {
            this._SelectedOcc = occ;
        }

        public T SelectedOcc
        {
            get { return _SelectedOcc; }
            set { _SelectedOcc = value; }
        }

    }

    public class ExchElOptions : ICloneable 
    {
        /// <summary>
        /// The caller's list is stored by reference, so AddOptions changes that same list.
        /// </summary>
        public List<string> ElOptionsIds;
        public ElectricOptionList ElOptionsAll;
        public BaseOccurrence ParentObject;

        /// <summary>
        /// Takes the full option list from the parent's organizer project, so parentObject and its
        /// ParentOrganizer must be non-null.
        /// </summary>
        public ExchElOptions(List<string> elOptions, BaseOccurrence parentObject)
            :this(elOptions, parentObject.ParentOrganizer.Project.ElOptions, parentObject)
        { }

        public ExchElOptions(List<string> elOptions, ElectricOptionList elOptionsAll, BaseOccurrence parentObject)
        {
            this.ElOptionsIds = elOptions;
            this.ElOptionsAll = elOptionsAll;
            this.ParentObject = parentObject;
        }

        /// <summary>
        /// Appends only IDs not yet present and keeps their order, e.g. [a, b] plus [b, c, c] gives
        /// [a, b, c].
        /// </summary>
        public void AddOptions(List<string> options) 
        {
            foreach (string el in options)
            {
                if(!ElOptionsIds.Contains(el)) ElOptionsIds.Add(el);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// The ID list is copied and the full option list cloned, but the parent occurrence is
        /// shared with the original.
        /// </summary>
        public object Clone()
        {
            List<string> newOptions = new List<string>();
            newOptions.AddRange(ElOptionsIds);

            return new ExchElOptions(newOptions, ElOptionsAll.Clone(), ParentObject);
        }

        #endregion
    }

    /// <summary>
    /// Attached is not set by the constructor and stays null until assigned.
    /// </summary>
    public class VH_AttachedParts
    {
        private BaseOccurrence _occ;
        private FlexBaseOrganizer _organizer;
        private List<BaseOccurrence> _attached;

        public List<BaseOccurrence> Attached
        {
            get { return _attached; }
            set { _attached = value; }
        }

        public BaseOccurrence Occ
        {
            get { return _occ; }
            set { _occ = value; }
        }

        public FlexBaseOrganizer Organizer
        {
            get { return _organizer; }
            set { _organizer = value; }
        }

        public VH_AttachedParts(FlexBaseOrganizer organizer, BaseOccurrence occ)
        {
            this._organizer = organizer;
            this._occ = occ;
        }
    }

    public class PinOptions
    {
        public Tristate Customized;
        public Tristate SealRequired;
        public Tristate WireTerminalRequired;
        public Tristate TerminalOnPinRequired;
        public Tristate PlugRequired;

        public PinOptions(Tristate customized, Tristate sealRequired, Tristate wireTerminalRequired, Tristate terminalOnPinRequired, Tristate plugRequired)
        {
            Customized = customized;
            SealRequired = sealRequired;
            WireTerminalRequired = wireTerminalRequired;
            TerminalOnPinRequired = terminalOnPinRequired;
            PlugRequired = plugRequired;
        }

        /// <summary>
        /// Maps each bool to isTrue or isFalse, so this constructor never produces the third state.
        /// </summary>
        public PinOptions(bool customized, bool sealRequired, bool wireTerminalRequired, bool terminalOnPinRequired, bool plugRequired)
            :this(customized? Tristate.isTrue: Tristate.isFalse, 
            sealRequired ? Tristate.isTrue : Tristate.isFalse,
            wireTerminalRequired? Tristate.isTrue : Tristate.isFalse,
            terminalOnPinRequired? Tristate.isTrue : Tristate.isFalse,
            plugRequired? Tristate.isTrue : Tristate.isFalse)
        { } 

        /// <summary>
        /// True only for isTrue; each of these checks treats every other state as not required.
        /// </summary>
        public bool IsCustomized()
        {
            return Customized == Tristate.isTrue;
        }

        public bool IsSealRequired()
        {
            return SealRequired == Tristate.isTrue;
        }

        public bool IsPlugRequired()
        {
            return PlugRequired == Tristate.isTrue;
        }

        public bool IsWireTerminalRequired()
        {
            return WireTerminalRequired == Tristate.isTrue;
        }

        public bool IsTerminalOnPinRequired()
        {
            return TerminalOnPinRequired == Tristate.isTrue;
        }
    }
}
