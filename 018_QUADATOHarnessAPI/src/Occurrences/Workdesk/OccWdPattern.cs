/*
 * Exposes the layout and naming settings of a pattern occurrence, such as its spacing along x, y
 * and z, its item counts, start index, odd row offset, selectability, name prefix and separator,
 * as API property objects backed by an OccSupportPattern in the project core. Each getter resolves
 * the core object with HpdAccessBegin, wraps the core value in an API property, and calls
 * HpdAccessEnd. Each setter also resolves the object, reads the old value, writes the new one
 * through reflection under the core property's name, and passes both values to
 * InvokePropertyStorageCommand, which hands them to a shared pattern storage helper. Exceptions
 * from any accessor go through ExceptionResolver before they reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using Extensions = QUADATO.Harness.API.Common.Extensions;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
	/// OccWdPattern class. OccWdPattern represents a pattern between two splices with multiple
    /// locations at specified distances between locations.
	/// </summary>
    /// <since>2.6</since>
    public class OccWdPattern : BaseWdOccurrence, IOccPattern
    {
        #region Public Methods

        /// <summary>
		/// Gets or sets the distance in the x direction between pattern occurrences.
        /// </summary>
        /// <since>2.6</since>
        public LengthProperty DistanceX
        {
            // Same steps as every getter in this class: resolve, wrap, release.
            get
            {
                LengthProperty retProp;
                try
                {
                    // Throws if the API is not initialized, if _ID does not resolve to a pattern,
                    // or if the pattern is no longer registered.
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core value is cast to ValueHolder so that it fits the LengthProperty
                    // constructor.
                    retProp = new LengthProperty((ValueHolder)hpdPattern.DistanceX);
                    // Not reached when an exception is thrown above, so _ID is updated only after
                    // a successful read.
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    // Every exception, including the ones HpdAccessBegin throws on purpose, is
                    // passed to the resolver, and whatever it returns is thrown.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            // The old value has to be read before the write, because the storage command needs
            // both the old and the new value.
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolderLight oldVh = hpdPattern.DistanceX;
                    // The API length property supplies its holder, which must cast to
                    // ValueHolderLight to match the core property.
                    ValueHolderLight newVh = (ValueHolderLight)value.GetValueHolder();

                    // The name is looked up on the runtime type of the core object, so it must
                    // match one of its public properties, and pi.Name is later used as the
                    // property name for the storage command.
                    var pi = hpdPattern.GetType().GetProperty("DistanceX");

                    // The value is applied here through reflection, before the storage command
                    // receives the old and new values.
                    pi.SetValue(hpdPattern, newVh);

                    // Passes the core object, the property name and both holders to the override
                    // below, which forwards them to the shared pattern helper; its summary calls
                    // the result an undoable change.
                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    // Failures at any step, including a failed cast of the incoming holder, go
                    // through the resolver.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the distance in the y direction between pattern occurrences.
        /// </summary>
        /// <since>2.6</since>
        public LengthProperty DistanceY
        {
            // Works like DistanceX, but on the core DistanceY value.
            get
            {
                LengthProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new LengthProperty((ValueHolder)hpdPattern.DistanceY);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    // Same steps as the DistanceX setter: read old, cast new, write by reflection,
                    // record.
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolderLight oldVh = hpdPattern.DistanceY;
                    ValueHolderLight newVh = (ValueHolderLight)value.GetValueHolder();

                    // The literal must match the core property's name exactly, since pi.Name is
                    // passed on to the storage command.
                    var pi = hpdPattern.GetType().GetProperty("DistanceY");

                    pi.SetValue(hpdPattern, newVh);

                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the distance in the z direction between pattern occurrences.
        /// </summary>
        /// <since>2.6</since>
        public LengthProperty DistanceZ
        {
            // Works like DistanceX, but on the core DistanceZ value.
            get
            {
                LengthProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new LengthProperty((ValueHolder)hpdPattern.DistanceZ);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolderLight oldVh = hpdPattern.DistanceZ;
                    ValueHolderLight newVh = (ValueHolderLight)value.GetValueHolder();

                    // Setting DistanceZ follows the same order as the other distances: apply
                    // first, then record old and new.
                    var pi = hpdPattern.GetType().GetProperty("DistanceZ");

                    pi.SetValue(hpdPattern, newVh);

                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the offset distance of occurrences in a pattern between rows with odd row number.
        /// </summary>
        /// <since>2.6</since>
        public LengthProperty OddRowOffset
        {
            // The offset is stored in the core as a length holder, so it is wrapped as a
            // LengthProperty like the distances.
            get
            {
                LengthProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new LengthProperty((ValueHolder)hpdPattern.OddRowOffset);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolderLight oldVh = hpdPattern.OddRowOffset;
                    ValueHolderLight newVh = (ValueHolderLight)value.GetValueHolder();

                    // The reflected name and the API name are the same here, unlike the counts,
                    // whose core names differ.
                    var pi = hpdPattern.GetType().GetProperty("OddRowOffset");

                    pi.SetValue(hpdPattern, newVh);

                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the number of occurrences in the x direction in the pattern.
        /// </summary>
        /// <since>2.6</since>
        public DecimalProperty NumberOfItemsX
        {
            // The API name NumberOfItemsX maps to the core CountX, an int, which is wrapped in a
            // DecimalProperty.
            get
            {
                DecimalProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new DecimalProperty(hpdPattern.CountX);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Counts are stored in the core as ints, so the old and new values are ints
                    // here, not value holders.
                    int oldVh = hpdPattern.CountX;
                    // Value must cast to int for this to succeed. Unlike the Selectable, Separator
                    // and Prefix setters, there is no explicit null check, so a null value throws
                    // when Value is read, and that exception also goes through the resolver.
                    int newVh = (int)value.Value;

                    // The core property is named CountX, not NumberOfItemsX, and that core name is
                    // what reaches the storage command.
                    var pi = hpdPattern.GetType().GetProperty("CountX");

                    pi.SetValue(hpdPattern, newVh);

                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the number of occurrences in the y direction in the pattern.
        /// </summary>
        /// <since>2.6</since>
        public DecimalProperty NumberOfItemsY
        {
            // Maps to the core CountY in the same way NumberOfItemsX maps to CountX.
            get
            {
                DecimalProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new DecimalProperty(hpdPattern.CountY);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    int oldVh = hpdPattern.CountY;
                    int newVh = (int)value.Value;

                    // Uses the core name CountY, so the storage command sees CountY.
                    var pi = hpdPattern.GetType().GetProperty("CountY");

                    pi.SetValue(hpdPattern, newVh);

                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the number occurrences in the z direction in the pattern.
        /// </summary>
        /// <since>2.6</since>
        public DecimalProperty NumberOfItemsZ
        {
            // Maps to the core CountZ in the same way NumberOfItemsX maps to CountX.
            get
            {
                DecimalProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new DecimalProperty(hpdPattern.CountZ);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    int oldVh = hpdPattern.CountZ;
                    int newVh = (int)value.Value;

                    // Uses the core name CountZ; the write and the storage call follow in the same
                    // order as for the other counts.
                    var pi = hpdPattern.GetType().GetProperty("CountZ");
                    pi.SetValue(hpdPattern, newVh);
                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// Gets or sets the index number of the first occurrence in the pattern.
        /// </summary>
        /// <since>2.6</since>
        public DecimalProperty StartingIndex
        {
            // Maps to the core StartIndex, an int, which is wrapped in a DecimalProperty like the
            // counts.
            get
            {
                DecimalProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new DecimalProperty(hpdPattern.StartIndex);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    int oldVh = hpdPattern.StartIndex;
                    // Same int cast as the count setters, so the same value rules apply here.
                    int newVh = (int)value.Value;

                    // The core name StartIndex differs from the API name StartingIndex.
                    var pi = hpdPattern.GetType().GetProperty("StartIndex");

                    pi.SetValue(hpdPattern, newVh);

                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldVh, newVh);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Provides an undoable way to set a property
        /// </summary>
        /// <param name="pattern"> pattern containing the property's value</param>
        /// <param name="propertyName">property name</param>
        /// <param name="oldValue">old value</param>
        /// <param name="newValue">new value</param>
        internal override void InvokePropertyStorageCommand(
            BaseOccurrence pattern, 
            string propertyName, 
            object oldValue, 
            object newValue,
            string propGridName = null)
        {
            // Used by every setter in this class instead of the base implementation; the
            // pattern-specific helper receives this handle along with the core object, the
            // property name and both values.
            Extensions.InvokePatternPropertyStorageCommand(this, pattern, propertyName, oldValue, newValue);
        }

        /// <summary>
		/// Gets or sets the user defined properties.
        /// </summary>
        /// <since>2.9</since>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors hand this handle to the shared user defined property helper.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <summary>
        /// Gets or sets whether the pattern can be selected.
        /// </summary>
        public BooleanProperty Selectable
        {
            // The core bool is wrapped in a BooleanProperty.
            get
            {
                BooleanProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new BooleanProperty(hpdPattern.Selectable);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    // Rejects a null value before the core object is resolved, so a null argument
                    // fails without touching the pattern.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdPattern.Selectable;
                    // Value must cast to bool.
                    bool newValue = (bool)value.Value;

                    var pi = hpdPattern.GetType().GetProperty("Selectable");

                    // Applied before the editor attribute check, so the core object already holds
                    // the new value when propGridName is worked out.
                    pi.SetValue(hpdPattern, newValue);

                    // Inherited EditorAttribute declarations count too, since true is passed for
                    // inherit.
                    object[] editorAttributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propGridName = pi.Name;
                    // propGridName keeps the property name only when the core property carries an
                    // EditorAttribute. For example, with one present the argument is "Selectable",
                    // and with none it is an empty string.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propGridName = string.Empty;
                    }

                    // Unlike the distance and count setters, this passes a fifth argument to the
                    // override.
                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldValue, newValue, propGridName);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the separator used in the names of pattern occurrences.
        /// </summary>
        public TextProperty Separator
        {
            // The core string is wrapped in a TextProperty as it is.
            get
            {
                TextProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new TextProperty(hpdPattern.Separator);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    // A null property object is rejected up front, as in the Selectable setter.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdPattern.Separator;
                    // Value must cast to string.
                    string newValue = (string)value.Value;

                    var pi = hpdPattern.GetType().GetProperty("Separator");

                    pi.SetValue(hpdPattern, newValue);

                    // Whether the storage call gets "Separator" or an empty string depends on
                    // whether the core property has an EditorAttribute.
                    object[] editorAttributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propGridName = pi.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propGridName = string.Empty;
                    }

                    // Receives both strings and the propGridName worked out above.
                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldValue, newValue, propGridName);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the prefix used in the names of pattern occurrences.
        /// </summary>
        public TextProperty Prefix
        {
            // Reads the core Prefix, wraps it, then calls HpdAccessEnd.
            get
            {
                TextProperty retProp;
                try
                {
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retProp = new TextProperty(hpdPattern.Prefix);
                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retProp;
            }
            set
            {
                try
                {
                    // A null property object is rejected before the core object is resolved.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSupportPattern hpdPattern = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdPattern.Prefix;
                    string newValue = (string)value.Value;

                    var pi = hpdPattern.GetType().GetProperty("Prefix");

                    pi.SetValue(hpdPattern, newValue);

                    // As in Separator, an EditorAttribute on the core property decides whether
                    // propGridName is "Prefix" or an empty string.
                    object[] editorAttributes = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propGridName = pi.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propGridName = string.Empty;
                    }

                    // The core value has already been written when this call records the change.
                    InvokePropertyStorageCommand(hpdPattern, pi.Name, oldValue, newValue, propGridName);

                    HpdAccessEnd(hpdPattern);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion Public Methods

        #region Protected Constructors

        /// <summary>
        /// Initializes a new instance of the OccWdPattern class.
        /// </summary>
        /// <param name="id"></param>
        internal OccWdPattern(string id)
            : base(id)
        {
        }

        #endregion Protected Constructors

        #region Hpd Private Methods

        /// <summary>
        /// Every accessor in this class calls this first; when it throws, no core value is read or
        /// written.
        /// </summary>
        internal OccSupportPattern HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast turns both a missing ID and an occurrence of another type into null.
            OccSupportPattern hpdPattern = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSupportPattern;
            if (hpdPattern == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A pattern removed from the document can still be found by ID, so its registration
            // with the organizer is checked as well.
            if (hpdPattern.ParentOrganizer.IsOccRegistered(hpdPattern) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdPattern;
        }

        /// <summary>
        /// Accessors call this last, on success only, to copy the core object's ID back into _ID.
        /// </summary>
        internal void HpdAccessEnd(OccSupportPattern hpdObject)
        {
            if (hpdObject != null)
            {
                // A null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
