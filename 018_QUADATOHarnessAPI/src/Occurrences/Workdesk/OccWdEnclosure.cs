/*
 * Wraps a core enclosure occurrence, found by ID, and exposes its visibility flags, selectability,
 * placement and 3D export setting as API property objects. Most accessors start with
 * HpdAccessBegin, which checks that the API is initialized and that the ID still resolves to a
 * registered enclosure. They then read or write the core object and end with HpdAccessEnd, which
 * copies the object's ID back into the wrapper. Setters read the old value, assign the new one
 * through reflection, and hand both to InvokePropertyStorageCommand. An exception raised inside
 * these try blocks leaves as whatever ExceptionResolver.ResolveAllExceptions returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HpdOccurrences=QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    ///     This is an occurrence representing the enclosure in 3D.
    /// </summary>
    public class OccWdEnclosure : BaseWdOccurrence, IOccEnclosure
    {
        /// <summary>
        /// Internal constructor; the id names the core occurrence that the accessors look up on
        /// each call.
        /// </summary>
        internal OccWdEnclosure(String id) : base(id) { }


        /// <summary>
        ///   Property for accessing enclosure visibility flag.
        /// </summary>
        public BooleanProperty EnclosureVisible
        {
            // Reads VisibleEnclosure and reports true only when it equals Visible; any other
            // VisibilityType value, including NotVisible, reads as false.
            get
            {
                BooleanProperty propretyResult;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    propretyResult = new BooleanProperty(hpdObject.VisibleEnclosure == BaseOccurrence.VisibilityType.Visible);

                    // Reached only if the read succeeded; when an exception is thrown earlier, the
                    // wrapper's ID is not refreshed.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                  
						// Failures of the state, lookup and deletion checks in HpdAccessBegin also
						// arrive here and leave as the resolved exception.
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propretyResult;
            }
            // Writes true as Visible and false as NotVisible, so reading the flag back through the
            // getter returns the same bool.
            set
            {
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the assignment so that the storage command receives the
                    // value that was in place before the change.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType oldValue = hpdObject.VisibleEnclosure;

                    // Change value
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType newValue = (bool)value.Value 
                        ? BaseOccurrence.VisibilityType.Visible 
                        : BaseOccurrence.VisibilityType.NotVisible;

                    // The string must match the core property name exactly; propertyInfo.Name,
                    // which is the same string, is what the storage command is given.
                    var propertyInfo = hpdObject.GetType().GetProperty("VisibleEnclosure");
                    // The core object already holds the new value when the storage command runs;
                    // the visibility setters pass null as its last argument, whereas Selectable
                    // passes a name or an empty string.
                    propertyInfo.SetValue(hpdObject, newValue);

                    //Store to commands
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, null);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        ///   Property for accessing mounting panels visibility flag.
        /// </summary>
        public BooleanProperty MountingPanelsVisible
        {
            // Same pattern as EnclosureVisible, applied to VisibleMountingPanel: true only when
            // the core value is Visible.
            get
            {
                BooleanProperty propertyResult;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    propertyResult = new BooleanProperty(hpdObject.VisibleMountingPanel == BaseOccurrence.VisibilityType.Visible);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
            set
            {
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Kept as the core VisibilityType rather than a bool, so old and new values
                    // reach the storage command as the same type.
                    var oldValue = hpdObject.VisibleMountingPanel;
                    
                    // Change value
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType newValue = (bool)value.Value ? QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.Visible : QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.NotVisible;

                    // The core member is VisibleMountingPanel, singular, unlike the API name
                    // MountingPanelsVisible; the string has to keep that spelling.
                    var propertyInfo = hpdObject.GetType().GetProperty("VisibleMountingPanel");
                    propertyInfo.SetValue(hpdObject, newValue);

                    //Store to commands
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, null);
                    
                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                  
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }


        /// <summary>
        ///   Property for accessing mounting rails visibility flag.
        /// </summary>
        public BooleanProperty MountingRailsVisible
        {
            // Reads VisibleMountingRails; true only for Visible, false for any other value.
            get
            {
                BooleanProperty propertyResult;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    propertyResult = new BooleanProperty(hpdObject.VisibleMountingRails == BaseOccurrence.VisibilityType.Visible);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
            set
            {
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Old value read before the reflective assignment below, as in the other
                    // visibility setters.
                    var oldValue = hpdObject.VisibleMountingRails;
                    
                    // Change value
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType newValue = (bool)value.Value ? QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.Visible : QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.NotVisible;

                    // Name string must stay equal to the core member VisibleMountingRails.
                    var propertyInfo = hpdObject.GetType().GetProperty("VisibleMountingRails");
                    propertyInfo.SetValue(hpdObject, newValue);

                    //Store to commands
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, null);
                    
                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }


        /// <summary>
        ///   Property for accessing wire duct visibility flag.
        /// </summary>
        public BooleanProperty WireDuctsVisible
        {
            // Reads VisibleWireDucts; true only for Visible.
            get
            {
                BooleanProperty propertyResult;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    propertyResult = new BooleanProperty(hpdObject.VisibleWireDucts == BaseOccurrence.VisibilityType.Visible);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
            set
            {
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.VisibleWireDucts;
                    
                    // Change value
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType newValue = (bool)value.Value ? QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.Visible : QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.NotVisible;

                    // Name string must stay equal to the core member VisibleWireDucts.
                    var propertyInfo = hpdObject.GetType().GetProperty("VisibleWireDucts");
                    propertyInfo.SetValue(hpdObject, newValue);

                    //Store to commands
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, null);
                    
                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        ///   Property for accessing busbar visibility flag.
        /// </summary>
        public BooleanProperty BusbarsVisible
        {
            // Reads VisibleBusbar; true only for Visible.
            get
            {
                BooleanProperty propertyResult;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    propertyResult = new BooleanProperty(hpdObject.VisibleBusbar == BaseOccurrence.VisibilityType.Visible);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
            set
            {
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.VisibleBusbar;
                    
                    // Change value
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType newValue = (bool)value.Value ? QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.Visible : QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.VisibilityType.NotVisible;

                    
                    // The core member is VisibleBusbar, singular, unlike the API name
                    // BusbarsVisible.
                    var propertyInfo = hpdObject.GetType().GetProperty("VisibleBusbar");
                    propertyInfo.SetValue(hpdObject, newValue);

                    //Store to commands
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, null);
                    
                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

    
        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties 
        { 
            // Delegates straight to GetUserDefinedProperties and SetUserDefinedProperties; nothing
            // here checks for null or resolves exceptions.
            get
            {
                var propertyResult = this.GetUserDefinedProperties();
                return propertyResult;
            }
            set
            {
                
                this.SetUserDefinedProperties(value);                
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Selectable
        {
            // Unlike the visibility flags, the core Selectable value is used as a bool directly,
            // with no VisibilityType mapping.
            get
            {
                BooleanProperty propertyResult;
                try
                {
                    // Get current value
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    propertyResult = new BooleanProperty(hpdObject.Selectable);

                    // Leave wrapper object
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
						throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return propertyResult;
            }
            set
            {
                try
                {
                    // Runs before HpdAccessBegin, so a null value is rejected without looking up
                    // the core object; that rejection is also passed through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Selectable;
                    // Both values are plain bools here, so the storage command receives bool old
                    // and new values.
                    var newValue = (bool)value.Value;

                    var propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);

                    // Collects any EditorAttribute found on the core Selectable property.
                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = propertyInfo.Name;

                    // Example: with no EditorAttribute the last argument becomes String.Empty;
                    // with one it stays "Selectable".
                    if (attrs == null || attrs.Length == 0)
                        propertyName = String.Empty;

                    // The second and last arguments differ only when the attribute is absent.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, propertyName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc />
        public TransformProperty<LengthProperty> Position
        {
            // Delegates to GetPosition and SetPosition. The setter's null check sits outside any
            // try, so whatever ValidateNonNullArguments raises is not passed through
            // ExceptionResolver here.
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc />
        public TransformProperty<AngleProperty> Rotation
        {
            // Same as Position, but for the angle transform, through GetRotation and SetRotation.
            get => this.GetRotation();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Exportable3D
        {
            // Delegates to GetExportable3D and SetExportable3D after the same unwrapped null
            // check.
            get => this.GetExportable3D();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Returns the live core enclosure for _ID, after three checks made in order: the API must
        /// be initialized, _ID must resolve to an OccEnclosure, and that object must still be
        /// registered with its ParentOrganizer. Each failed check throws its own exception type.
        /// </summary>
        internal HpdOccurrences.Designer.OccEnclosure HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as-cast turns an ID that belongs to another occurrence type into null, so it
            // fails with the same ObjectInvalidException as an unknown ID.
            var hpdObject = SelfControler<HpdOccurrences.BaseOccurrence>.FindInstance(this._ID) as
                            HpdOccurrences.Designer.OccEnclosure;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // Finding the object is not enough: if its ParentOrganizer no longer registers it, the
            // occurrence counts as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID +
                                                     ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID so that later lookups use it; a null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(HpdOccurrences.Designer.OccEnclosure hpdObject)
        {
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }
    }
}
