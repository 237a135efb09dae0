/*
 * Exposes a workspace pattern occurrence through the public API by finding the matching core
 * object by ID on every property access rather than holding a reference to it. Each typed getter
 * calls HpdAccessBegin, copies one member of that object into a fresh API property value, then
 * calls HpdAccessEnd. Each typed setter does the same lookup, reads the old value, writes the new
 * one through reflection, and passes both values to InvokePropertyStorageCommand.
 * InvokePropertyStorageCommand forwards them to InvokePatternPropertyStorageCommand. Any exception
 * in a typed accessor, including a failed lookup, is rethrown as the result of
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Linq;

using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Workspace-occurrence supporting pattern
    /// </summary>
    public class OccWsPattern : BaseWsOccurrence, IOccPattern
    {
        #region Construction

        /// <summary>
        /// Only hands the ID to the base. Nothing here checks that an occurrence with this ID
        /// exists; HpdAccessBegin checks that on every later property access.
        /// </summary>
        internal OccWsPattern(string id) : base(id) {}

        #endregion

        #region // UserDefinedProperties property

        /// <summary>
        /// Gets or Sets user-defined property collection for this occurrence
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to the shared helper. Unlike the typed properties below, this accessor has
            // no try/catch, so its exceptions do not pass through ExceptionResolver here.
            get { return this.GetUserDefinedProperties(); }
            // Writes go through the helper as well, with no lookup or undo handling of its own in
            // this class.
            set { this.SetUserDefinedProperties(value); }
        }

        #endregion

        #region // Selectable property

        /// <summary>
        /// Get indication if occurrence is directly selectable
        /// </summary>
        public BooleanProperty Selectable
        {
            get 
            {
                try
                {
                    // HpdAccessBegin throws before anything is read if the API is not initialized,
                    // the ID is unknown, or the occurrence was removed from its organizer. A
                    // returned object is therefore always a live, registered pattern.
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The bool is copied into a new BooleanProperty, so the caller gets a
                    // snapshot; later changes to the occurrence do not show in it.
                    BooleanProperty retVal = new BooleanProperty(hpdObject.Selectable);
                    // Runs only when the read succeeded. If an exception is thrown earlier,
                    // HpdAccessEnd is skipped and _ID keeps its previous value.
                    HpdAccessEnd(hpdObject);
                    
                    return retVal;
                }
                catch (Exception x)
                {
                    // Whatever ResolveAllExceptions returns is thrown, so callers see the resolved
                    // exception and not the raw one from the lookup or the core object.
                    throw ExceptionResolver.ResolveAllExceptions(x);               
                }
            }
            set
            {
                try
                {
                    // The null check runs before the lookup, so a null value never reaches the
                    // core object or the undo storage.
                    Validations.ValidateNonNullArguments(() => value);

                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = value.Value;

                    // The old value must already be captured above before this write, or the undo
                    // entry would hold the new value twice. The property is found by its name
                    // string on the runtime type of the core object.
                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("Selectable");
                    pi.SetValue(hpdObject, newValue);

                    // Searches inherited attributes too. If the core property carries an
                    // EditorAttribute, propGridName stays "Selectable"; if it carries none, it
                    // becomes empty, which marks the entry as hidden.
                    System.Object[] o = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propGridName = pi.Name;
                    if (o == null || o.Length == 0)
                        propGridName = string.Empty; // Hide
                    // Passes the name, both values and the grid name. This class's override
                    // forwards only the first four to InvokePatternPropertyStorageCommand.
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue, propGridName);

                    // HpdAccessEnd comes after the storage command, so _ID is refreshed only once
                    // both the write and the command have succeeded.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        #endregion

        #region // Separator property

        /// <summary>
        /// Get separator between elements
        /// </summary>
        public TextProperty Separator
        {
            get 
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same read path as Selectable. The core string is wrapped as it is, so an
                    // empty separator is returned as an empty TextProperty.
                    TextProperty retVal = new TextProperty(hpdObject.Separator);
                    HpdAccessEnd(hpdObject);
                    
                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);               
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    string oldValue = hpdObject.Separator;
                    string newValue = value.Value;

                    // Same write sequence as Selectable: null check, lookup, old-value capture,
                    // reflective set by name, EditorAttribute check, then the storage command.
                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("Separator");
                    pi.SetValue(hpdObject, newValue);

                    System.Object[] o = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propGridName = pi.Name;
                    if (o == null || o.Length == 0)
                        propGridName = string.Empty; // Hide
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue, propGridName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        #endregion
        #region // Prefix property

        /// <summary>
        /// Get text which, if set, will be used to replace the generated item names in children
        /// </summary>
        public TextProperty Prefix
        {
            get 
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the core Prefix text on each call; nothing is cached in this API
                    // object.
                    TextProperty retVal = new TextProperty(hpdObject.Prefix);
                    HpdAccessEnd(hpdObject);
                    
                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);               
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    string oldValue = hpdObject.Prefix;
                    string newValue = value.Value;

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("Prefix");
                    // The reflective set writes straight into the core object. The undo command is
                    // built only after this succeeds, so a failed write leaves no storage entry.
                    pi.SetValue(hpdObject, newValue);

                    System.Object[] o = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propGridName = pi.Name;
                    if (o == null || o.Length == 0)
                        propGridName = string.Empty; // Hide
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue, propGridName);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        #endregion

        #region HpdApi interface usage

        /// <summary>
        /// Runs the checks in order: API state, then existence and type, then registration. Each
        /// failure throws a different exception type, so callers can tell an uninitialized API, a
        /// bad ID and a deleted occurrence apart.
        /// </summary>
        internal OccSupportPattern HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first so no instance lookup is tried while the API is in any state other
            // than Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Searches all live BaseOccurrence instances for _ID. The 'as' cast gives null both
            // when no instance has the ID and when the instance is not an OccSupportPattern, so
            // both cases end in ObjectInvalidException.
            OccSupportPattern retVal = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSupportPattern;
            if (retVal == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");            
            // An instance can still be found after it was removed from the document. Asking its
            // ParentOrganizer whether it is registered turns that case into
            // OccurrenceDeletedException instead of a silent read or write.
            if (!retVal.ParentOrganizer.IsOccRegistered(retVal))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return retVal;
        }
        /// <summary>
        /// Copies the core object's current ID back into _ID, so later accesses look up whatever ID
        /// the object holds now. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSupportPattern hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion

        #region IOccPattern Members

        // DistanceX property
        public LengthProperty DistanceX
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core DistanceX is cast to ValueHolder to build the LengthProperty. The
                    // result is a new object, not a live view of the distance.
                    LengthProperty retVal = new LengthProperty((ValueHolder)hpdObject.DistanceX);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    // This setter has no null check. A null value fails at value.GetValueHolder(),
                    // and the catch below passes that exception to the resolver.
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    ValueHolderLight oldValue = hpdObject.DistanceX;
                    // The explicit cast throws InvalidCastException if GetValueHolder returns
                    // something that cannot be converted to ValueHolderLight; the catch resolves
                    // it like any other failure.
                    ValueHolderLight newValue = (ValueHolderLight)value.GetValueHolder();

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("DistanceX");
                    pi.SetValue(hpdObject, newValue);
                    // Uses the four-argument form, so propGridName is left at its null default and
                    // no EditorAttribute check is made for length properties.
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // DistanceY property
        public LengthProperty DistanceY
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // DistanceY follows the same conversion as DistanceX, reading the core
                    // DistanceY member.
                    LengthProperty retVal = new LengthProperty((ValueHolder)hpdObject.DistanceY);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    ValueHolderLight oldValue = hpdObject.DistanceY;
                    ValueHolderLight newValue = (ValueHolderLight)value.GetValueHolder();

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("DistanceY");
                    // The reflection name must match the core member exactly. If GetProperty finds
                    // no such property, pi is null and SetValue throws before the storage command
                    // runs.
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // DistanceZ property
        public LengthProperty DistanceZ
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // DistanceZ is read the same way, one value per call.
                    LengthProperty retVal = new LengthProperty((ValueHolder)hpdObject.DistanceZ);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    ValueHolderLight oldValue = hpdObject.DistanceZ;
                    ValueHolderLight newValue = (ValueHolderLight)value.GetValueHolder();

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("DistanceZ");
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // OddRowOffset property
        public LengthProperty OddRowOffset
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // OddRowOffset is exposed as a length like the three distances and converted
                    // the same way.
                    LengthProperty retVal = new LengthProperty((ValueHolder)hpdObject.OddRowOffset);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    ValueHolderLight oldValue = hpdObject.OddRowOffset;
                    ValueHolderLight newValue = (ValueHolderLight)value.GetValueHolder();

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("OddRowOffset");
                    // Written and recorded for undo the same way as the distances, with the
                    // four-argument storage call.
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // NumberOfItemsX property
        public DecimalProperty NumberOfItemsX
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name NumberOfItemsX maps to the core member CountX. The int is cast
                    // to double for the DecimalProperty.
                    DecimalProperty retVal = new DecimalProperty((double)hpdObject.CountX);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    int oldValue = hpdObject.CountX;
                    // The explicit cast drops any fractional part toward zero, so 3.9 is stored as
                    // 3 and -2.7 as -2.
                    int newValue = (int)value.Value;

                    // Reflection uses the core name "CountX", not the API name NumberOfItemsX; the
                    // storage command also receives pi.Name, so the undo entry refers to CountX.
                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("CountX");
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // NumberOfItemsY property
        public DecimalProperty NumberOfItemsY
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CountY is passed without an explicit cast and is converted implicitly to the
                    // constructor's parameter type.
                    DecimalProperty retVal = new DecimalProperty(hpdObject.CountY);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    int oldValue = hpdObject.CountY;
                    // Truncates like the X count. No range check is made here, so zero or negative
                    // counts are passed on to the core object unchanged.
                    int newValue = (int)value.Value;

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("CountY");
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // NumberOfItemsZ property
        public DecimalProperty NumberOfItemsZ
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads CountZ and converts it the same way as CountY.
                    DecimalProperty retVal = new DecimalProperty(hpdObject.CountZ);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    int oldValue = hpdObject.CountZ;
                    int newValue = (int)value.Value;

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("CountZ");
                    // The API name NumberOfItemsZ maps to the core member CountZ, which is the
                    // name used for both the reflective set and the undo entry.
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        // StartingIndex property
        public DecimalProperty StartingIndex
        {
            get
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name StartingIndex maps to the core member StartIndex.
                    DecimalProperty retVal = new DecimalProperty(hpdObject.StartIndex);
                    HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
            set
            {
                try
                {
                    OccSupportPattern hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Undo-redo/property storage
                    int oldValue = hpdObject.StartIndex;
                    // The fractional part is dropped toward zero before the write, so a value of
                    // 1.5 becomes index 1.
                    int newValue = (int)value.Value;

                    System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty("StartIndex");
                    // Reflection looks up "StartIndex", the core name; the API name StartingIndex
                    // does not exist on the core object.
                    pi.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception x)
                {
                    throw ExceptionResolver.ResolveAllExceptions(x);
                }
            }
        }

        /// <summary>
        /// Called from PropertyAccesors, responsible for sending commands to UndoRedoProvider
        /// </summary>
        /// <param name="pattern">Related superior HPD object</param>
        /// <param name="propertyName">Property name</param>
        /// <param name="oldValue">Property old value</param>
        /// <param name="newValue">Property new value</param>
        internal override void InvokePropertyStorageCommand(BaseOccurrence pattern, string propertyName, object oldValue, object newValue, string propGridName = null)
        {
            // Every setter in this class ends here. The override ignores propGridName and passes
            // the occurrence, the core property name and both values to the pattern-specific
            // storage command.
            this.InvokePatternPropertyStorageCommand(pattern, propertyName, oldValue, newValue);
        }

        #endregion
    }
}
