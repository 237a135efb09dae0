/*
 * Exposes a flat super pin occurrence of the workspace graphical view through the API, keeping it
 * by _ID and looking the core occurrence up again on each access. The direct accessors bracket
 * their read or write with HpdAccessBegin, which checks the API state, resolves _ID to an
 * OccFlatSuperPin and confirms it is still registered, and HpdAccessEnd, which copies the core
 * object's ID back into _ID. Exceptions raised inside these brackets are passed through
 * ExceptionResolver and the resolved exception is thrown. Other members delegate to shared helper
 * methods, and the pin reports itself as flat with no library part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    ///     This class provides the API access to the Ribbon Pin Occurrence in the WS Graphical View.
    /// </summary>
    public class OccWsRibbonPin : BaseWsPin, IOccRibbonPin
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
                    // Any failure of the state, existence or deletion checks in HpdAccessBegin
                    // lands in the catch below and is resolved before rethrow.
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var prop = new BooleanProperty(occ.Selectable);
                    HpdAccessEnd(occ);
                    return prop;
                }
                catch (Exception e)
                {
                    e = ExceptionResolver.ResolveAllExceptions(e);
                    throw e;
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the core occurrence is looked up.
                    Validations.ValidateNonNullArguments(() => value);

                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the reflective write, because afterwards occ.Selectable
                    // already holds the new value and the storage command could not receive the
                    // old one.
                    var oldSelectable = occ.Selectable;
                    var newSelectable = (bool)value.Value;

                    // Writing through PropertyInfo lets the same object supply the name and
                    // attributes passed to the storage command.
                    var propertyInfo = occ.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(occ, newSelectable);
                    var editorAttribute = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var propertyName = propertyInfo.Name;
                    // The last argument is the property name only when Selectable carries an
                    // EditorAttribute (inherited ones included); otherwise it is empty, e.g. no
                    // attribute gives ("Selectable", old, new, "").
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(occ, propertyInfo.Name, oldSelectable, newSelectable, propertyName);

                    HpdAccessEnd(occ);

                }
                catch (Exception e)
                {
                    e = ExceptionResolver.ResolveAllExceptions(e);
                    throw e;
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
                // Unlike the getter, the setter validates its argument before delegating to
                // SetAnchored.
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
            }
        }

        public TextProperty RefDes
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; the text comes from the parent's reference designator, not from
                    // the pin itself.
                    var prop = new TextProperty(occ.ParentRefDes);
                    HpdAccessEnd(occ);
                    return prop;
                }
                catch (Exception e)
                {
                    e = ExceptionResolver.ResolveAllExceptions(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Gets the addOnLength of OccFlatSuperPin. Additional length of the flat super pin
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; the value is the core occurrence's AddOnLength wrapped as a
                    // length.
                    var prop = new LengthProperty(occ.AddOnLength);
                    HpdAccessEnd(occ);
                    return prop;
                }
                catch (Exception e)
                {
                    e = ExceptionResolver.ResolveAllExceptions(e);
                    throw e;
                }
            }
        }

        internal OccWsRibbonPin(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Hides the base HpdAccessBegin so members of this class get the core object typed as
        /// OccFlatSuperPin.
        /// </summary>
        internal new OccFlatSuperPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because of the as cast, an occurrence of another type under this ID is treated the
            // same as a missing one and raises ObjectInvalidException.
            var occ = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccFlatSuperPin;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An occurrence that can still be found by ID but is no longer registered with its
            // organizer counts as deleted.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return occ;
        }

        internal void HpdAccessEnd(OccFlatSuperPin hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
            set
            {
                // Options are written against the first parent implementing
                // IConnectableObjectBase; First throws InvalidOperationException when there is
                // none.
                var connection = this.Parents.OfType<IConnectableObjectBase>().First();
                this.SetElectricalOptionsOfOcc(connection, value);
            }
        }

        public override bool IsFlat
        {
            get
            {
                // Always true for this pin type.
                return true;
            }
        }

        public override QUADATO.Harness.API.LibraryParts.BaseLibraryPart LibraryPart
        {
            get
            {
                // This pin has no library part, so null is returned.
                return null;
            }
        }

        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            try
            {
                // Resolves to this class's HpdAccessBegin, so the same existence and deletion
                // checks run before the cast to OccSuperPin.
                var occWsSuperPin = (OccSuperPin)HpdAccessBegin(ApiDataReaderRequest.Full);
                // The returned list holds the wires from GetNotConnectedWireList first, then the
                // master paths, each turned into its API occurrence by _occFactory.
                var wires = occWsSuperPin.GetNotConnectedWireList()
                        .Select(w => (IReconnectable)_occFactory.GetApiOccurrence(w as BaseOccurrence)).ToList();

                wires.AddRange(occWsSuperPin.GetMasterPaths().Select(p => (IReconnectable)_occFactory.GetApiOccurrence(p as BaseOccurrence)));

                // The bracket is closed with the base class's HpdAccessEnd rather than this
                // class's version.
                base.HpdAccessEnd(occWsSuperPin);

                return wires;
            }
            catch (Exception e)
            {
                e = ExceptionResolver.ResolveAllExceptions(e);
                throw e;
            }
        }

        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin()
        {
            // Creation is left to the shared AddAuxiliaryVirtualPinImplementation helper.
            return this.AddAuxiliaryVirtualPinImplementation();
        }

        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            this.RemoveAuxiliaryVirtualPinImplementation(auxiliaryVirtualPin);
        }
    }
}
