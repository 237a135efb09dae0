/*
 * Exposes a nailboard drawing header occurrence through the API, mapping each property onto the
 * core OccNDrawingHeader that HpdAccessBegin resolves from _ID. Name and Position are delegated to
 * shared extension helpers. User-defined properties are read as a fresh BindingList and written by
 * replacing the core list. The remaining single-value setters change the core object by reflection
 * on a named property, then pass old and new values to InvokePropertyStorageCommand with a
 * description that depends on an EditorAttribute. Every access sits between HpdAccessBegin and
 * HpdAccessEnd, and exceptions leave through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using CorePropsCollections = QUADATO.Harness.Core.Props.Collections;
using ProjectCore = QUADATO.Harness.ProjectCore;
using ProjectCoreOcc = QUADATO.Harness.ProjectCore.Occurrences;
using CoreProps = QUADATO.Harness.Core.Props;
using CoreEvents = QUADATO.Harness.Core.Events;
using HarnessCommon = QUADATO.Harness.Common;
using MathLibStyling = QUADATO.Harness.MathLib.Styling;
using CoreAppearance = QUADATO.Harness.Core.Appearance;
using CoreLibraryInterfaces = QUADATO.Harness.Core.Library.Interfaces;
using CoreLibrary = QUADATO.Harness.Core.Library;
using ProjectCoreOccNB = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using ApiStructures = QUADATO.Harness.API.DataStructures;
namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbDrawingHeader : BaseNbDrawableOccurrence, IOccDrawingHeader
    {
        #region API Property
        public override TextProperty Name
        {
            get
            {
                // Reading uses the base implementation unchanged; only the setter is overridden,
                // to add the null check.
                return base.Name;
            }
            set
            {
                // A null name is rejected before OccurrencePropertyExtension.SetName is reached.
                Validations.ValidateNonNullArguments(() => new[] { value });
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Position is read and written through TranslatableExtensions with this header as
                // the target; no conversion happens in this class.
                return TranslatableExtensions.GetPosition(this);
            }
            set
            {
                // The value is checked by ValidateNonNullArgument before it is handed to
                // TranslatableExtensions.SetPosition.
                Validations.ValidateNonNullArgument(() => new[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> upList = new BindingList<UserDefinedProperty>();
                try
                {
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property is wrapped as a UserDefinedProperty via ApiObjectFactory.
                    // The list is rebuilt on every get, so a list returned earlier does not
                    // reflect later core changes.
                    upList = new BindingList<UserDefinedProperty>((hpdOcc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList()));
                    upList.RaiseListChangedEvents = true;
                    // Changes the caller makes to the returned list raise ListChanged, which is
                    // handled by ChangeUserDefinedProperties.
                    upList.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return upList;
            }
            set
            {
                try
                {
                    // Fails if any two entries share both Name and property class. For example,
                    // two Width entries of the same class are rejected, while Width as two
                    // different classes is accepted.
                    if (value.ToList().Exists((p) => { return value.Count((r) => { return (r.Name == p.Name && r.Property.GetType() == p.Property.GetType()); }) > 1; }))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    CorePropsCollections.PropertyList hpdPropList = new CorePropsCollections.PropertyList();
                    // The whole core property list is replaced by the converted entries, so
                    // entries missing from value are dropped.
                    hpdPropList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    ProjectCoreOcc.BaseOccurrence hpdOccBase = hpdOcc;
                    hpdOccBase.Properties = hpdPropList;
                    // Sends PropGrid_Update with the parent organizer and the name Properties.
                    // HpdAccessBegin never returns null, so the ?. has no effect here.
                    HarnessCommon.Singleton<CoreEvents.EventProvider>.Instance.Invoke(CoreEvents.NamedEvents.PropGrid_Update, null, new object[] { hpdOccBase?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion
        #region Non API Properties
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                try
                {
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the core bool directly and wraps it in a new BooleanProperty on every
                    // get.
                    value = new BooleanProperty(hpdOcc.Selectable);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    // A null value is rejected before the core object is resolved, so nothing is
                    // changed or recorded.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the storage command receives
                    // both states.
                    bool oldValue = hpdOcc.Selectable;
                    bool newValue = value.Value;
                    // The core property is written by reflection using its name as a string. That
                    // string must match the core member exactly, and the same name is passed on to
                    // the storage command.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("Selectable");
                    property.SetValue(hpdOcc, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    String description = property.Name;
                    // The description passed on is the property name only when the property
                    // carries an EditorAttribute. Otherwise it is empty; for example, Selectable
                    // without the attribute is recorded with an empty description.
                    if (attributes == null || attributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    // The storage command receives the name, old value, new value and description
                    // after the core value has already been set.
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public AngleProperty Rotation
        {
            get
            {
                AngleProperty value;
                try
                {
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation wraps the core ValueHolder Rotation_VH rather than a plain number.
                    value = new AngleProperty(hpdOcc.Rotation_VH);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    CoreProps.ValueHolder oldValue = hpdOcc.Rotation_VH;
                    // GetValueHolder converts the API angle into the ValueHolder form stored in
                    // Rotation_VH. Both the old and the new holder go to the storage command.
                    CoreProps.ValueHolder newValue = value.GetValueHolder();
                    // Reflection targets Rotation_VH, so the name given to the storage command is
                    // Rotation_VH, not Rotation.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("Rotation_VH");
                    property.SetValue(hpdOcc, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    String description = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty value;
                try
                {
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale is backed by the ValueHolder Scale_VH, wrapped in a DecimalProperty.
                    value = new DecimalProperty(hpdOcc.Scale_VH);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    CoreProps.ValueHolder oldValue = hpdOcc.Scale_VH;
                    CoreProps.ValueHolder newValue = value.GetValueHolder();
                    // Uses the same reflection write as Rotation, so the recorded property name is
                    // Scale_VH.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("Scale_VH");
                    property.SetValue(hpdOcc, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    String description = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public BooleanProperty EnterDateTime
        {
            get
            {
                BooleanProperty value;
                try
                {
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // EnterDateTime is backed by the core bool DHFullDate.
                    value = new BooleanProperty(hpdOcc.DHFullDate);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    ProjectCoreOccNB.OccNDrawingHeader hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdOcc.DHFullDate;
                    bool newValue = value.Value;
                    // The API name differs from the core one: both the reflection lookup and the
                    // storage command use DHFullDate.
                    PropertyInfo property = hpdOcc.GetType().GetProperty("DHFullDate");
                    property.SetValue(hpdOcc, newValue);
                    object[] attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    String description = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        description = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOcc, property.Name, oldValue, newValue, description);
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only stores the ID through the base constructor. The core object is looked up on each
        /// access, so an unknown ID surfaces on first use rather than here.
        /// </summary>
        internal OccNbDrawingHeader(string id)
            : base(id)
        {
        }

        #region Read and Write of Underlying HPD Objects
        internal ProjectCoreOccNB.OccNDrawingHeader HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast yields null when the ID belongs to another occurrence type, so a type
            // mismatch also ends in ObjectInvalidException.
            ProjectCoreOccNB.OccNDrawingHeader hpdObj = ProjectCore.SelfControler<ProjectCoreOcc.BaseOccurrence>.FindInstance(_ID) as ProjectCoreOccNB.OccNDrawingHeader;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            ProjectCoreOcc.BaseOccurrence hpdOccBase = hpdObj;
            // An existing but unregistered object counts as deleted, except OccBaseNailStatic
            // instances, which are exempt from the registration test.
            if ((hpdObj != null) && (!hpdOccBase.ParentOrganizer.IsOccRegistered(hpdOccBase)) && !(hpdOccBase is ProjectCoreOccNB.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        internal void HpdAccessEnd(ProjectCoreOccNB.OccNDrawingHeader hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's ID back into _ID so later lookups follow it. A null
                // argument leaves _ID as it was.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
