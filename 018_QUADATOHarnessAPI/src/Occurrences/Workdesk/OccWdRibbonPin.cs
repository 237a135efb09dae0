/*
 * Presents a designer flat super-pin as a ribbon pin in the API. Members either delegate to shared
 * helpers or open the pin with HpdAccessBegin, read or change it, and close with HpdAccessEnd,
 * which copies the pin's ID back to _ID. Failures inside those bracketed members are rethrown
 * after ResolveAllExceptions. The pin reports itself as flat with no library part. Its
 * connected-wire list merges unconnected wires with master paths, both converted to API
 * occurrences by _occFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using System.Linq.Expressions;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Reflection;
using System.ComponentModel;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdRibbonPin : Workdesk.BaseWdPin, IOccRibbonPin
    {
        public IList<Harness.API.ApiProperties.ElectricalOption> ElectricalOptions
        {
            
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                // Electrical options are stored through the first parent that implements
                // IConnectableObjectBase; First throws InvalidOperationException when no parent
                // does, so such a pin cannot take this setter.
                var mgrConnectable = this
                .Parents
                .OfType<IConnectableObjectBase>()
                .First();
                this.SetElectricalOptionsOfOcc(mgrConnectable, value);
            }
        }

        public override bool IsFlat
        {
            get
            {
                // Fixed values: IsFlat is true and LibraryPart is null without any lookup of the
                // underlying pin.
                return true;
            }
        }

        public override LibraryParts.BaseLibraryPart LibraryPart
        {
            get
            {
                return null;
            }
        }

        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            try
            {
                // Uses the Full data request, unlike the Common request used by the property
                // getters.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);

                // Each core wire is converted through _occFactory; because of the as-casts, an
                // item whose API wrapper is not an IReconnectable becomes a null entry instead of
                // an error.
                var wires = hpdObject.GetNotConnectedWireList().Select<global::QUADATO.Harness.ProjectCore.IOccWire, IReconnectable>((w) => 
                { 
                    return _occFactory.GetApiOccurrence(w as global::QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence) as IReconnectable;
                }).ToList();

                // Master paths are appended after the wires, so two wires and one path give a
                // three-item list with the path last.
                wires.AddRange(hpdObject.GetMasterPaths().Select<global::QUADATO.Harness.ProjectCore.IControlPath, IReconnectable>((x) => 
                { 
                    return _occFactory.GetApiOccurrence(x as global::QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence) as IReconnectable;
                }));

                // Both sequences are already materialized, by ToList and AddRange, before the
                // object goes to the base class's HpdAccessEnd.
                base.HpdAccessEnd(hpdObject);
                return wires;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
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

        public override System.Collections.Generic.IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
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
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var property = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                    return property;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the reflective write so it can still be
                    // handed to the storage command afterwards.
                    var oldValue = hpdObject.Selectable;
                    var newValue = value.Value;
                    // The property is looked up by name on the runtime type, so the Selectable
                    // that is written and inspected belongs to the actual object type.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // If Selectable carries an EditorAttribute, inherited ones included, the
                    // property name is passed as the editor name; otherwise an empty string is
                    // passed.
                    var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorName = propertyInfo.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    // By this point the new value is already set on the object; the command
                    // receives the property name, both values and the editor name.
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, editorName);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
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
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: the reference designator comes from the pin's ParentRefDes, and
                    // there is no setter.
                    var property = new TextProperty(hpdObject.ParentRefDes);
                    HpdAccessEnd(hpdObject);
                    return property;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only view of the pin's AddOnLength, wrapped as a LengthProperty.
                    var property = new LengthProperty(hpdObject.AddOnLength);
                    HpdAccessEnd(hpdObject);
                    return property;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        internal OccWdRibbonPin(string id) : base(id)
        {
        }

        #region Legacy code

        /// <summary>
        /// Same lookup as the other workdesk wrappers but typed to OccFlatSuperPin. An
        /// uninitialized API, an ID not found as that type, and a pin no longer registered with its
        /// organizer each raise a distinct exception.
        /// </summary>
        internal OccFlatSuperPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != global::QUADATO.Harness.API.HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = global::QUADATO.Harness.ProjectCore.SelfControler<global::QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccFlatSuperPin;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Refreshes _ID from the pin after a bracketed operation; null is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccFlatSuperPin hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
