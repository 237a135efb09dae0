using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.CableDrawing.DrawingTables;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// This class represents a table that is used in a cable drawing.
    /// </summary>
    /// <remarks>
    /// Base table for all component tables.
    /// </remarks>
    public abstract class OccCdBaseComponentTable : BaseCdPartTable, IComponentTableBase
    {
       #region "User-Defined Properties Implementation"

        /// <summary>
        /// The list is rebuilt from the stored occurrence on every read, so two reads return two
        /// separate lists. Edits made to one list are written back through the ListChanged handler,
        /// not through the list object itself.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts out empty but is always replaced when the read succeeds. It is returned
                // only on the normal path, since every failure rethrows.
                var userProps = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNBaseComponentTable tableCom = HpdAccessBegin(ApiDataReaderRequest.Common);
                    userProps = new BindingList<UserDefinedProperty>(
                        tableCom.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // The handler is attached only after the list is filled. Filling the list
                    // therefore does not trigger a write-back for items that are already stored.
                    userProps.RaiseListChangedEvents = true;
                    userProps.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(tableCom);
                }
                catch (Exception e)
                {
                    // Every exception is passed through the resolver and rethrown as whatever it
                    // returns, so callers see the resolver's exception types rather than the raw
                    // ones.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return userProps;
            }
            // Replaces the whole set of custom properties. Entries missing from the value are
            // removed, not kept.
            set
            {
                try
                {
                    // check for duplicates
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // Two entries clash only when both the name and the runtime property type
                        // match. The same name with a different property type is allowed. Because
                        // the check counts pairs, the cost grows as n squared in the list size.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The occurrence is looked up only after the duplicate check passes, so a
                    // rejected list never touches the stored table.
                    OccNBaseComponentTable tableCom = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList newUserDefinedProperties = new PropertyList();
                    newUserDefinedProperties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    // The event is raised after the assignment, so listeners see the new property
                    // list.
                    tableCom.Properties = newUserDefinedProperties;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, tableCom.ParentOrganizer, "Properties");
                    HpdAccessEnd(tableCom);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion
        #region General Property Group Implementation
        /// <summary>
        /// This field contains the possibility to specify whether unconnected pins are displayed or edited in an assignment for this table.
        /// </summary>
        /// <value>
        /// Input type: Yes/No
        /// </value>
        public BooleanProperty UnconnectedPins
        {
            get
            {
                // Assigned inside the try block. Every failure path rethrows, so the value is
                // always assigned by the time it is returned.
                BooleanProperty booleanProperty;
                try
                {
                    OccNBaseComponentTable baseGraph = HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(baseGraph.UnconnectedPins);
                    HpdAccessEnd(baseGraph);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
               return booleanProperty;
            }
            set
            {
                try
                {
                    // Runs before the occurrence is looked up, so a null argument fails without
                    // reading the table.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNBaseComponentTable baseGraph = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Fill in the properties.
                    bool oldValue = baseGraph.UnconnectedPins;
                    // The cast throws if the property holds no bool value. That exception is
                    // passed through the resolver below.
                    bool newValue = (bool)value.Value;
                    // The value is set by reflection, so the PropertyInfo is also available for
                    // the storage command. If the property were renamed on the stored type,
                    // GetProperty would return null and the next line would throw.
                    var propertyInfo = baseGraph.GetType().GetProperty("UnconnectedPins");
                    propertyInfo.SetValue(baseGraph, newValue);
                    // The editor name passed on is the property name when the property has an
                    // EditorAttribute, and an empty string otherwise.
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editor = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                        editor = string.Empty;
                    // The old value was captured before SetValue, so the storage command receives
                    // both the before and after states of this change.
                    InvokePropertyStorageCommand(baseGraph, propertyInfo.Name, oldValue, newValue, editor);

                    // Complete the data access.
                    HpdAccessEnd(baseGraph);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// This field contains the possibility to specify whether unconnected wires are displayed or edited in an assignment for this table.
        /// </summary>
        /// <value>
        /// Input type: Yes/No
        /// </value>
        public BooleanProperty UnconnectedWires
        {
            get
            {
                // Assigned inside the try block. Every failure path rethrows, so the value is
                // always assigned by the time it is returned.
                BooleanProperty booleanProperty;
                try
                {
                    OccNBaseComponentTable baseGraph = HpdAccessBegin(ApiDataReaderRequest.Common);
                    booleanProperty = new BooleanProperty(baseGraph.UnconnectedWires);
                    HpdAccessEnd(baseGraph);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return booleanProperty;
            }
            set
            {
                try
                {
                    // Runs before the occurrence is looked up, so a null argument fails without
                    // reading the table.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNBaseComponentTable baseGraph = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Fill in the properties.
                    bool oldValue = baseGraph.UnconnectedWires;
                    // The cast throws if the property holds no bool value. That exception is
                    // passed through the resolver below.
                    bool newValue = (bool)value.Value;
                    // Uses the same reflection route as UnconnectedPins. The editor name becomes
                    // empty when the property has no EditorAttribute.
                    var propertyInfo = baseGraph.GetType().GetProperty("UnconnectedWires");
                    propertyInfo.SetValue(baseGraph, newValue);
                    var editorAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editor = propertyInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                        editor = string.Empty;
                    InvokePropertyStorageCommand(baseGraph, propertyInfo.Name, oldValue, newValue, editor);

                    // Complete the data access.
                    HpdAccessEnd(baseGraph);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        #endregion
        /// <summary>
        /// Only the ID is kept. Each access resolves the live occurrence again through that ID.
        /// </summary>
        internal OccCdBaseComponentTable(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves the stored occurrence behind _ID. The ApiDataReaderRequest argument is not read
        /// here. Throws if the API is not initialized, if no occurrence of this table type has the
        /// ID, or if the occurrence is no longer registered with its organizer.
        /// </summary>
        internal OccNBaseComponentTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            // The as cast returns null when the ID belongs to an occurrence of another type, so
            // that case is reported the same way as a missing ID.
            var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBaseComponentTable;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            //  Occurrence may have been deleted (deletion also just moves it to deleted)
            ProjectCore.Occurrences.BaseOccurrence baseOcc = occ;
            // An unregistered occurrence still counts as valid when it is an OccBaseNailStatic.
            // Only other types are treated as deleted.
            if (baseOcc != null && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) &&
                !(baseOcc is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return occ;
        }

        /// <summary>
        /// Copies the occurrence ID back into _ID. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNBaseComponentTable hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Table configuration of the table. 
        /// Table configuration is a structure that defines the layout of the generated drawing table contents in a drawing.<p/>
        /// Each drawing table configuration defines: the table configuration status (combination of automatically generated or not), 
        /// the table templates (one template for main and one for continuation). Alignment of table to its anchor.
        /// For generated drawing tables besides the above: the available columns, 
        /// the table content arrangement (row-column or column-row) and the triggers for generation of each column.
        /// For each column: the related pins (or pin groups), the content (what types it processes: pins, terminals, wires, connections etc), 
        /// the filters that are applied before the column content generation and the configuration for generating data per content, as defined by the
        /// column content (main and additional columns templates, text format, text placement alignment, "Do not display" action, Sort On, Sort Order).
        /// </summary>
        /// <value>
        /// Type: <see cref="ApiTableConfiguration"/>
        /// </value>
        public override ApiTableConfiguration TableConfiguration
        {
            // The table configuration is read and written through shared helper methods rather
            // than stored in this class.
            get { return this.GetTableConfiguration(); }
            set { this.SetTableConfiguration(value); }
        }

        /// <summary>
        /// Linked occurrence ot this table.
        /// In cable drawing context this field will always return the linked occurrence (e.g. Connector, Terminal, Pin...).
        /// In nailboard context this field will always return null.
        /// </summary>
        public override Base2DOccurrence LinkedOccurrence 
        { 
            get { return this.GetLinkedOcc(); }
        }
    }
}
