using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    /// <summary>
    /// Generic concrete command that extends base command with specific logic for working with properties.
    /// It provides solution for set property value to occurrence.
    /// As a parameter it expect List of occurrences and value must be set.
    /// It is also possible set function how to find all related occurrences that are need to be processed.   
    /// </summary>
    /// <typeparam name="TOcc">
    /// Type of occurrence type that fits to the command. 
    /// It is used for casting occurrence and it has to be an <c>IOccurrence</c>.
    /// </typeparam>
    public class CmdOccSetPropagateGeneric<TOcc, TValue> : Command where TOcc : class, IOccurrence
    {
        /// <summary>
        /// Saved list of selected occurrences.
        /// </summary>
        protected readonly IEnumerable<TOcc> _occs;
        /// <summary>
        /// Value there will be set of all referenced occurrences.
        /// </summary>
        private readonly TValue _prop;
        /// <summary>
        /// Function that getting old value of occurrence. 
        /// It is used for undo action.
        /// </summary>
        private readonly Func<TOcc, TValue> _getter;
        /// <summary>
        /// Procedure that set desired value to occurrence.
        /// </summary>
        private readonly Action<TOcc, TValue> _setter;
        /// <summary>
        /// Function that select all other occurrences hat are referenced to given occurrences.
        /// </summary>
        protected readonly Func<TOcc, IEnumerable<IOccurrence>> _propagatorFunc;
        /// <summary>
        /// Organizer where all selected occurrences come from.
        /// </summary>
        protected readonly FlexBaseOrganizer _org;
        /// <summary>
        /// Helper structure that contain source value unique present only once.
        /// </summary>
        private readonly Dictionary<string, TValue> _dict;

        /// <summary>
        /// Get or set Name for Undostack. It uses in EditMenu and shows next action for Undo and Redo.
        /// </summary>
        public override String UndoName { get; set; }

        /// <summary>
        /// Get or set specific UndoDescription for each command.
        /// </summary>
        public override String UndoDescription { get; set; }

        /// <summary>
        /// Standardize concrete constructor that initialized all attributes.
        /// </summary>
        /// <param name="org">Organizer with occurrences.</param>
        /// <param name="occs">List of selected occurrences.</param>
        /// <param name="prop">Value of property that will be set to all occurrences.</param>
        /// <param name="getter">Function that return property value of given occurrence.</param>
        /// <param name="setter">Procedure that set property value to given occurrence.</param>
        /// <param name="propagatorFunc">Function that returns all occurrences that refer to given occurrence and need to be updated too.</param>
        public CmdOccSetPropagateGeneric(FlexBaseOrganizer org, IEnumerable<TOcc> occs, TValue prop, Func<TOcc, TValue> getter, Action<TOcc, TValue> setter, Func<TOcc, IEnumerable<IOccurrence>> propagatorFunc)
        {
            _org = org;
            _occs = occs;
            _prop = prop;
            _getter = getter;
            _setter = setter;
            _propagatorFunc = propagatorFunc;

            // Keyed by occurrence ID, so an occurrence reached both directly and through
            // propagation is stored once; the first value captured wins and is the one Undo
            // restores.
            _dict = new Dictionary<String, TValue>();
        }

        public override void Suspend()
        {
            // Only the status changes here; the stored original values in the dictionary are kept
            // while suspended.
            _cmdStatus = CommandStatus.SUSPENDED;
        }

        public override void Awake()
        {
            _cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
        }

        /// <summary>
        /// Execute process that store for each source occurrence and all other of its related occurrences their original value and then calling Redo() that set them new value.
        /// </summary>
        /// <remarks>
        /// It use parent <c>Execute</c>.
        /// </remarks> 
        public override void Execute()
        {
            //Base
            base.Execute();

            //structure all occurrences that have to be changed
            foreach (var occ in _propagatorFunc == null ? _occs : _occs.SelectMany(occ => _propagatorFunc(occ).OfType<TOcc>()).Union(_occs))
            {
                //check if not already processed
                if (!_dict.ContainsKey(occ.ID))
                {
                    //store original value
                    _dict[occ.ID] = GetProp(occ);
                }
            }

            //redo = execute process
            this.Redo();

            //finalize process.
            this.Finish();
        }

        /// <summary>
        /// Base repeatable process that use all saved occurrences IDs and for each of them retrieved source occurrence and set required value.
        /// </summary>
        public override void Redo()
        {
            // Redo walks the saved IDs, not the selection, so it touches exactly the set captured
            // by Execute, including propagated occurrences.
            base.Redo();
            foreach (var occId in _dict.Keys)
            {
                // The occurrence is looked up again by ID on every pass; if the lookup no longer
                // yields a TOcc, the cast gives null and that null reaches the setter.
                SetProp(_org.GetOccurrenceByID(occId) as TOcc, _prop, false);
            }
        }

        /// <summary>
        /// It used for Undo movement. It sets occurrences their original values.
        /// </summary>
        /// <remarks>
        /// It use parent Undo.
        /// </remarks>
        public override void Undo()
        {
            // Each occurrence gets back its own captured value, so occurrences that started with
            // different values are restored individually, not to one shared value.
            base.Undo();
            foreach (var occId in _dict.Keys)
            {
                var val = _dict[occId];
                // The undo flag is true here, so an AfterSetValue override can tell an undo apart
                // from a redo.
                SetProp(_org.GetOccurrenceByID(occId) as TOcc, val, true);
            }
        }

        /// <summary>
        /// Create new instance of <c>CmdOccSetPropagateGeneric</c> class.
        /// </summary>
        /// <returns>
        /// Initialized instance of <c>CmdOccSetPropagateGeneric</c> class.
        /// </returns>
        public override Object Clone()
        {
            // The clone takes only the constructor inputs; its dictionary starts empty and is
            // filled again when the clone executes.
            return new CmdOccSetPropagateGeneric<TOcc, TValue>(_org, _occs, _prop, _getter, _setter, _propagatorFunc);
        }

        /// <summary>
        /// Template for getting occurrence property attribute.
        /// </summary>
        /// <param name="occ">Selected occurrence.</param>
        /// <returns><c>Value</c> of property.</returns>
        protected TValue GetProp(TOcc occ)
        {
            // Called once per ID during Execute, before any value is set, so it sees the state
            // from before this command.
            return _getter(occ);
        }

        /// <summary>
        /// Template for setting occurrence property attribute.
        /// </summary>
        /// <param name="occ">Spcified occurrence generated based on ID we got from occurrence list.</param>
        protected void SetProp(TOcc occ, TValue value, bool undo)
        {
            //set value
            _setter(occ, value);

            // call custom after set
            AfterSetValue(occ, undo);
        }

        /// <summary>
        /// For descendant classes to override - it is meant for custom postprocess after the value has been set.
        /// This method is called by the SetProp method.
        /// </summary>
        protected virtual void AfterSetValue(TOcc occ, bool undo) { }
    }
}
