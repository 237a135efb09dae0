using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Wire End Node in the cable drawing. It corresponds to a drawn node in the cable drawing that is located at the end of wire. This occurrence cannot be created via the HPDApi. It gets created only via a command.
    /// You can create a wire end by choosing 'Draw -> Diagram -> Cable drawing -> Connectable -> Wire end'
    /// </summary>
    public class OccCdWireEnd : BaseCdOccurrence, I2DDecorableOccurrence
    {
        /// <summary>
        /// Constructor: OccCdWireEnd
        /// </summary>
        internal OccCdWireEnd(string id) : base(id) { }

        /// <summary>
        /// Gets or sets the UserDefinedProperties of the occurrence. This property does not react by adding a new property, rather directly adds it into a list.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Each read builds a new list from the current node, so the result is a snapshot and
            // not the stored collection.
            get
            {
                // Starts empty so the variable is assigned on every path; the catch always
                // rethrows, so callers never receive this empty list.
                BindingList<UserDefinedProperty> udp = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);  // HPD context access begin
                    udp = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // Edits the caller makes on the returned list raise ListChanged, which
                    // ChangeUserDefinedProperties turns into changes on the occurrence.
                    udp.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so filling it from the
                    // node never fires a change.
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
                    // Duplicates are matched by name and by the runtime type of the property. Two
                    // entries named "Length" of the same property type are rejected, while a
                    // same-named entry of another type is allowed. The check runs before the node
                    // is touched, so a rejected list changes nothing.
                    if (value.ToList().Exists(p => value.Where(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()).Count() > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    // The API state and the occurrence are checked only after the input passes the
                    // duplicate check.
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    PropertyList pl = new PropertyList();
                    // The whole stored list is replaced, not merged. An empty value removes every
                    // user-defined property.
                    pl.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The assignment goes through the BaseOccurrence view, so it uses the
                    // Properties member declared there.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpd = hpdObject;
                    hpd.Properties = pl;
                    // Listeners on the parent organizer are told that "Properties" changed, so
                    // views can refresh after the swap.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpd?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);  // HPD context access end
                }
                catch (Exception exception)
                {
                    // Every failure, including a rejected duplicate, reaches the caller in the
                    // form that ExceptionResolver produces.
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
                    // A fresh BooleanProperty is built from the node's value, so changing it later
                    // does not change the occurrence.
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
                    // A null value is rejected before the node is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);   // HPD context access begin
                    // The previous value is captured before SetValue so the command can restore it
                    // on undo.
                    Boolean oldvalue = hpdObject.Selectable;
                    // The cast fails if the wrapped value is not a Boolean, and that failure goes
                    // through the resolver below.
                    Boolean newvalue = (Boolean)value.Value;
                    // Reflection gives both the member name and its attributes, and the command
                    // needs both.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Selectable");
                    pInfo.SetValue(hpdObject, newvalue);
                    object[] EditorAttributes = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string itemName = pInfo.Name;
                    // Only a property that carries an EditorAttribute passes its own name as the
                    // item name; otherwise the item name is empty.
                    if (EditorAttributes == null || EditorAttributes.Length == 0) itemName = string.Empty;
                    // Records the change as an undoable property command. The value itself was
                    // already written by SetValue above.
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
                    // Same order as Selectable: read the old value, write the new one, then record
                    // the command with both.
                    Boolean oldvalue = hpdObject.AvoidApplyDisplayConfiguration;
                    Boolean newvalue = (Boolean)value.Value;
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    pInfo.SetValue(hpdObject, newvalue);
                    object[] EditorAttributes = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string itemName = pInfo.Name;
                    // An empty item name marks a property that has no EditorAttribute.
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
            // Every accessor goes through here, so no member works unless the API is initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is by the stored ID. An instance that is not an OccCNode is treated the
            // same as one that does not exist.
            OccCNode hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCNode;
            if (hpdObject == null)
                throw new ObjectInvalidException(String.Format("Occurrence with this ID ({0}) does not exist.", _ID));

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurence = hpdObject;
            // A node can still be found after it is removed from the document. Being unregistered
            // in its parent organizer marks it as deleted, except for OccBaseNailStatic, which is
            // never registered there.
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
                // The ID is copied back from the node, so later accesses look up whatever ID the
                // node now reports.
                _ID = hpdObject.ID;
            }
        }
        /// <summary>
        /// Returns all decorations associated with current occurrence.
        /// An occurrence PlacedSymbol and its decoration occurrences are linked by UUID.
        /// Every placed symbol can have multiple decorations. These decorations are collectively termed as semblance.
        /// Please note that the only way to create an usable connection between placed symbol and decoration occurrence is to specify an appropriate UUID when creating a decroation.
        /// </summary>
        /// <returns>
        /// IEnumerable of objects include Type of the decoration implementation used to represent the stored OccSemblant 
        /// and OccSemblant itself.The type returned may depend on the current display configuration (please note 
        /// that usually for every display configuration a new set of decorations is created. In some cases they can be re-used without applying the new decoration implementation.
        /// .
        /// </returns>
        public IEnumerable<DecorationItem> Decorations => Occ2DUtilsExtension.GetDecorations(this);
    }
}
