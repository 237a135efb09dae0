/*
 * Wraps one twist occurrence of the project core, located by its stored ID, and exposes its
 * settings as API property objects. Every accessor first calls HpdAccessBegin, which checks that
 * the API is initialized and that the occurrence still exists and is registered. It then reads or
 * writes the core object and finally calls HpdAccessEnd to refresh the stored ID. Setters capture
 * the old value, assign the new one by reflection and pass both to InvokePropertyStorageCommand.
 * Any exception is rethrown through ExceptionResolver.ResolveAllExceptions. Hatch,
 * OverriddenDirection and control points are handed to separate helper methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents the twist occurrence.
    /// </summary>
    public class OccCdCablesTwist : BaseCdDrawableOccurrence, I2DStyleableOccurrence, ICdOverriddenDirection, ICdControlPath, IOcc2DControlPath
    {
        /// <summary>
        /// Gets or sets the user defined properties of the occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a placeholder: it is replaced on success, and on failure
                // the catch rethrows, so it is never returned.
                BindingList<UserDefinedProperty> returnValue = new BindingList<UserDefinedProperty>();
                try
                {
                    OccCTwist hpdCable = HpdAccessBegin();

                    // Each core property becomes a UserDefinedProperty that pairs the property's
                    // name with an API property built for it by ApiObjectFactory.
                    returnValue = new BindingList<UserDefinedProperty>(hpdCable.Properties.Select(p => {
                        return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                    }).ToList().ToList());

                    // The caller gets a freshly built list, so edits to it are reported through
                    // the ListChanged subscription below to ChangeUserDefinedProperties.
                    returnValue.RaiseListChangedEvents = true;

                    returnValue.ListChanged += ChangeUserDefinedProperties;

                    // Reached only when nothing above threw, so the ID refresh is skipped on
                    // failure.
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    // For each entry, this counts the entries that share both its Name and the
                    // runtime type of its Property, and more than one means a duplicate. For
                    // example, two "Weight" entries that are both TextProperty give a count of 2
                    // and throw. "Weight" as a TextProperty and as a LengthProperty each count 1
                    // and pass. The check runs before the core object is fetched, so a rejected
                    // list changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    
                    OccCTwist hpdCable = HpdAccessBegin();

                    // The core property list is rebuilt from the given value alone and then
                    // assigned whole. Properties missing from value are therefore dropped rather
                    // than merged.
                    PropertyList properties = new PropertyList();
                    properties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdCable.Properties = properties;

                    // Tells the property grid to refresh the "Properties" entry of the
                    // occurrence's parent organizer after the replacement.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdCable?.ParentOrganizer, @"Properties");

                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the occurrence's Selectable property.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccCTwist hpdCable = HpdAccessBegin();
                    returnValue = new BooleanProperty(hpdCable.Selectable);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }

            set
            {
                try
                {
                    // A null property object is rejected before the core occurrence is touched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCTwist hpdCable = HpdAccessBegin();

                    // The old value is read before the write so that the storage command receives
                    // both the before and after values.
                    var oldValue = hpdCable.Selectable;

                    // The cast throws if the BooleanProperty does not hold a bool, and that
                    // exception then goes through the resolver below.
                    var newValue = (bool)value.Value;

                    // The core property is looked up by name so its PropertyInfo can supply both
                    // the assignment and the attribute check below.
                    var property = hpdCable.GetType().GetProperty(@"Selectable");

                    property.SetValue(hpdCable, newValue);

                    // The editor argument is the property name when the core property carries an
                    // EditorAttribute, including an inherited one, and an empty string otherwise.
                    var editorAttribute = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorValue = property.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        editorValue = string.Empty;
                    }
                    // The property name, old and new values and editor marker are handed on so the
                    // change can be recorded as a command.
                    InvokePropertyStorageCommand(hpdCable, property.Name, oldValue, newValue, editorValue);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }



        /// <summary>
        /// Gets or sets the occurrence's IsAvoidApplyDisplayConfiguration property.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccCTwist hpdCable = HpdAccessBegin();
                    // Reads the core AvoidApplyDisplayConfiguration flag, which is exposed here
                    // under a shorter name.
                    returnValue = new BooleanProperty(hpdCable.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCTwist hpdCable = HpdAccessBegin();

                    // Follows the same capture, reflect, assign and record sequence as Selectable,
                    // applied to AvoidApplyDisplayConfiguration.
                    var oldValue = hpdCable.AvoidApplyDisplayConfiguration;

                    var newValue = (bool)value.Value;

                    var property = hpdCable.GetType().GetProperty(@"AvoidApplyDisplayConfiguration");

                    property.SetValue(hpdCable, newValue);

                    var editorAttribute = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorValue = property.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        editorValue = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdCable, property.Name, oldValue, newValue, editorValue);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }



        /// <summary>
        /// Gets or sets the occurrence's Color property.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty returnValue;
                try
                {
                    OccCTwist hpdCable = HpdAccessBegin();
                    // The API Color maps onto the core ColorMajor value.
                    returnValue = new ColorProperty(hpdCable.ColorMajor);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCTwist hpdCable = HpdAccessBegin();

                    var oldValue = hpdCable.ColorMajor;

                    // The System.Drawing.Color held by the API property is wrapped in a FlexColor,
                    // the type the core ColorMajor property stores.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);

                    var property = hpdCable.GetType().GetProperty(@"ColorMajor");

                    property.SetValue(hpdCable, newValue);

                    var editorAttribute = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorValue = property.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        editorValue = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdCable, property.Name, oldValue, newValue, editorValue);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

        }



        /// <summary>
        /// Gets the occurrence's Length property.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccCTwist hpdCable = HpdAccessBegin();
                    // Read-only: it wraps the core length value holder, and this class defines no
                    // setter.
                    returnValue = new LengthProperty(hpdCable.Length_VH);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }
        }



        /// <summary>
        /// Gets the occurrence's OutsideDiameter property.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccCTwist hpdCable = HpdAccessBegin();
                    // Read-only like Length, wrapping the core outside diameter value holder.
                    returnValue = new LengthProperty(hpdCable.OutsideDiameter_VH);
                    HpdAccessEnd(hpdCable);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }
        }




        /// <summary>
        /// Gets or sets the occurrence hatching information.
        /// </summary>
        public HatchInfo Hatch
        {
            // Reading and writing the hatch are both passed to GetHatch and SetHatch rather than
            // handled in this class.
            get => this.GetHatch();
            set => this.SetHatch(value);
        }

        /// <summary>
        /// Gets the occurrence's electrical class name.
        /// </summary>
        public TextProperty ElectricalClass
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    var hpdObject = HpdAccessBegin();
                    // Returns the core ElClass text unchanged, wrapped in a TextProperty.
                    returnValue = new TextProperty(hpdObject.ElClass);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets or sets a direction from each end insofar it has been overridden, otherwise, a direction indicated by the occurrence.
        /// </summary>
        public ApiBendEdgeDirection OverriddenDirection
        {
            // The get and set calls are passed to GetOverriddenDirection and
            // SetOverriddenDirection.
            get => this.GetOverriddenDirection();
            set => this.SetOverriddenDirection(value);
        }

        /// <summary>
        /// Only stores the ID through the base class; the core object is looked up on every access,
        /// not held.
        /// </summary>
        internal OccCdCablesTwist(string id) : base(id) { }

        /// <summary>
        /// Runs three checks in order before returning the core object: the API must be
        /// initialized, the ID must resolve to a twist occurrence, and that occurrence must still
        /// be registered with its parent organizer.
        /// </summary>
        internal OccCTwist HpdAccessBegin(ApiDataReaderRequest dataRequest = ApiDataReaderRequest.Common)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is by _ID. An occurrence with that ID that is not an OccCTwist becomes
            // null through the as cast and gets the same "does not exist" error.
            OccCTwist hpdCable = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCTwist;

            if (hpdCable == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }
            

            ProjectCore.Occurrences.BaseOccurrence b = hpdCable;
            // An occurrence that exists but is no longer registered in its organizer counts as
            // deleted, unless it is a static nailboard occurrence, which is exempt from this
            // check.
            if (b != null && !b.ParentOrganizer.IsOccRegistered(b) && !(b is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdCable;
        }

        /// <summary>
        /// Called after a successful access to copy the core object's current ID back into _ID, so
        /// later lookups use that ID; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCTwist hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        public ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern returnValue;
                try
                {
                    OccCTwist hpdObject = HpdAccessBegin();
                    // LinePattern is only exposed when the core object reports the property as
                    // shown; otherwise both get and set throw PropertyDoesNotExistException.
                    if (!hpdObject.ShowProperty(@"LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The explicit enum cast converts by underlying numeric value, so
                    // ApiLinePattern and the core LPattern are read member by member through
                    // matching numbers.
                    returnValue = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }

            set
            {
                try
                {
                    OccCTwist hpdObject = HpdAccessBegin();
                    if (!hpdObject.ShowProperty(@"LinePattern"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = hpdObject.LinePattern;

                    // The same numeric enum cast runs in the opposite direction, from
                    // ApiLinePattern to LPattern.
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                    var property = hpdObject.GetType().GetProperty(@"LinePattern");

                    property.SetValue(hpdObject, newValue);

                    // Unlike the Boolean and Color setters, no editor marker is passed here, so
                    // the overload without that argument is used.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }

        }



        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccCTwist hpdObject = HpdAccessBegin();
                    // The line thickness is gated on the core LineW_VH property being shown, just
                    // as LinePattern is.
                    if (!hpdObject.ShowProperty("LineW_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    returnValue = new LengthProperty(hpdObject.LineW_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;

            }

            set
            {
                try
                {
                    OccCTwist hpdObject = HpdAccessBegin();
                    if (!hpdObject.ShowProperty(@"LineW_VH"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = hpdObject.LineW_VH;

                    // The API length is converted into the core value holder type that LineW_VH
                    // stores before the reflective assignment.
                    var newValue = value.GetValueHolder();

                    var property = hpdObject.GetType().GetProperty(@"LineW_VH");

                    property.SetValue(hpdObject, newValue);

                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Control points are produced by GetControlPointsCd, which this class calls without adding
        /// anything.
        /// </summary>
        public IReadOnlyList<ICdControlPoint> GetControlPoints() => this.GetControlPointsCd();
    }
}
