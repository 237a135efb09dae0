/*
 * Wraps a surface protection occurrence from the cable drawing core as a public API object,
 * exposing its selection, display, styling, colour, dimension and user-defined-property data. The
 * try-wrapped accessors follow one pattern: HpdAccessBegin resolves the live OccCBundleProtection
 * from the stored _ID, the value is read or written, setters pass old and new values to
 * InvokePropertyStorageCommand, and HpdAccessEnd writes the object's ID back into _ID. Line
 * pattern and thickness are not stored on the protection itself; they are read from its first
 * parent bundle and written to every parent bundle. Exceptions raised inside those accessors are
 * rethrown through ExceptionResolver.ResolveAllExceptions.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.Appearance;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using Occurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using QUADATO.Harness.API.Exceptions;

#endregion

//------------------------------------------------------------------------------------------------------------------------------------

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    #region BaseCdSurfaceProtection

    /// <summary>
    /// Abstract API base for cable-drawing surface protections; it keeps only an ID and reaches the
    /// core occurrence through HpdAccessBegin on each access, so no core state is cached between
    /// calls.
    /// </summary>
    public abstract class BaseCdSurfaceProtection : BaseCdDrawableOccurrence,
                                           Interfaces.I2DStyleableOccurrence,
                                           Interfaces.ICdControlPath,
                                           Interfaces.IOcc2DControlPath,
                                           Interfaces.IReadOnlyElectricalOptionsMember
    {
        /// <summary>
        /// Only the id is passed to the base; HpdAccessBegin later looks up the core occurrence by
        /// _ID.
        /// </summary>
        internal BaseCdSurfaceProtection(string id) : base(id) { }

        #region Properties

        /// <summary>
        /// States whether the object can be selected in a drawing of the active page of type harness cabling drawing or not.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The BooleanProperty wraps the value read at this moment, so later changes to
                    // the occurrence do not show up in the returned object.
                    var retVal = new BooleanProperty(hpdObject.Selectable);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {

                try
                {
                    // Null is rejected before the core object is touched, so value.Value below is
                    // never read from a null reference.
                    Validations.ValidateNonNullArguments(() => new BooleanProperty[] { value });

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The previous value is captured before overwriting so the storage command
                    // receives both the old and the new value.
                    var prev = hpdObject.Selectable;
                    var newVal = (Boolean)value.Value;

                    hpdObject.Selectable = newVal;

                    this.InvokePropertyStorageCommand(hpdObject, nameof(this.Selectable), prev, newVal);

                    this.HpdAccessEnd(hpdObject);

                    // The same value is then pushed through each parent bundle's own API setter;
                    // ParentBundles performs a fresh HpdAccessBegin/HpdAccessEnd pair, and each
                    // bundle setter records its own change.
                    ParentBundles.ForEach(b => b.Selectable = value);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// States whether the object should be displayed according to the currently active display configuration or not.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var prev = hpdObject.AvoidApplyDisplayConfiguration;
                    var newVal = (Boolean)value.Value;

                    hpdObject.AvoidApplyDisplayConfiguration = newVal;
                    // Unlike Selectable, the name recorded here is the core field name
                    // AvoidApplyDisplayConfiguration, not the API property name.
                    this.InvokePropertyStorageCommand(hpdObject, nameof(hpdObject.AvoidApplyDisplayConfiguration), prev, newVal);

                    this.HpdAccessEnd(hpdObject);

                    // Mirrors the Selectable setter: bundles follow the protection's
                    // display-configuration flag through their own API setters.
                    ParentBundles.ForEach(b => b.AvoidDisplayConfiguration = value);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line pattern for object representation.
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read from the first parent bundle only; with no parent bundles First throws
                    // InvalidOperationException, which is then passed through ExceptionResolver.
                    ApiLinePattern retVal = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)(hpdObject.ParentBundles.First().LinePattern);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {

                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value comes from the first bundle and is reported as the previous
                    // value for every bundle, even if the bundles held differing patterns.
                    var prev = hpdObject.ParentBundles.First().LinePattern;
                    var newVal = value;

                    foreach (var b in hpdObject.ParentBundles)
                    {
                        // The API enum is cast straight to the core LPattern type, so the two
                        // enums must keep matching numeric values.
                        b.LinePattern = (QUADATO.Harness.MathLib.Styling.LPattern)newVal;
                        this.InvokePropertyStorageCommand(b, nameof(this.LinePattern), prev, newVal);
                    }

                    this.HpdAccessEnd(hpdObject);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness for object representation.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Like LinePattern, thickness is taken from the first parent bundle's LineW_VH
                    // value holder, and an empty bundle list makes First throw.
                    LengthProperty retVal = new LengthProperty(hpdObject.ParentBundles.First().LineW_VH);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var prev = hpdObject.ParentBundles.First().LineW_VH;
                    // The LengthProperty is converted to a core value holder once and that result
                    // is assigned to each bundle in the loop.
                    var newVal = value.GetValueHolder();

                    foreach (var b in hpdObject.ParentBundles)
                    {
                        b.LineW_VH = newVal;
                        this.InvokePropertyStorageCommand(b, nameof(b.LineW_VH), prev, newVal);
                    }

                    this.HpdAccessEnd(hpdObject);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public IEnumerable<OccCdBundle> ParentBundles
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Select is lazy: the factory lookups run only when the caller enumerates the
                    // result, after HpdAccessEnd has already run. The as cast yields null for any
                    // bundle whose API occurrence is not an OccCdBundle.
                    var bundles = hpdObject.ParentBundles.Select(b => this._occFactory.GetApiOccurrence(b) as OccCdBundle);

                    this.HpdAccessEnd(hpdObject);

                    return bundles;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #region 2DStyle

        /// <summary>
        /// Delegates to GetControlPointsCd, which supplies the cable-drawing control points.
        /// </summary>
        public IReadOnlyList<Interfaces.ICdControlPoint> GetControlPoints()
        {
            return this.GetControlPointsCd();
        }

        #endregion

        #region UDP

        /// <summary>
        /// Gets or sets all user defined properties of an object.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // A fresh BindingList is built on every get, so callers never hold the core
                // PropertyList directly.
                var list = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty carrying its name and an
                    // API property made by ApiObjectFactory.CreateApiProperty.
                    list = new BindingList<UserDefinedProperty>(hpdObject.Properties.
                    Select(p => new UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    list.RaiseListChangedEvents = true;
                    // The handler is attached after the list is filled, so only later edits to the
                    // returned list reach ChangeUserDefinedProperties.
                    list.ListChanged += ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdObject);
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
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime Property type; two "Weight" text properties throw, while a text
                    // "Weight" and a length "Weight" pass. The check runs before HpdAccessBegin,
                    // so a rejected list leaves the occurrence unchanged.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The whole core property list is replaced with the converted entries rather
                    // than merged, so properties missing from value are removed.
                    var newProperties = new PropertyList();
                    newProperties.AddRange(
                        value
                        .Select(p => p.CreateHpDUserDefinedProperty())
                        .ToList()
                        .ToList()
                    );

                    hpdObject.Properties = newProperties;
                    // Raises PropGrid_Update for the owning organizer; this setter records no
                    // change through InvokePropertyStorageCommand.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, nameof(hpdObject.Properties));
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #endregion

        #region IProvider impl

        /// <summary>
        /// Supplier, Manufacturer and ElectricalOptions delegate to base-class helpers and are not
        /// wrapped in the local try/catch pattern.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get { return GetSupplier(); }
        }

        public LibraryPartNumber Manufacturer
        {
            get
            {
                return GetManufacturer();
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
        }

        #endregion

        #region ControlPath impl

        public ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new ColorProperty(hpdObject.ColorMajor);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var prev = hpdObject.ColorMajor;
                    // The ColorProperty value is unboxed as System.Drawing.Color and wrapped in a
                    // FlexColor for the core object.
                    var newVal = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    // ColorMajor is written through reflection so that its PropertyInfo can then
                    // be checked for editor attributes.
                    var propertyProxy = hpdObject.GetType().GetProperty(nameof(hpdObject.ColorMajor));
                    propertyProxy.SetValue(hpdObject, newVal);

                    var editors = propertyProxy.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = propertyProxy.Name;
                    // If ColorMajor carries an EditorAttribute (inherited ones included), its name
                    // goes as the extra argument to the storage command; otherwise an empty string
                    // is passed.
                    if (editors == null || editors.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyProxy.Name, prev, newVal, propertyName);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public LengthProperty Length
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Length and OutsideDiameter are read-only here and wrap the core value
                    // holders Length_VH and OutsideDiameter_VH.
                    var retVal = new LengthProperty(hpdObject.Length_VH);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new LengthProperty(hpdObject.OutsideDiameter_VH);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public HatchInfo Hatch
        {
            // Hatch reading and writing are delegated to GetHatch and SetHatch, outside this
            // file's try/catch pattern.
            get { return this.GetHatch(); }
            set { this.SetHatch(value); }
        }

        public TextProperty ElectricalClass
        {
            get
            {
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only; wraps the core ElClass text.
                    var retVal = new TextProperty(hpdObject.ElClass);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Performs three checks in order: the HpdApi singleton must be Initialized, _ID must
        /// resolve to an OccCBundleProtection (an instance of another type becomes null through the
        /// as cast and yields ObjectInvalidException), and the occurrence must still be registered
        /// with its organizer.
        /// </summary>
        internal OccCBundleProtection HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCBundleProtection retVal = (SelfControler<Occurrence>.FindInstance(this._ID) as OccCBundleProtection);
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            else
            {
                // Nailboard OccBaseNailStatic instances skip the registration test, so an
                // unregistered one is still returned instead of raising
                // OccurrenceDeletedException.
                if (!retVal.ParentOrganizer.IsOccRegistered(retVal) && !(retVal is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                    throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// Copies the core object's current ID back into _ID so later accesses resolve the same
        /// occurrence. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCBundleProtection hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion

    }

    #endregion

}
