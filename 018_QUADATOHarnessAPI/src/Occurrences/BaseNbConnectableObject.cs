using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences
{
    /// <summary>
    /// Represents base nailboard connectable object occurrences.
    /// </summary>
    public abstract class BaseNbConnectableObject : BaseNbOccurrence, IOcc2DConnectableObject
    {
        #region public Properties

        /// <summary>
        /// Gets fan points of this connectable object.
        /// </summary>
        /// <value>
        /// Fan points of this nailboard object.
        /// </value>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If a API is not initialized.</exception>
        /// <exception cref="HPDException">Base exception for other harness data library errors.</exception>
        public IEnumerable<IFanPoint> FanPoints
        {
            get
            {
                try
                {
                    ProjectCore.Occurrences.BaseOccurrence hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // HpdAccessBegin here already returns OccNConnector, so this cast does not
                    // fail for objects that passed the access checks.
                    var hpdGetList = (hpdOcc as OccNConnector).FanControlPoints;
                    base.HpdAccessEnd(hpdOcc);
                    // Access ends before the sequence is enumerated, and Select is lazy: each fan
                    // point wrapper is created only when the caller enumerates, and exceptions
                    // thrown then are not translated by this catch block.
                    return hpdGetList.Select(f => _occFactory.GetApiOccurrence(f as ProjectCore.Occurrences.BaseOccurrence)).Cast<IFanPoint>();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the user defined properties of the occurrence.<br />
        /// <br />
        /// Important: <br />
        /// The getter is thread safe. <br />
        /// The setter is not thread safe. <br />
        /// <br />
        /// Object must be set in the project to get valid values.
        /// </summary>
        /// <value>
        /// The user defined properties of the part.
        /// </value>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If a API is not initialized.</exception>
        /// <exception cref="HPDException">Base exception for other harness data library errors.</exception>
        /// <exception cref="DuplicateUserDefinedPropertyException">If list contains duplicate user defined property (same name and type).</exception>
        /// <exception cref="PropertySetToNotEditableException">If property value is not editable at application UI.</exception>
        /// <exception cref="PropertyDefinedOnWrongObjectTypeException">If occurrence does not have property with such name and type.</exception>
        /// <exception cref="PropertyTypeMismatchException">If value is not the same type as property type.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is never returned on failure, since every exception is rethrown
                // below.
                BindingList<UserDefinedProperty> list = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The returned list is a snapshot of the current properties; edits reach the
                    // occurrence only through the ListChanged handler attached after it is filled.
                    list = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList());
                    list.RaiseListChangedEvents = true;
                    list.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return list;
            }
            set
            {
                try
                {
                    // Duplicates are checked by name together with runtime property type before
                    // the occurrence is accessed, so a rejected list changes nothing. Each entry
                    // is compared against the whole list, so the cost grows with the square of the
                    // count.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)) 
                    {
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList list = new PropertyList();
                    // The occurrence's properties are replaced as a whole; anything omitted is
                    // dropped and an empty value removes all of them.
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdOcc.Properties = list;
                    // The change event is raised only after the new list has been assigned.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOcc?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the supplier library part number, or null if part has no supplier info.
        /// </summary>
        /// <value>
        /// Supplier library part number, or null if part has no supplier info.
        /// </value>
        public LibraryPartNumber Supplier => GetSupplier();

        /// <summary>
        /// Gets the manufacturer library part number, or null if part has no manufacturer info.
        /// </summary>
        /// <value>
        /// Manufacturer library part number, or null if part has no manufacturer info.
        /// </value>
        public LibraryPartNumber Manufacturer => GetManufacturer();

        /// <summary>
        /// If resolved implements electrical options evaluation based on rules defined in parent electrical option (in case this is a child option), or in options members.
        /// Default implementation uses electrical option match criteria.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Gets the current connectable object's RefDes.
        /// </summary>
        /// <value>
        /// Represents the connectable object's RefDes.
        /// </value>
        public TextProperty RefDes
        {
            get
            {
                TextProperty ret;
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new TextProperty is built from the current RefDes on each read, so
                    // repeated reads give separate objects.
                    ret = new TextProperty(hpdOcc.RefDes);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the number of pins the connectors in this connectable object needs to support.
        /// </summary>
        /// <value>
        /// Gets the number of pins the connectors in this connectable object needs to support.
        /// </value>
        public IntegerProperty NumberOfPins
        {
            get
            {
                IntegerProperty ret;
                try
                {
                    var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The pin count is read on each access and wrapped in a new IntegerProperty.
                    ret = new IntegerProperty(hpdOcc.PinCount);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return ret;
            }
        }
        #endregion
        #region internal
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseNbConnectableObject" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        internal BaseNbConnectableObject(string id) : base(id)
        {
        }

        /// <summary>
        /// Used to start access to the internal data.
        /// Should be on start of every method and property getter/setter.
        /// </summary>
        /// <param name="dataRequest">The access request.</param>
        /// <returns>OccNConnector instance.</returns>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If an API library is not initialized.</exception>
        internal OccNConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No project lookup happens unless the API is initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // Any object with this ID that is not an OccNConnector is reported as invalid, the
            // same as a missing ID.
            OccNConnector ret = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNConnector;
            if (ret == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // Occurrences no longer registered with their organizer count as deleted, except
            // static nail occurrences, which remain accessible.
            if (ret != null && !ret.ParentOrganizer.IsOccRegistered(ret) && !(ret is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return ret;
        }

        /// <summary>
        /// Used to end access to the internal data.
        /// Should be on end of every method and property getter/setter.
        /// </summary>
        /// <param name="hpdObject">The OccNConnector to release.</param>
        internal void HpdAccessEnd(OccNConnector hpdObject)
        {
            if (hpdObject != null)
            {
                // The wrapper's ID is updated from the occurrence after each access, so it follows
                // the ID the occurrence currently reports.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
