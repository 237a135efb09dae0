/*
 * Exposes one harness occurrence from the project core as a workdesk API object that lists, adds
 * and removes its content and reads and writes four harness properties. Each accessor resolves the
 * live core OccHarness from the stored ID through HpdAccessBegin, works on it, and then calls
 * HpdAccessEnd, which copies the core object's ID back into _ID. Property setters write the new
 * value by reflection and then pass the old value, the new value and a label to
 * InvokePropertyStorageCommand. Most public members catch any exception and rethrow the result of
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Projects;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Holds no harness data of its own, only the inherited _ID, so every read or write looks the
    /// core object up again.
    /// </summary>
    public class OccWdWireHarness : BaseWdOccurrence, IOccWireHarness
    {
        #region Public Methods

        /// <summary>
        /// The Select and OfType steps are deferred, so the API wrappers are built when the caller
        /// enumerates the result, after HpdAccessEnd has run and outside this try block.
        /// </summary>
        public IEnumerable<IWireHarnessAddable> GetContent()
        {
            try
            {
                // Content listing asks for a Full data request, whereas the property accessors
                // below ask only for Common.
                OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Full);

                // Only occurrences linked by the Harness relation are listed, and any whose
                // API wrapper is not an IWireHarnessAddable is dropped by OfType.
                var result = hpdHarness.ParentOrganizer.GetSlavedOccs(hpdHarness, RelationType.Harness)
                    .Select(o => _occFactory.GetApiOccurrence(o)).OfType<IWireHarnessAddable>();

                HpdAccessEnd(hpdHarness);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The occurrence attaches itself through its own AddToWireHarness, so each addable type
        /// decides how it joins this harness.
        /// </summary>
        public void Add(IWireHarnessAddable occurrence)
        {
            try
            {
                Validations.ValidateNonNullArgumentsWithCollections(() =>  new[] {occurrence });
                occurrence.AddToWireHarness(this);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Passes the whole batch, with this harness as the target, to
        /// WireHarnessAddableExtensions.AddToWireHarness, and adds no validation or exception
        /// translation at this level.
        /// </summary>
        public void Add(IEnumerable<IWireHarnessAddable> occurrences)
        {
            WireHarnessAddableExtensions.AddToWireHarness(this, occurrences);
        }

        /// <summary>
        /// No harness is passed to RemoveFromWireHarness, so the occurrence detaches itself from
        /// whichever harness currently holds it.
        /// </summary>
        public void Remove(IWireHarnessAddable occurrence)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] {occurrence});
                occurrence.RemoveFromWireHarness();
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Only the collection reference is validated here; each element is validated and
        /// translated by the single-item Remove. The loop stops at the first failure, earlier
        /// removals stay in effect, and the error passes through ResolveAllExceptions a second time
        /// in the outer catch.
        /// </summary>
        public void Remove(IEnumerable<IWireHarnessAddable> occurrences)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] { occurrences });
                occurrences.ForEach(o => Remove(o));
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        public WireHarnessInfo GetWireHarnessInfo()
        {
            // Delegates to an extension method that is called on this instance.
            return this.GetWireHarnessInfoImplementation();
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Both accessors delegate to extension methods on this instance and do no exception
        /// translation here.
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

        #endregion

        /// <summary>
        /// The public name QuadatoExport maps onto the core property P8Exportable.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    // Reads only need a Common data request; the value is wrapped in a new
                    // BooleanProperty, so changing the returned object does not write back.
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var toReturn = new BooleanProperty(hpdHarness.P8Exportable);
                    HpdAccessEnd(hpdHarness);
                    return toReturn;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // Rejects a null wrapper before the core object is resolved.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The previous value is captured before the write, because the storage command
                    // needs both the old and the new value.
                    var oldValue = hpdHarness.P8Exportable;
                    // Unboxing to bool throws if Value is null or not a bool; the catch below
                    // translates that exception.
                    var newValue = (bool)value.Value;

                    // The write goes through reflection on the runtime type, so the core property
                    // must exist by this exact name with a public setter.
                    hpdHarness.GetType().GetProperty("P8Exportable").SetValue(hpdHarness, newValue);

                    // The search includes inherited attributes, because the last argument is true.
                    var descriptiveAttributes = hpdHarness.GetType().GetProperty("P8Exportable").GetCustomAttributes(typeof(EditorAttribute), true);
                    string label = hpdHarness.GetType().GetProperty("P8Exportable").Name;
                    // Example: if P8Exportable carries an EditorAttribute, the label stays
                    // "P8Exportable"; otherwise the label is cleared.
                    if (descriptiveAttributes == null || descriptiveAttributes.Length == 0)
                    {
                        // same behavior as hpdapi
                        label = string.Empty;
                    }

                    // The property name is passed separately from the label, so the command always
                    // knows which property changed, even when the label is empty.
                    InvokePropertyStorageCommand(hpdHarness, hpdHarness.GetType().GetProperty("P8Exportable").Name,
                        oldValue, newValue, label);
                    // Reached only on success; if any step above throws, _ID is not refreshed.
                    HpdAccessEnd(hpdHarness);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// The public name ERPNumber maps onto the core property ERPNumberCustom; the getter and
        /// setter follow the same pattern as QuadatoExport.
        /// </summary>
        public TextProperty ERPNumber
        {
            get
            {
                try
                {
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var toReturn = new TextProperty(hpdHarness.ERPNumberCustom);
                    HpdAccessEnd(hpdHarness);
                    return toReturn;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdHarness.ERPNumberCustom;
                    // A null Value casts to a null string without error, but a non-string Value
                    // throws InvalidCastException.
                    var newValue = (string)value.Value;

                    hpdHarness.GetType().GetProperty("ERPNumberCustom").SetValue(hpdHarness, newValue);

                    var descriptiveAttributes = hpdHarness.GetType().GetProperty("ERPNumberCustom").GetCustomAttributes(typeof(EditorAttribute), true);
                    string label = hpdHarness.GetType().GetProperty("ERPNumberCustom").Name;
                    if (descriptiveAttributes == null || descriptiveAttributes.Length == 0)
                    {
                        // same behavior as hpdapi
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdHarness, hpdHarness.GetType().GetProperty("ERPNumberCustom").Name,
                        oldValue, newValue, label);
                    HpdAccessEnd(hpdHarness);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Same read and write pattern as above, applied to the core Description property.
        /// </summary>
        public TextProperty Description
        {
            get
            {
                try
                {
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var toReturn = new TextProperty(hpdHarness.Description);
                    HpdAccessEnd(hpdHarness);
                    return toReturn;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdHarness.Description;
                    var newValue = (string)value.Value;

                    hpdHarness.GetType().GetProperty("Description").SetValue(hpdHarness, newValue);

                    var descriptiveAttributes = hpdHarness.GetType().GetProperty("Description").GetCustomAttributes(typeof(EditorAttribute), true);
                    string label = hpdHarness.GetType().GetProperty("Description").Name;
                    if (descriptiveAttributes == null || descriptiveAttributes.Length == 0)
                    {
                        // same behavior as hpdapi
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdHarness, hpdHarness.GetType().GetProperty("Description").Name,
                        oldValue, newValue, label);
                    HpdAccessEnd(hpdHarness);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Same read and write pattern as above, applied to the core PartNumber property.
        /// </summary>
        public TextProperty PartNumber
        {
            get
            {
                try
                {
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var toReturn = new TextProperty(hpdHarness.PartNumber);
                    HpdAccessEnd(hpdHarness);
                    return toReturn;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccHarness hpdHarness = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdHarness.PartNumber;
                    var newValue = (string)value.Value;

                    hpdHarness.GetType().GetProperty("PartNumber").SetValue(hpdHarness, newValue);

                    var descriptiveAttributes = hpdHarness.GetType().GetProperty("PartNumber").GetCustomAttributes(typeof(EditorAttribute), true);
                    string label = hpdHarness.GetType().GetProperty("PartNumber").Name;
                    if (descriptiveAttributes == null || descriptiveAttributes.Length == 0)
                    {
                        // same behavior as hpdapi
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdHarness, hpdHarness.GetType().GetProperty("PartNumber").Name,
                        oldValue, newValue, label);
                    HpdAccessEnd(hpdHarness);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        //This is for internal access only. 3rd party code should never have to use this directly, since the
        //ID is pushed to the HpdApi layer during construction. If it does need the wire harness, it can be accessed
        //from the HpdApi layer which will have the cached wire harness available through the HpdApi ID.
        internal OccWdWireHarness(string id) : base(id)
        {
        }

        #region HANDLING DIRECT ACCESS TO HPD API INTERFACE

        /// <summary>
        /// Performs three checks in order, each with its own exception type: the API must be
        /// initialized, the ID must resolve to an OccHarness, and that occurrence must still be
        /// registered with its organizer.
        /// </summary>
        internal OccHarness HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The cast uses "as", so an ID that resolves to a core occurrence of another type is
            // reported as nonexistent, the same as an unknown ID.
            var occ = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccHarness;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object can still be found by ID after it has left its document, so registration
            // is checked on its own.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return occ;
        }

        /// <summary>
        /// Must be paired with HpdAccessBegin; it refreshes _ID from the core object's current ID,
        /// and a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccHarness hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
