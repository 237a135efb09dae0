/*
 * Exposes a notes table occurrence to the API, backed by a core OccCNotesTable that is looked up
 * by _ID on every call. Each accessor brackets its work with HpdAccessBegin, which checks the API
 * state, the object's type and its registration with the parent organizer, and HpdAccessEnd, which
 * writes the object's ID back into _ID. User-defined properties are read into a change-reporting
 * BindingList and written by replacing the core list. The three boolean flags are written through
 * reflection, then handed to InvokePropertyStorageCommand with their old and new values. Name,
 * notes, font and decorations are delegated to OccTableExtension and Occ2DUtilsExtension, and
 * FitTable and UpdateNotesTable call straight through to the core object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implementation of Occurrence Notes Table.
    /// </summary>
    public class OccNbNotesTable : BaseNbDrawableOccurrence,
        IOccNotesTable,
        I2DFreeDrawing
    {
        #region Implementation of IUserDefinedProperties

        /// <summary>
        /// <see cref="IUserDefinedProperties.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Replaced inside the try. If the lookup fails, the exception is rethrown, so this
                // empty list is never returned.
                BindingList<UserDefinedProperty> retVal = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Creates new wrappers, each with the core property's name and an API property
                    // from ApiObjectFactory.
                    retVal = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    retVal.RaiseListChangedEvents = true;
                    // Further edits to the returned list are forwarded to
                    // ChangeUserDefinedProperties.
                    retVal.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // Throws when any name appears twice with the same property runtime type. For
                    // example, two "Author" TextProperty entries fail, while "Author" as
                    // TextProperty and "Author" as BooleanProperty pass. A null value fails in
                    // ToList and goes through ExceptionResolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The core list is replaced, not merged, so properties left out of value are
                    // gone afterwards.
                    hpdObject.Properties = propertyList;
                    // Refreshes the parent organizer's property grid entry "Properties" after the
                    // replacement.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion
        #region public

        /// <summary>
        /// <see cref="IOccNotesTable.AvoidDisplayConfiguration"/>
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            [ExcludeFromCodeCoverage]
            get
            {
                try
                {
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reports the core AvoidApplyDisplayConfiguration flag wrapped in a new
                    // BooleanProperty.
                    var rVal = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);

                    return rVal;
                }
                catch (Exception bEx)
                {
                    throw ExceptionResolver.ResolveAllExceptions(bEx);
                }
            }
            [ExcludeFromCodeCoverage]
            set
            {
                try
                {
                    // A null BooleanProperty is rejected here, before any core lookup.
                    Validations.ValidateNonNullArguments(() => value);
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    // Unboxes the wrapped value. The old value is read first so both can be passed
                    // to the storage command.
                    bool newValue = (bool)value.Value;
                    // The property is written by reflection using its core name. The same
                    // PropertyInfo then supplies the attribute check and the name passed to
                    // InvokePropertyStorageCommand.
                    var propInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propInfo.SetValue(hpdObject, newValue);
                    // The display name stays as the property name only when the core property
                    // carries an EditorAttribute, inherited ones included. Otherwise it becomes an
                    // empty string.
                    var customMetadataAttr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameToDisplay = propInfo.Name;
                    if (customMetadataAttr == null || customMetadataAttr.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    // Called after the core object already holds the new value, with both the
                    // previous and the new value.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, nameToDisplay);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccNotesTable.ShowNumbers"/>
        /// </summary>
        public BooleanProperty ShowNumbers
        {
            [ExcludeFromCodeCoverage]
            get
            {
                try
                {
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Mirrors the core ShowNumbers flag as a new BooleanProperty.
                    var rVal = new BooleanProperty(hpdObject.ShowNumbers);
                    HpdAccessEnd(hpdObject);

                    return rVal;
                }
                catch (Exception bEx)
                {
                    throw ExceptionResolver.ResolveAllExceptions(bEx);
                }
            }
            [ExcludeFromCodeCoverage]
            set
            {
                try
                {
                    // Null is refused before the core object is looked up.
                    Validations.ValidateNonNullArguments(() => value);
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.ShowNumbers;
                    bool newValue = (bool)value.Value;
                    // Sets ShowNumbers through reflection, then reuses the same PropertyInfo for
                    // the attribute check and the command.
                    var propInfo = hpdObject.GetType().GetProperty("ShowNumbers");
                    propInfo.SetValue(hpdObject, newValue);
                    var customMetadataAttr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameToDisplay = propInfo.Name;
                    // No EditorAttribute on the core property means the command gets an empty
                    // display name.
                    if (customMetadataAttr == null || customMetadataAttr.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    // The core flag is already changed when this runs, and the old value is passed
                    // alongside the new one.
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, nameToDisplay);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccNotesTable.ShowBorder"/>
        /// </summary>
        public BooleanProperty ShowBorder
        {
            [ExcludeFromCodeCoverage]
            get
            {
                try
                {
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowBorder is backed by the core BorderVisibility flag, so the names differ
                    // between the API and the core object.
                    var rVal = new BooleanProperty(hpdObject.BorderVisibility);
                    HpdAccessEnd(hpdObject);

                    return rVal;
                }
                catch (Exception bEx)
                {
                    throw ExceptionResolver.ResolveAllExceptions(bEx);
                }
            }
            [ExcludeFromCodeCoverage]
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.BorderVisibility;
                    bool newValue = (bool)value.Value;
                    // The reflection target is BorderVisibility, so the command below receives
                    // that core name, not "ShowBorder".
                    var propInfo = hpdObject.GetType().GetProperty("BorderVisibility");
                    propInfo.SetValue(hpdObject, newValue);
                    var customMetadataAttr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string nameToDisplay = propInfo.Name;
                    // The display name is kept only if BorderVisibility carries an
                    // EditorAttribute. Otherwise it is passed as an empty string.
                    if (customMetadataAttr == null || customMetadataAttr.Length == 0)
                    {
                        nameToDisplay = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, nameToDisplay);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Constructors

        internal OccNbNotesTable(string id) : base(id)
        {
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Every member of this class goes through here. Because of the as-cast, an ID that
        /// resolves to a different occurrence type raises ObjectInvalidException, just like an
        /// unknown ID.
        /// </summary>
        internal OccCNotesTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCNotesTable hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCNotesTable;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var currentOccurrence = hpdObject;
            {
                // Objects no longer registered with their parent organizer are reported as
                // deleted, unless they are OccBaseNailStatic.
                if (currentOccurrence != null && currentOccurrence.ParentOrganizer.IsOccRegistered(currentOccurrence) == false && !(currentOccurrence is OccBaseNailStatic))
                {
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
                }
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's ID into _ID. A null argument leaves it as it was.
        /// </summary>
        internal void HpdAccessEnd(OccCNotesTable hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion

        #region IOccCommonTable interface

        /// <summary>
        /// <see cref="IOccCommonTable.Name"/>
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override TextProperty Name
        {
            // The instance is passed as IOccNotesTable to the shared table extension, both for
            // reading and for writing.
            get { return OccTableExtension.GetName((IOccNotesTable)this); }
            set { OccTableExtension.SetName((IOccNotesTable)this, value); }
        }

        #endregion

        #region IOccNotesTable interface

        /// <summary>
        /// <see cref="IOccNotesTable.Notes"/>
        /// </summary>
        [ExcludeFromCodeCoverage]
        public List<ApiNote> Notes
        {
            // Reading and writing the notes list are both done by OccTableExtension on this
            // instance.
            get { return OccTableExtension.GetNotes(this); }
            set { OccTableExtension.SetNotes(this, value); }
        }

        /// <summary>
        /// <see cref="IOccNotesTable.TextFont"/>
        /// </summary>
        [ExcludeFromCodeCoverage]
        public ApiFont TextFont
        {
            get { return OccTableExtension.GetTextFont(this); }
            set { OccTableExtension.SetTextFont(this, value); }
        }

        #endregion

        #region IOccDoc2DNailStaticExtension

        /// <summary>
        /// <see cref="IOccDoc2DDecorableOccurrenceExtension.Decorations"/>
        /// </summary>
        [ExcludeFromCodeCoverage]
        public IEnumerable<DecorationItem> Decorations
        {
            // Read-only. The decorations come from Occ2DUtilsExtension for this occurrence.
            get { return Occ2DUtilsExtension.GetDecorations(this); }
        }

        #endregion

        #region Public method

        /// <summary>
        /// <see cref="IOccNotesTable.FitTable"/>
        /// </summary>
        public void FitTable()
        {
            try
            {
                OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Delegates the fitting to the core table between the usual access checks.
                hpdObject.FitTable();
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// <see cref="IOccNotesTable.UpdateNotesTable"/>
        /// </summary>
        public void UpdateNotesTable()
        {
            try
            {
                OccCNotesTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Asks the core table to refresh its content, passing false.
                hpdObject.UpdateContent(false);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion
    }
}
