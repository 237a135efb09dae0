/*
 * Exposes an enclosure occurrence from the designer layer through API property wrappers. The
 * occurrence is identified only by its string ID and is fetched again on every access. Selectable
 * and five visibility flags use the same pattern: HpdAccessBegin validates and returns the entity,
 * the value is read or written, HpdAccessEnd refreshes _ID, and any exception goes through
 * ExceptionResolver. The visibility flags map a boolean to the designer's VisibilityType.
 * Position, Rotation, Exportable3D and user-defined properties are passed to helpers in
 * BaseWsOccurrence instead.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using ENUM = QUADATO.Harness.API.Common.Enums;
    using ID = QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest;    
    using QUADATO.Harness.API.Exceptions;
    using HpdCommon = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using Hpd = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System.Reflection;
    using QUADATO.Harness.API.Occurrences.Interfaces;

    /// <summary>
    /// Represents a area of production line, to which a panel is attached, and components supporting the area.
    /// </summary>
    public class OccWsEnclosure : BaseWsOccurrence, IOccEnclosure
	{
        /// <summary>
        /// Gets a list of UserDefinedProperty.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both directions go to the base-class helpers; this class adds no checks of its own.
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Defines information about selectability of the occurrence.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty hpdObject;
                try
                {
                    // Each read fetches the entity anew, so a missing or deleted enclosure throws
                    // instead of returning a value.
                    Hpd.OccEnclosure hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    hpdObject = new BooleanProperty(hpdInstance.Selectable);
                    // This is skipped when an exception occurs, leaving _ID as it was.
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    // Callers receive whatever exception the resolver returns for the original
                    // one.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }

            set
            {
                try
                {
                    // A null wrapper is rejected before the entity is looked up or changed.
                    Validations.ValidateNonNullArguments(() => value);
                    Hpd.OccEnclosure hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the storage command can record
                    // the change from old to new.
                    bool oldVal = hpdObject.Selectable;
                    // The wrapper's Value is cast straight to bool; a null or non-boolean Value
                    // throws here, and the resolver handles that exception.
                    bool newVal = (bool)value.Value;
                    // The property is found by name on the runtime type, so the string must match
                    // the designer property exactly.
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("Selectable");
                    varPropInfo.SetValue(hpdObject, newVal);
                    // The attribute check includes inherited attributes. Without an
                    // EditorAttribute the last argument becomes an empty string, so the call
                    // receives "Selectable" and either "Selectable" or "".
                    object[] attribs = varPropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = varPropInfo.Name;
                    if (attribs == null || attribs.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    // The command runs after the value has already been set on the entity.
                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldVal, newVal, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines a location. Only translation can be specified.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get { return this.GetPosition(); }
            // The null check runs before the base helper, so a null transform never reaches
            // SetPosition.
            set { Validations.ValidateNonNullArguments(() => value); this.SetPosition(value); }
        }

        /// <summary>
        /// Defines the rotation of the component.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get { return this.GetRotation(); }
            // Same pattern as Position: the null check comes first, then the base helper does the
            // work.
            set { Validations.ValidateNonNullArguments(() => value); this.SetRotation(value); }
        }

        /// <summary>
        /// Defines whether the occurrence is exportable to 3D.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get { return this.GetExportable3D(); }
            // The wrapper must be non-null, and the base helper performs the actual read or write.
            set { Validations.ValidateNonNullArguments(() => value); this.SetExportable3D(value); }
        }

        /// <summary>
        /// Initializes a new instance of the OccWsEnclosure class with a specific id.
        /// </summary>
        /// <param name="id">The specific ID.</param>
        internal OccWsEnclosure(string id)
            : base(id)
        {

        }

        /// <summary>
        /// Returns the instance of OccEnclosure class.
        /// </summary>
        /// <param name="dataRequest">Data request of the context.</param>
        /// <returns>The instance of OccEnclosure.</returns>
        internal Hpd.OccEnclosure HpdAccessBegin(ENUM.ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no lookup happens while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast gives null both for an unknown ID and for an instance of another type,
            // and both raise ObjectInvalidException.
            Hpd.OccEnclosure hpdEntity = HpdCommon.OccEnclosure.FindInstance(this._ID) as Hpd.OccEnclosure;
            if (hpdEntity == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An instance that can still be found but is no longer registered with its parent
            // organizer counts as deleted.
            if (!hpdEntity.ParentOrganizer.IsOccRegistered(hpdEntity))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdEntity;
        }

        /// <summary>
        /// Updates the ID from the instance of OccEnclosure class.
        /// </summary>
        /// <param name="hpdObject">Hpd object of type QUADATO.Harness.ProjectCore.Occurrences.Designer.OccEnclosure.</param>
        internal void HpdAccessEnd(Hpd.OccEnclosure hpdObject)
        {
            if (hpdObject != null)
            {
                // After each successful access, _ID takes the entity's current ID.
                this._ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Defines information about visibility of the OccWsEnclosure occurrence.
        /// </summary>
        public BooleanProperty EnclosureVisible
        {
            get
            {
                BooleanProperty hpdObject;

                try
                {
                    Hpd.OccEnclosure hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Only VisibilityType.Visible gives true; NotVisible or any other enum value
                    // gives false.
                    hpdObject = new BooleanProperty(hpdInstance.VisibleEnclosure == Hpd.OccEnclosure.VisibilityType.Visible);
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }
            set
            {
                try
                {
                    // There is no explicit null check in this setter. A null value fails at
                    // value.Value below, and that exception goes through the resolver.
                    Hpd.OccEnclosure hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);

                    Hpd.OccEnclosure.VisibilityType oldValue = hpdObject.VisibleEnclosure;
                    // true maps to Visible and false to NotVisible, so reading the value back
                    // reverses this mapping.
                    Hpd.OccEnclosure.VisibilityType newValue = (bool)value.Value ? Hpd.OccEnclosure.VisibilityType.Visible : Hpd.OccEnclosure.VisibilityType.NotVisible;

                    // Set the property to new value
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("VisibleEnclosure");
                    varPropInfo.SetValue(hpdObject, newValue);

                    // Unlike Selectable, this uses the four-argument overload with no
                    // EditorAttribute check, passing the enum values instead of booleans.
                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines information about visibility of the OccWsMountingPanel occurrence.
        /// </summary>
        public BooleanProperty MountingPanelsVisible
        {
            get
            {
                BooleanProperty hpdObject;
                try
                {
                    Hpd.OccEnclosure hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Same mapping as EnclosureVisible, applied to VisibleMountingPanel.
                    hpdObject = new BooleanProperty(hpdInstance.VisibleMountingPanel == Hpd.OccEnclosure.VisibilityType.Visible);
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }
            set
            {
                try
                {
                    Hpd.OccEnclosure hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);

                    Hpd.OccEnclosure.VisibilityType oldValue = hpdObject.VisibleMountingPanel;
                    // The boolean maps to Visible or NotVisible before the reflective write.
                    Hpd.OccEnclosure.VisibilityType newValue = (bool)value.Value ? Hpd.OccEnclosure.VisibilityType.Visible : Hpd.OccEnclosure.VisibilityType.NotVisible;

                    // Set the property to new value
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("VisibleMountingPanel");
                    varPropInfo.SetValue(hpdObject, newValue);

                    // The old and new values are recorded under the designer property name
                    // "VisibleMountingPanel".
                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines information about visibility of the OccWsMountingRails occurrence.
        /// </summary>
        public BooleanProperty MountingRailsVisible
        {
            get
            {
                BooleanProperty hpdObject;

                try
                {
                    Hpd.OccEnclosure hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Only Visible counts as true for the mounting-rails flag.
                    hpdObject = new BooleanProperty(hpdInstance.VisibleMountingRails == Hpd.OccEnclosure.VisibilityType.Visible);
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }
            set
            {
                try
                {
                    Hpd.OccEnclosure hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);

                    Hpd.OccEnclosure.VisibilityType oldValue = hpdObject.VisibleMountingRails;
                    // true maps to Visible and false to NotVisible; a null wrapper or Value throws
                    // here, and the resolver handles it.
                    Hpd.OccEnclosure.VisibilityType newValue = (bool)value.Value ? Hpd.OccEnclosure.VisibilityType.Visible : Hpd.OccEnclosure.VisibilityType.NotVisible;

                    // Set the property to new value
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("VisibleMountingRails");
                    varPropInfo.SetValue(hpdObject, newValue);

                    // The change is recorded under "VisibleMountingRails" after the entity has
                    // been updated.
                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines information about visibility of the OccWsWireDucts occurrence.
        /// </summary>
        public BooleanProperty WireDuctsVisible
        {
            get
            {
                BooleanProperty hpdObject;

                try
                {
                    Hpd.OccEnclosure hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // Any wire-duct visibility other than Visible reads as false.
                    hpdObject = new BooleanProperty(hpdInstance.VisibleWireDucts == Hpd.OccEnclosure.VisibilityType.Visible);
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }
            set
            {
                try
                {
                    Hpd.OccEnclosure hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);

                    Hpd.OccEnclosure.VisibilityType oldValue = hpdObject.VisibleWireDucts;
                    // The same boolean-to-enum mapping used by the other visibility setters.
                    Hpd.OccEnclosure.VisibilityType newValue = (bool)value.Value ? Hpd.OccEnclosure.VisibilityType.Visible : Hpd.OccEnclosure.VisibilityType.NotVisible;

                    // Set the property to new value
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("VisibleWireDucts");
                    varPropInfo.SetValue(hpdObject, newValue);

                    // The change is recorded under "VisibleWireDucts" after the reflective write.
                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines information about visibility of the OccWsBusbars occurrence.
        /// </summary>
        public BooleanProperty BusbarsVisible
        {
            get
            {
                BooleanProperty hpdObject;

                try
                {
                    Hpd.OccEnclosure hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The busbar flag reads true only for Visible.
                    hpdObject = new BooleanProperty(hpdInstance.VisibleBusbar == Hpd.OccEnclosure.VisibilityType.Visible);
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }
            set
            {
                try
                {
                    Hpd.OccEnclosure hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);

                    Hpd.OccEnclosure.VisibilityType oldValue = hpdObject.VisibleBusbar;
                    Hpd.OccEnclosure.VisibilityType newValue = (bool)value.Value ? Hpd.OccEnclosure.VisibilityType.Visible : Hpd.OccEnclosure.VisibilityType.NotVisible;

                    // Set the property to new value
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("VisibleBusbar");
                    // The property name "VisibleBusbar" must match the designer class exactly, or
                    // this reflective write fails.
                    varPropInfo.SetValue(hpdObject, newValue);

                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // A failure at any step, including a null value or a missing property, is
                    // rethrown through the resolver, and _ID stays unchanged.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
	}
}
