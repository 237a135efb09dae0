/*
 * Wraps a workspace connection pin that is known only by its ID. Every member that touches data
 * first calls HpdAccessBegin to find the live core OccConnectionPin and check that it is still
 * valid. It then reads or writes that object and calls HpdAccessEnd to copy the core ID back into
 * _ID. User-defined properties, the Exportable3D flag, electrical options and auxiliary virtual
 * pins are passed on to shared helper methods. GetConnectedWires turns core wire objects into API
 * occurrences through _occFactory.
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
    public class OccWsConnectionPin : BaseWsPin, IOccConnectionPin, IExportable3D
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
                    var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var returnValue = new BooleanProperty(hpd.Selectable);
                    HpdAccessEnd(hpd);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    // Any failure, including the lookup exceptions thrown by HpdAccessBegin, is
                    // passed to ExceptionResolver, and the exception it returns is thrown in its
                    // place.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the core object is looked up, so the pin
                    // stays unchanged.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the write so the storage command receives both
                    // the previous and the new state.
                    var prevValue = hpd.Selectable;
                    var newValue = (bool)(value).Value;
                    // The property is looked up on the runtime type of hpd, and the write goes
                    // through reflection rather than a direct assignment.
                    var pdSelectable = hpd.GetType().GetProperty("Selectable");
                    pdSelectable.SetValue(hpd, newValue);
                    var attributes = pdSelectable.GetCustomAttributes(typeof(EditorAttribute), true);
                    var storageCommandName = pdSelectable.Name;

                    // The property name is passed as the command name only when the property
                    // carries an EditorAttribute, inherited ones included. Otherwise an empty
                    // string is passed.
                    if (attributes == null || attributes.Length == 0)
                    {
                        storageCommandName = string.Empty;
                    }

                    // This runs after the new value is already set on hpd, so the command receives
                    // values that are already applied.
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

        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        internal OccWsConnectionPin(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Hides the base version so callers get the typed core pin. It checks three things in
        /// order: the API is initialized, _ID resolves to an OccConnectionPin, and the pin is still
        /// registered with its parent organizer. An ID that resolves to a different occurrence type
        /// fails the "as" cast and also raises ObjectInvalidException.
        /// </summary>
        internal new QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnectionPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occSuperPinConn = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnectionPin;
            if (occSuperPinConn == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (occSuperPinConn.ParentOrganizer.IsOccRegistered(occSuperPinConn) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occSuperPinConn;
        }

        /// <summary>
        /// Refreshes _ID from the core object so later lookups use its current ID. A null argument
        /// leaves _ID as it was.
        /// </summary>
        internal new void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccConnectionPin hpdObject)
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
                // The first BaseWsAssembly among Parents is used as the owner. First() throws if
                // there is no such parent.
                var parent = Parents.OfType<BaseWsAssembly>().First();
                this.SetElectricalOptionsOfOcc(parent, value);
            }
        }

        public override bool IsFlat
        {
            get { return false; }
        }

        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            var connectedWiresList = new List<IReconnectable>();

            try
            {
                var hpd = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The result lists the entries of GetNotConnectedWireList first, followed by the
                // master paths. Each entry is mapped to its API occurrence and cast to
                // IReconnectable.
                connectedWiresList = hpd.GetNotConnectedWireList().Select((w) => (IReconnectable)_occFactory.GetApiOccurrence(w as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence)).ToList();
                connectedWiresList.AddRange(hpd.GetMasterPaths().Select((p) => (IReconnectable)_occFactory.GetApiOccurrence(p as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence)));
                base.HpdAccessEnd(hpd);

                return connectedWiresList;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin()
        {
            return this.AddAuxiliaryVirtualPinImplementation();
        }

        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            this.RemoveAuxiliaryVirtualPinImplementation(auxiliaryVirtualPin);
        }
    }
}
