using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Insulator End Node in the cable drawing. This occurrence cannot be created via the HPDApi.
    /// </summary>
    public class OccCdInsulatorEnd : BaseCdOccurrence
    {
        /// <summary>
        /// Constructor: OccCdInsulatorEnd
        /// </summary>
        internal OccCdInsulatorEnd(string id) : base(id) { }


        /// <summary>
        /// Gets or sets the UserDefinedProperties of the occurrence. This property does not react by adding a new property, rather directly adds it into a list.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Each read produces a new snapshot list built from the node's properties.
            get
            {
                // This empty list is only an initial value. Errors are rethrown, so it is never
                // returned.
                BindingList<UserDefinedProperty> udp = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);  // HPD context access begin
                    udp = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // Caller edits to the returned list are forwarded through
                    // ChangeUserDefinedProperties.
                    udp.RaiseListChangedEvents = true;
                    // The handler is attached after filling, so the initial contents do not raise
                    // a change.
                    udp.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return udp;
            }

            set
            {
                try
                {
                    // An entry is a duplicate when another entry has the same name and the same
                    // property runtime type. The check runs before the node is read, so a bad list
                    // leaves the occurrence unchanged.
                    if (value.ToList().Exists(p => value.Where(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()).Count() > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    PropertyList pl = new PropertyList();
                    // The stored list is replaced outright. An empty value clears all user-defined
                    // properties.
                    pl.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpd = hpdObject;
                    hpd.Properties = pl;
                    // Notifies the parent organizer that "Properties" changed after the new list
                    // is assigned.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpd?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        /// <summary>
        /// Gets or sets whether the occurrence is selectable i.e. if is it possible to select the occurrence by mouse click, etc.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                // Returns a new wrapper, detached from the node.
                BooleanProperty retPropVal;
                try
                {
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);  // HPD context access begin
                    retPropVal = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retPropVal;
            }

            set
            {
                try
                {
                    // A null value is rejected before any access to the node.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    // The old value is taken before the write so the recorded command can undo it.
                    Boolean oldvalue = hpdObject.Selectable;
                    // The cast throws if the value is not a Boolean.
                    Boolean newvalue = (Boolean)value.Value;
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Selectable");
                    pInfo.SetValue(hpdObject, newvalue);
                    object[] EditorAttributes = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string itemName = pInfo.Name;
                    // The item name stays set only when the property declares an EditorAttribute.
                    if (EditorAttributes == null || EditorAttributes.Length == 0) itemName = string.Empty;
                    // The command records the change for undo. The value was already applied by
                    // SetValue above.
                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldvalue, newvalue, itemName);
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }


        /// <summary>
        /// Gets or sets whether drawing configuration will be applied. Avoiding it will cause in graphically wrong or not existing object.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty retPropVal;
                try
                {
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);  // HPD context access begin
                    retPropVal = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retPropVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    // Old value first, then the write, then the command, the same as Selectable.
                    Boolean oldvalue = hpdObject.AvoidApplyDisplayConfiguration;
                    Boolean newvalue = (Boolean)value.Value;
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    pInfo.SetValue(hpdObject, newvalue);
                    object[] EditorAttributes = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string itemName = pInfo.Name;
                    if (EditorAttributes == null || EditorAttributes.Length == 0) itemName = string.Empty;
                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldvalue, newvalue, itemName);
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Internal helper method to access cable drawing occurrence in the HPD context.
        /// </summary>
        /// <param name="dataRequest">This tells what properties are required and could optimize the information retrieval.</param>
        /// <returns>Returns the cable drawing occurrence as OccCNode</returns>
        internal OccCNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This guard protects every public member, since they all start here.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Wrong-type instances fail the cast and are reported as nonexistent.
            OccCNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCNode;
            if (hpdObject == null)
                throw new ObjectInvalidException(String.Format("Occurrence with this ID ({0}) does not exist.", _ID));

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurence = hpdObject;
            // A found but unregistered node counts as deleted, except for OccBaseNailStatic, which
            // is not registered in the organizer.
            if (hpdObject != null &&
                    !baseOccurence.ParentOrganizer.IsOccRegistered(baseOccurence) &&
                    !(baseOccurence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic)) // Occurrences like NailBoardNail and such structures will not register in organizer, but be managed directly
                throw new OccurrenceDeletedException(String.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));


            return hpdObject;
        }

        /// <summary>
        /// HPD context access end. Hpd objects are mostly immutable, to change it requires obtaining a new object and assigning it back to the owner
        /// </summary>
        /// <param name="hpdObject"></param>
        internal void HpdAccessEnd(OccCNode hpdObject)
        {
            if (hpdObject != null)
            {
                // Keeps _ID in step with the node's current ID for the next lookup.
                _ID = hpdObject.ID;
            }
        }
    }
}
