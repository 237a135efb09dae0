/*
 * Gives API callers the grid's user defined properties and its selectable flag through the core
 * OccNGrid occurrence, using the same HpdAccessBegin and HpdAccessEnd bracket as the rest of the
 * class. Reading the user defined properties returns a fresh BindingList wired to
 * ChangeUserDefinedProperties, while assigning them replaces the core PropertyList as a whole and
 * publishes a property grid update event. The Selectable setter records its change through
 * InvokePropertyStorageCommand, whereas the user defined properties setter does not call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents grid of nailboards.
    /// </summary>
    public partial class OccNbGrid : BaseNbGeometricObject, IOccGrid
    {
        /// <summary>
        /// User defined properties of the grid.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Each read builds a new list in which every core property becomes a
                // UserDefinedProperty named by its PropertyName, with its value converted by
                // ApiObjectFactory.CreateApiProperty; the empty list created here is never
                // returned, since a failure in the try rethrows.
                BindingList<UserDefinedProperty> bindingList = new BindingList<UserDefinedProperty>();
                try
                {
                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get User defined properties.
                    bindingList = new BindingList<UserDefinedProperty>(occNGrid.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList()
                        .Select(u => u).ToList());
                    bindingList.RaiseListChangedEvents = true;
                    // Adding or removing items in the returned list raises ListChanged, which is
                    // handled by ChangeUserDefinedProperties; each read builds a new list with its
                    // own subscription.
                    bindingList.ListChanged += this.ChangeUserDefinedProperties;

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return bindingList;
            }

            set
            {
                try
                {
                    // Validate.
                    if (value.ToList().Exists(p=> value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // A duplicate is two entries with the same Name and the same runtime type
                        // of Property; each entry counts itself once, so a count above one means
                        // another match. For example, two "Len" entries holding LengthProperty
                        // values throw, while "Len" as LengthProperty and "Len" as BooleanProperty
                        // are accepted. The check runs before the core occurrence is fetched, so
                        // nothing is changed on failure.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Update User defined properties.
                    PropertyList properties = new PropertyList();
                    // Each entry is turned back into a core property by
                    // CreateHpDUserDefinedProperty, keeping the order of the supplied list.
                    properties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The whole core list is replaced, so entries left out of the assigned value
                    // are removed from the occurrence.
                    occNGrid.Properties = properties;

                    // Publish event to update UI.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[]
                    {
                        occNGrid?.ParentOrganizer,
                        "Properties"
                    });

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag that determines whether the Occurrence object is selectable in Menu -> Edit -> Select mode.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                try
                {
                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get Property.
                    value = new BooleanProperty(occNGrid.Selectable);

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Validate.
                    Validations.ValidateNonNullArguments(() => value);

                    // Get HPD object.
                    OccNGrid occNGrid = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Get current value.
                    bool oldValue = occNGrid.Selectable;

                    // Set Property.
                    bool newValue = value.Value;
                    // Selectable is looked up on the core runtime type by name and written through
                    // reflection, and the storage command then receives the two plain bool values.
                    System.Reflection.PropertyInfo propertyInfo = occNGrid.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(occNGrid, newValue);

                    // Update storage.
                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    // As in the other setters, an EditorAttribute on the core Selectable property
                    // decides whether the command text is "Selectable" or empty.
                    string commandText = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        commandText = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(occNGrid, propertyInfo.Name, oldValue, newValue, commandText);

                    this.HpdAccessEnd(occNGrid);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
	}
}
