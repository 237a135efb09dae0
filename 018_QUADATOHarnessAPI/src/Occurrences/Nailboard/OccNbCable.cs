/*
 * Exposes a nailboard cable occurrence from the project model through the public API. Every
 * property looks up the underlying OccNCableFork by ID on each access. Reads and writes are
 * bracketed by HpdAccessBegin, which checks that the API is initialized and the occurrence is
 * still present and registered, and HpdAccessEnd, which copies the object's ID back into _ID. Any
 * exception raised inside a property is passed through ExceptionResolver.ResolveAllExceptions
 * before being rethrown. Returned values are new API wrapper objects built from the model's
 * current fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
	/// <summary>
	/// Provides properties and methods that are specific to a cable occurrence on the nailboard.
	/// </summary>
	public class OccNbCable : BaseNbDrawableOccurrence,
                              IReadOnlyElectricalOptionsMember
	{
        
        /// <summary>
        /// Gets or sets the collection of user-defined properties associated with this occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Replaced by the populated list on success; if any step throws, the exception is
                // rethrown and this list is never returned.
                var tmp = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty carrying its PropertyName
                    // and an API property built by ApiObjectFactory from the stored entry.
                    tmp = new BindingList<UserDefinedProperty>(hpdObj.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName,
                            ApiObjectFactory.CreateApiProperty(p)))
                        .ToList()
                        .ToList());
                    tmp.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so building the list
                    // raises no change notifications; later edits by the caller are routed to
                    // ChangeUserDefinedProperties.
                    tmp.ListChanged += this.ChangeUserDefinedProperties;
                    // If an earlier step throws, this is skipped and _ID is left unchanged.
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return tmp;
            }
            set
            {
                try
                {
                    var validationList = value.ToList();
                    // Entries count as duplicates only when both Name and the runtime type of
                    // Property match. Two "Color" TextProperty entries give a count of 2 and are
                    // rejected. "Color" as a TextProperty alongside "Color" as a LengthProperty is
                    // accepted.
                    var validationResult = validationList.Exists(p =>
                        validationList.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);

                    if (validationResult)
                    {
                        // Thrown inside the try, so this exception also goes through
                        // ExceptionResolver below.
                        throw new DuplicateUserDefinedPropertyException($"Property with this name and type already exists.");
                    }

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var tmp = new PropertyList();
                    // The model's property list is rebuilt from scratch, so properties left out of
                    // the assigned value are removed rather than merged.
                    tmp.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObj.Properties = tmp;
                    // Notifies the property grid of the parent organizer that "Properties"
                    // changed. This happens after the model is updated, so listeners see the new
                    // list.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { ((BaseOccurrence)hpdObj)?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets who supplied this occurrence. This may be null if the supplier is not known.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
        }

        /// <summary>
        /// Gets the manufacturer of this occurrence. This may be null if the manufacturer is not known.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
        }

        /// <summary>
        /// Gets a collection of electrical option properties associated with this occurrence.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
        }

        /// <summary>
        /// Gets the electrical class of the cable.
        /// </summary>
        public TextProperty ElectricalClass
        {
            get
            {
                TextProperty tmpElClass;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the model's ElClassUI value; the TextProperty is a new object and is
                    // not connected back to the model.
                    tmpElClass = new TextProperty(hpdObj.ElClassUI);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return tmpElClass;
            }
        }

        /// <summary>
        /// Gets the length of the cable.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty tmpLength;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; there is no setter, so the length can only change through the
                    // model itself.
                    tmpLength = new LengthProperty(hpdObj.Length_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return tmpLength;
            }
        }

        /// <summary>
        /// Gets the outside diameter of the cable.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty tmpOD;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    tmpOD = new LengthProperty(hpdObj.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return tmpOD;
            }
        }

        /// <summary>
        /// Gets the maximal voltage of the occurrence.
        /// </summary>
        public VoltageProperty MaximalVoltage
        {
            get
            {
                VoltageProperty tmpMaxVoltage;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    tmpMaxVoltage = new VoltageProperty(hpdObj.MaxVoltage);
                    HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return tmpMaxVoltage;
            }
        }

        /// <summary>
        /// Only stores the ID; the model object is resolved on each property access, not here.
        /// </summary>
        internal OccNbCable(string id) : base(id) { }

        internal OccNCableFork HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access fails fast when the API has not reached the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID that resolves to an occurrence of another type gives null after the cast, and
            // is reported as invalid just like a missing ID.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNCableFork;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var tmp = hpdObject as BaseOccurrence;
            // An occurrence no longer registered with its parent organizer counts as deleted.
            // Static nails (OccBaseNailStatic) are exempt from this check.
            if (hpdObject != null && !tmp.ParentOrganizer.IsOccRegistered(tmp) && !(tmp is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNCableFork hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshes the stored ID from the model object, so later lookups use the object's
                // current ID.
                this._ID = hpdObject.ID;
            }
        }
	}
}
