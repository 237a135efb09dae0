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
    /// Shield End Node in the cable drawing. This occurrence cannot be created via the HPDApi.
    /// </summary>
    public class OccCdShieldEnd : BaseCdOccurrence
    {
        /// <summary>
        /// Constructor: OccCdShieldEnd
        /// </summary>
        internal OccCdShieldEnd(string id) : base(id) { }


        /// <summary>
        /// Gets or sets the UserDefinedProperties of the occurrence. This property does not react by adding a new property, rather directly adds it into a list.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Builds a new snapshot every time it is read. The initial empty list is never
                // returned, because errors are rethrown.
                BindingList<UserDefinedProperty> udp = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);  // HPD context access begin
                    udp = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    udp.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so later caller edits
                    // reach the occurrence through ChangeUserDefinedProperties.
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
                    // Rejects entries that repeat both a name and a property runtime type, before
                    // the node is touched.
                    if (value.ToList().Exists(p => value.Where(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()).Count() > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    PropertyList pl = new PropertyList();
                    // Replaces the whole list. An empty value clears it.
                    pl.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpd = hpdObject;
                    hpd.Properties = pl;
                    // Tells the parent organizer's listeners that "Properties" changed.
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
                    // A null value is rejected before any node access.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    // The old value is captured before the write, for undo.
                    Boolean oldvalue = hpdObject.Selectable;
                    Boolean newvalue = (Boolean)value.Value;
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Selectable");
                    pInfo.SetValue(hpdObject, newvalue);
                    object[] EditorAttributes = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string itemName = pInfo.Name;
                    // The item name is kept only when the property has an EditorAttribute.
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
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Instances that are not an OccCNode are reported as nonexistent.
            OccCNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCNode;
            if (hpdObject == null)
                throw new ObjectInvalidException(String.Format("Occurrence with this ID ({0}) does not exist.", _ID));

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurence = hpdObject;
            // Unregistered nodes count as deleted, except for OccBaseNailStatic.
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
                // Refreshes _ID from the node for later lookups.
                _ID = hpdObject.ID;
            }
        }
    }
}
