/*
 * Wraps a grouped pin in the workspace, backed by a core OccSuperPin that is located by ID. Each
 * data access resolves the core object through HpdAccessBegin, which checks the API state, the
 * object's existence and type, and its registration. After the access, HpdAccessEnd writes the
 * core ID back into _ID. Selectable, RefDes and FixedExtraLength read the core object directly.
 * Anchored, user-defined properties, electrical options and auxiliary virtual pins are passed on
 * to shared helpers. This pin has no library part and is never flat.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsGroupedPin : BaseWsPin, IOccGroupedPin
    {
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

        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // The Common data request is enough for reading a single flag.
                    var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnValue = new BooleanProperty(hpd.Selectable);
                    HpdAccessEnd(hpd);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    // Lookup failures and other errors are passed to ExceptionResolver, and the
                    // exception it returns is thrown in its place.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before any lookup or write takes place.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the reflective write so the storage command
                    // can receive both values.
                    var prevValue = hpd.Selectable;
                    var newValue = (bool)(value).Value;
                    var pdSelectable = hpd.GetType().GetProperty("Selectable");
                    pdSelectable.SetValue(hpd, newValue);
                    var attributes = pdSelectable.GetCustomAttributes(typeof(EditorAttribute), true);
                    var storageCommandName = pdSelectable.Name;

                    // The name "Selectable" is sent as the command name only if the property has
                    // an EditorAttribute, inherited ones included. Otherwise an empty string is
                    // sent.
                    if (attributes == null || attributes.Length == 0)
                    {
                        storageCommandName = string.Empty;
                    }

                    // The new value is already applied to hpd when this command is invoked.
                    this.InvokePropertyStorageCommand(
                        hpd,
                        pdSelectable.Name,
                        prevValue,
                        newValue,
                        storageCommandName);

                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // A null value is rejected before SetAnchored is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        public TextProperty RefDes
        {
            get
            {
                try
                {
                    var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The reference designator comes from the core pin's ParentRefDes. This
                    // property has no setter, so it cannot be changed through this wrapper.
                    var returnValue = new TextProperty(hpd.ParentRefDes);
                    HpdAccessEnd(hpd);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The read-only extra length is taken from the core AddOnLength value.
                    var returnValue = new LengthProperty(hpd.AddOnLength);
                    HpdAccessEnd(hpd);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccWsGroupedPin(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Hides the base version and returns the core OccSuperPin. It throws
        /// HpdApiNotInitializedException if the API is not initialized. It throws
        /// ObjectInvalidException if _ID does not resolve to an OccSuperPin, including an
        /// occurrence of another type. It throws OccurrenceDeletedException if the organizer no
        /// longer has the pin registered.
        /// </summary>
        internal new QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occSuperPinGrouped = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin;
            if (occSuperPinGrouped == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (occSuperPinGrouped.ParentOrganizer.IsOccRegistered(occSuperPinGrouped) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occSuperPinGrouped;
        }

        /// <summary>
        /// Copies the core ID back into _ID so the next lookup follows the object's current ID. A
        /// null argument changes nothing.
        /// </summary>
        internal new void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSuperPin hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                // The owner passed to the helper is the first parent that implements
                // IConnectableObjectBase. First() throws if Parents contains none.
                var parent = Parents.OfType<IConnectableObjectBase>().First();
                this.SetElectricalOptionsOfOcc(parent, value);
            }
        }

        public override bool IsFlat
        {
            get { return false; }
        }

        /// <summary>
        /// A grouped pin has no library part, so this always returns null.
        /// </summary>
        public override LibraryParts.BaseLibraryPart LibraryPart
        {
            get { return null; }
        }

        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            var connectedWiresList = new List<IReconnectable>();

            try
            {
                var rs = new Internal.Factories.WsOccsFactory();
                var hpd = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The list holds the non-connected wires first, then the master paths. Each core
                // object is converted by _occFactory and cast to IReconnectable.
                connectedWiresList = hpd.GetNotConnectedWireList().Select((w) => (IReconnectable)_occFactory.GetApiOccurrence(w as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence)).ToList();
                connectedWiresList.AddRange(hpd.GetMasterPaths().Select((p) => (IReconnectable)_occFactory.GetApiOccurrence(p as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence)));
                // This type's own HpdAccessEnd is called here, so _ID is refreshed from the
                // OccSuperPin.
                HpdAccessEnd(hpd);

                return connectedWiresList;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin()
        {
            // Creation is handled by the shared implementation, which returns the new auxiliary
            // pin.
            return this.AddAuxiliaryVirtualPinImplementation();
        }

        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            this.RemoveAuxiliaryVirtualPinImplementation(auxiliaryVirtualPin);
        }
    }
}
