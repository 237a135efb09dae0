using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Object can be used to create terminal strip.
    /// </summary>
    public class OccWsTerminalStrip : BaseWsOccurrence, IOccTerminalStrip
    {
        /// <summary>
        /// Collection of user defined properties that can be attached to object.
        /// </summary>        
        public override IList<UserDefinedProperty> UserDefinedProperties 
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// WireHarness for this element.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }

        }

        /// <summary>
        /// Read-only; the cable unit cannot be set through this wrapper.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Export flag of object.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The export flag is stored on the core object as P8Exportable; this wrapper
                    // exposes it under the QuadatoExport name.
                    returnValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(hpdObject.P8Exportable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the undo command can restore
                    // it.
                    bool oldValue = hpdObject.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // The reflected name must match the core property exactly; a mismatch makes p
                    // null and the setter throws.
                    System.Reflection.PropertyInfo p = hpdObject.GetType().GetProperty("P8Exportable");
                    p.SetValue(hpdObject, newValue);
                    object[] attr = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = p.Name;
                    // Without an EditorAttribute, the command gets an empty category instead of
                    // the property name.
                    if (attr == null || attr.Length == 0)
                    {
                        category = string.Empty;
                    }
                    // The write has already happened at this point; this call only records it for
                    // undo.
                    this.InvokePropertyStorageCommand(hpdObject, p.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Whether the object is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before SetValue so undo restores the prior state.
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = (bool)value.Value;
                    // The lookup is by literal name on the runtime type; renaming the core
                    // property breaks this setter.
                    System.Reflection.PropertyInfo p = hpdObject.GetType().GetProperty("Selectable");
                    p.SetValue(hpdObject, newValue);
                    object[] attr = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = p.Name;
                    // The category falls back to empty when no EditorAttribute is present,
                    // including inherited ones.
                    if (attr == null || attr.Length == 0)
                    {
                        category = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdObject, p.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Position of object.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Rotation of object.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }


        // ctor
        internal OccWsTerminalStrip(string id)
            : base(id)
        {
        }


        /// <summary>Method tries to find hpd object, which is suitable for object data read operations. If object with such ID does not exists, or
        /// document state is not valid exception is thrown. You must invoke HpdAccessEnd some time later.
        /// Exceptions: ArgumentNullException(ArgumentException), ApiNotInitializedException, ObjectInvalidException, OccurrenceDeletedException)</summary>
        /// <param name="dataRequest">Request for data value type </param>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // A live ID that belongs to a different occurrence kind fails the cast and is reported
            // as a missing object.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // This catches occurrences that still exist in memory but were removed from the
            // document.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>Use this method to end use of object and to restore object data. You must invoke this method whenever you invoke GetHpdAccessBegin!
        /// Exceptions: ArgumentNullException(ArgumentException), ApiNotInitializedException, ObjectInvalidException</summary>
        /// <param name="hpdObject">Accesssed Hpd object</param>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccTerminalStrip hpdObject)
        {
            if (hpdObject != null)
            {
                // The ID is refreshed from the core object so later accesses use its current ID.
                this._ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Terminal will be added translated by terminal strip relative position.
        /// </summary>
        /// <param name="terminal">Terminal that will be added to terminal strip.</param>
        public void AddTerminal(IOccTerminal terminal)
        {
            try
            {
                // Null is rejected before any change to the strip or the terminal.
                Validations.ValidateNonNullArguments(() => new IOccTerminal[] { terminal });
                // The terminal's position becomes relative to the strip, so its absolute placement
                // is kept across the move.
                Extensions.AddTerminalToTerminalStrip(terminal, this);
            }
            catch (System.Exception exc)
            {
                throw ExceptionResolver.ResolveAllExceptions(exc);
            }

        }

        /// <summary>
        /// Terminal will be removed. It will be translated by sum of its relative and terminal strip positions.
        /// </summary>
        /// <param name="terminal">Terminal instance that will be removed.</param>
        /// <returns>True if terminal removal was successful; false otherwise.</returns>
        public bool RemoveTerminal(IOccTerminal terminal)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new IOccTerminal[] { terminal });
                // On removal the strip position is added back to the terminal's relative position,
                // so its absolute placement stays the same.
                return Extensions.RemoveTerminalFromTerminalStrip(terminal, this);
            }
            catch (System.Exception exc)
            {
                // Core exceptions are mapped into API exceptions, so callers see only the resolved
                // types.
                throw ExceptionResolver.ResolveAllExceptions(exc);
            }
        }
    }
}
