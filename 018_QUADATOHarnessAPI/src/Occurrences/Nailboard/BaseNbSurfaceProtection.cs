/*
 * Exposes a protection occurrence on the nailboard surface through API wrapper types by finding
 * the program's OccNBundleProtection from the stored id each time it is accessed. Most accessors
 * follow the same sequence. HpdAccessBegin checks the API state and finds the live object, then
 * the value is read or written, and HpdAccessEnd copies the object's id back into _ID. The
 * LinePattern, Selectable, LineThickness and AvoidDisplayConfiguration setters assign first and
 * then pass the old and new values to InvokePropertyStorageCommand. Color and Hatch go through
 * OccNbExtensions instead. Exceptions inside these accessors are rethrown as whatever
 * ExceptionResolver.ResolveAllExceptions returns.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.DataStructures.Appearance;
using System.Reflection;
using QUADATO.Harness.StdProviders;
using System.ComponentModel;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Protection or hood occurrence. BundleProtection object is placed onto surface using start and endpoint,
    /// the points must be placed at the bundle. When data (part) is assigned to the object, 
    /// the start and end extra length is added and the part is placed along the path.
    /// </summary>
    public abstract class BaseNbSurfaceProtection : BaseNbDrawableOccurrence, I2DStyleableOccurrence, INbControlPath, IReadOnlyElectricalOptionsMember
    {
        #region Properties

        /// <summary>
        /// Property of object. Gets or sets line pattern of path.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern retval;
                try
                {

                    // The live object is looked up again on every read and no reference is kept
                    // between calls, so a deleted or missing occurrence fails here.
                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The enum cast maps by underlying numeric value, so ApiLinePattern and
                    // LPattern must keep the same numbers for matching patterns in both
                    // directions.
                    retval = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    // Any failure, including the state, lookup and deletion checks in
                    // HpdAccessBegin, is rethrown as the exception that ResolveAllExceptions
                    // returns.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
            set
            {
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old pattern is read before the assignment so that both the previous and
                    // the new value reach InvokePropertyStorageCommand.
                    var oldLinePattern = hpdObject.LinePattern;
                    var newLinePattern = value;
                    hpdObject.LinePattern = (QUADATO.Harness.MathLib.Styling.LPattern)newLinePattern;
                    InvokePropertyStorageCommand(hpdObject, nameof(LinePattern), oldLinePattern, newLinePattern);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets bundle name.
        /// </summary>
        public TextProperty BundleName
        {
            get
            {
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // There is no setter, and the TextProperty is built only from the current
                    // NameBundle text, so changing it does not change the stored name.
                    TextProperty retval = new TextProperty(hpdObject.NameBundle);
                    HpdAccessEnd(hpdObject);
                    return retval;

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Property of object. Gets or sets color of fill pattern of the bundle index.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                // Color and Hatch pass this wrapper to OccNbExtensions rather than calling
                // HpdAccessBegin here.
                return OccNbExtensions.GetColor(this);
            }
            set
            {
                OccNbExtensions.SetColor(this, value);
            }
        }

        /// <summary>
        /// Gets a list of occurrence's control points.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<BaseNbControlPoint> GetControlPoints()
        {
            return this.GetControlPointsNb();
        }

        /// <summary>
        /// Gets or sets occurrence's user defined properties.
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> retval = new BindingList<UserDefinedProperty>();
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty named by its
                    // PropertyName, with its value converted by
                    // ApiObjectFactory.CreateApiProperty, and a new list is built on every read.
                    retval = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    retval.RaiseListChangedEvents = true;
                    // ListChanged notifications from the returned list go to
                    // ChangeUserDefinedProperties, so edits made on that list are handled there
                    // rather than through the setter.
                    retval.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }

            set
            {
                try
                {
                    // A pair counts as a duplicate only when the name and the runtime type of
                    // Property both match. For example, two "Note" entries holding TextProperty
                    // throw, while "Note" as TextProperty and "Note" as LengthProperty are
                    // accepted.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // The duplicate check runs before the object is resolved, so a rejected list
                    // leaves the stored properties unchanged.
                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList ol = new PropertyList();
                    ol.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()));
                    // The whole PropertyList is replaced, so any entry that is not in value is
                    // dropped rather than kept.
                    hpdObject.Properties = ol;
                    // PropGrid_Update is raised with the parent organizer and "Properties" only
                    // after the new list is stored.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Property of object. Gets supplier reference.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return GetSupplier();
            }
        }

        /// <summary>
        /// Property of object. Gets manufacturer reference.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return GetManufacturer();
            }
        }

        /// <summary>
        /// Property of object. Gets or sets whether user can select object by clicking in graphics area.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retval;
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retval = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
            set
            {
                try
                {
                    // A null BooleanProperty is rejected before the object is resolved.
                    Validations.ValidateNonNullArguments(() => value);

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var oldSelectable = hpdObject.Selectable;
                    // The cast unboxes value.Value, so it must hold a bool.
                    var newSelectable = (bool)value.Value;
                    // The property is looked up by name on the runtime type, so the string must
                    // match a public property there. If it does not, GetProperty returns null and
                    // SetValue throws.
                    var prop = hpdObject.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdObject, newSelectable);
                    // EditorAttribute is searched with inheritance. If the property carries one,
                    // intRefName stays "Selectable", and without one an empty string is passed to
                    // InvokePropertyStorageCommand.
                    object[] attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string intRefName = prop.Name;
                    if (attr == null || attr.Length == 0)
                        intRefName = string.Empty;
                    
                    // Old and new values are passed after the reflected assignment has already
                    // changed the object.
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldSelectable, newSelectable, intRefName);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Property of object. Gets or sets line thickness.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty retval;
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LineThickness reads and writes Width_VH, wrapped here in a LengthProperty.
                    retval = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var oldWidth = hpdObject.Width_VH;
                    // The stored value is whatever GetValueHolder returns, which is also the value
                    // passed as the new width.
                    var newWidth = value.GetValueHolder();
                    // Same reflection and EditorAttribute steps as Selectable, applied to
                    // Width_VH.
                    var prop = hpdObject.GetType().GetProperty("Width_VH");
                    prop.SetValue(hpdObject, newWidth);
                    object[] attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string intRefName = prop.Name;
                    if (attr == null || attr.Length == 0)
                        intRefName = string.Empty;
                    
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldWidth, newWidth, intRefName);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets a custom list of user-defined <see cref="ElectricalOption"/> objects that <see cref="BaseOccurrence"/> is part of.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
        }

        /// <summary>
        /// Property of object. Gets or sets whether applying the display configuration is avoided.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty retval;
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retval = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var oldSelectable = hpdObject.AvoidApplyDisplayConfiguration;
                    var newSelectable = (bool)value.Value;
                    // Same sequence as Selectable, with AvoidApplyDisplayConfiguration as the
                    // reflected property name.
                    var prop = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    prop.SetValue(hpdObject, newSelectable);
                    object[] attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string intRefName = prop.Name;
                    if (attr == null || attr.Length == 0)
                        intRefName = string.Empty;
                    
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldSelectable, newSelectable, intRefName);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Property of object. Length of the bundle.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty retval;
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length and OutsideDiameter are read-only here and wrap the stored value
                    // holders.
                    retval = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
        }

        /// <summary>
        /// Property of object. Outside diameter of all cables in the bundle.
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty retval;
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retval = new LengthProperty(hpdObject.OutsideDiameter_VH);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
        }

        /// <summary>
        /// Property of object. Gets or sets hatch information.
        /// </summary>
        public HatchInfo Hatch
        {
            get
            {
                return OccNbExtensions.GetHatch(this);
            }
            set
            {
                OccNbExtensions.SetHatch(this, value);
            }
        }

        /// <summary>
        /// Property of object. Gets UI value of the electrical class property.
        /// </summary>
        public TextProperty ElClass
        {
            get
            {
                TextProperty retval;
                try
                {

                    OccNBundleProtection hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The UI value ElClassUI is what is returned.
                    retval = new TextProperty(hpdObject.ElClassUI);
                    HpdAccessEnd(hpdObject);

                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="id">Id of this object</param>
        internal BaseNbSurfaceProtection(string id)
            : base(id)
        {
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Access to internal hpd object.
        /// </summary>
        /// <param name="dataRequest">If hpd object is spawned, defines which data should be read from database.</param>
        /// <returns>HPD object. Each complex data object should implement the hpd access properly.</returns>
        internal OccNBundleProtection HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access requires the Initialized state and throws HpdApiNotInitializedException
            // before any lookup otherwise.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The id is looked up among all program occurrences and cast with as. An id that is
            // missing, or that belongs to an object that is not an OccNBundleProtection, both give
            // null and ObjectInvalidException.
            OccNBundleProtection retval = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNBundleProtection;
            if (retval == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            BaseOccurrence baseOccurrence = retval;
            // An object found by id but no longer registered with its parent organizer counts as
            // deleted. OccBaseNailStatic instances skip this check.
            if (retval != null && baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) == false && !(baseOccurrence is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return retval;
        }

        /// <summary>
        /// Finishes access to hpd object.
        /// </summary>
        /// <param name="hpdObject">HPD object to apply changes.</param>
        internal void HpdAccessEnd(OccNBundleProtection hpdObject)
        {
            // The object's current ID is copied back so the next HpdAccessBegin finds the same
            // object. A null argument leaves _ID as it was.
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }

        #endregion
    }
}
