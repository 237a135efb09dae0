/*
 * Wraps a core OccSuperPin, found through the stored _ID, as an API grouped-pin occurrence. Each
 * member that reads core data first calls HpdAccessBegin, which checks the API state and that the
 * occurrence still exists and is registered. The member then reads or writes the core object and
 * calls HpdAccessEnd, which copies the object's ID back into _ID. Exceptions on that path go
 * through ExceptionResolver before being rethrown. Electrical options, user-defined properties,
 * anchoring and auxiliary virtual pins are handed to extension helpers that take this object; the
 * pin has no library part and is never flat.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;

using QUADATO.Harness.ProjectCore;

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using QUADATO.Harness.API.Occurrences.Workdesk;
using HpdApiException = QUADATO.Harness.API.Exceptions.HpdApiException;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Grouped signal pin. Physically not in WD, but has a graphical property.
    /// Implements interface <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence"/>
    /// </summary>
    public class OccWdGroupedPin : BaseWdPin, IOccGroupedPin, IElectricalOptionsMember
    {
		#region Properties

        /// <summary>
        /// Reading goes through the GetElectricalOptions extension. Writing needs the first parent
        /// that is an IConnectableObjectBase, and First() throws InvalidOperationException when
        /// Parents holds none, so a pin without such a parent cannot take new options.
        /// </summary>
        public IList<QUADATO.Harness.API.ApiProperties.ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
            set
            {
                var connectableObject = Parents.OfType<IConnectableObjectBase>().First();
                ElectricalOptionsMemberExtensions.SetElectricalOptionsOfOcc(this, connectableObject, value);
            }
        }

        /// <summary>
        /// Fixed to false for this pin type, whatever its parents are.
        /// </summary>
        public override bool IsFlat
        {
            get { return false; }
        }

        /// <summary>
        /// Grouped pins carry no library part, so callers must handle null here.
        /// </summary>
        public override BaseLibraryPart LibraryPart { get { return null; } }

        #endregion

        #region Methods

        /// <summary>
        /// See <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccPin.GetConnectedWires()"/>
        /// </summary>
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            var resultForReconnecting = new List<IReconnectable>();
            try
            {
                // This uses a Full data request, while the property getters below ask only for
                // Common.
                var occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Full);

                // Not-connected wires come first, then master paths appended in the order
                // GetMasterPaths returns them, each turned into its API wrapper by the occurrence
                // factory. Example: two loose wires and one master path give a list of three, with
                // the wires at 0 and 1 and the path at 2.
                resultForReconnecting = occurrence.GetNotConnectedWireList().Select(w => _occFactory.GetApiOccurrence(w as ProjectCore.Occurrences.BaseOccurrence) as IReconnectable).ToList();
                resultForReconnecting.AddRange(occurrence.GetMasterPaths().Select(p => _occFactory.GetApiOccurrence(p as ProjectCore.Occurrences.BaseOccurrence) as IReconnectable));

                this.HpdAccessEnd(occurrence);

                return resultForReconnecting;
            }
            catch (Exception ex)
            {
                // Any failure, including the state and existence checks in HpdAccessBegin, is
                // converted by ExceptionResolver and rethrown.
                throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region VirtualPinsWrapper Interface implementation

        /// <summary>
        /// See <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IVirtualPinsWrapper.AddAuxiliaryVirtualPin" />
        /// </summary>
        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin()
        {
            // Handled by the shared extension, with this pin acting as the virtual-pins wrapper.
            return this.AddAuxiliaryVirtualPinImplementation();
        }

        /// <summary>
        /// See <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IVirtualPinsWrapper.RemoveAuxiliaryVirtualPin" />
        /// </summary>
        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            this.RemoveAuxiliaryVirtualPinImplementation(auxiliaryVirtualPin);
        }

        #endregion

        #region IUserDefinedProperties

        /// <summary>
        /// See <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IUserDefinedProperties.UserDefinedProperties" />
        /// </summary>
        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Both directions go to the shared helper, with this occurrence passed as context.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this , value); }
        }

        #endregion

        /// <summary>
        /// <inheritdoc cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence.Selectable"/>
        /// </summary>
        public API.ApiProperties.BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new BooleanProperty is built from the core flag on every read.
                    var property = new API.ApiProperties.BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                    return property;
                }
                catch (Exception ex)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Null is rejected before the core object is touched; value.Value must then
                    // hold a bool, otherwise the cast throws and the catch converts the exception.
                    API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so it can be handed to the
                    // storage command together with the new one.
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = (bool)value.Value;
                    // The core flag is written by reflection through its public Selectable
                    // property, and the same PropertyInfo supplies the name and attributes used
                    // for the storage command.
                    System.Reflection.PropertyInfo propertyInfo = hpdObject.GetType().GetProperty(@"Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // The attribute search includes inherited declarations; the last argument
                    // passed below is "Selectable" only when an EditorAttribute is found, and an
                    // empty string otherwise.
                    Object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propertyInfo.Name;
                    if ((customAttributes == null) || (customAttributes.Length == 0))
                    {
                        name = string.Empty;
                    }
                    // Runs after the new value is already set on the core object and receives the
                    // property name with the old and new values.
                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, name);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// See <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence.Anchored" />
        /// </summary>
        public API.ApiProperties.BooleanProperty Anchored
        {
            get { return OccurrencePropertyExtension.GetAnchored(this); }
            set
            {
                // Null is rejected here before the extension is called.
                API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }

        /// <summary>
        /// <inheritdoc cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccPin.RefDes"/>
        /// </summary>
        public API.ApiProperties.TextProperty RefDes
        {
            get
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The text comes from the core pin's ParentRefDes, not from a designator held
                    // by the pin itself.
                    API.ApiProperties.TextProperty prop = new API.ApiProperties.TextProperty(hpdObject.ParentRefDes);
                    this.HpdAccessEnd(hpdObject);
                    return prop;
                }
                catch (Exception ex)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <inheritdoc cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccPin.FixedExtraLength"/>
        /// </summary>
        public API.ApiProperties.LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The fixed extra length is read from the core AddOnLength value.
                    API.ApiProperties.LengthProperty prop = new API.ApiProperties.LengthProperty(hpdObject.AddOnLength);
                    this.HpdAccessEnd(hpdObject);
                    return prop;
                }
                catch (Exception ex)
                {
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region Other

        /// <summary>
        /// Internal constructor is called from OccurrenceFactory
        /// </summary>
        /// <param name="id">Unique occurrence id</param>
        internal OccWdGroupedPin(String id)
          : base(id)
        {
        }

        /// <summary>
        /// Checks run in a fixed order: API state, then a lookup of _ID cast to OccSuperPin, then
        /// registration with the parent organizer. An object that exists under this ID but is of
        /// another type fails the cast and is reported as not existing.
        /// </summary>
        internal ProjectCore.Occurrences.Designer.OccSuperPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // check state of API
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new API.Exceptions.HpdApiNotInitializedException(@"API is not in the 'initialized' state.");

            // get instance of ProjectCore occurrence
            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
                            as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin;
            if (hpdObject == null)
                throw new API.Exceptions.ObjectInvalidException(@"Occurrence with this ID (" + _ID + ") does not exist.");

            // Finding the object by ID is not enough; it must also be registered with its parent
            // organizer, or the wrapper is treated as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new API.Exceptions.OccurrenceDeletedException(@"Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID so later calls look it up under that ID; a
        /// null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccSuperPin hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion
    }
}
