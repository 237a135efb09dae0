/*
 * Exposes a label occurrence on the workdesk to API callers, wrapping values of the core OccLabel
 * object in API property types such as BooleanProperty, LengthProperty and ColorProperty.
 * Properties with inline bodies first resolve the core label from the stored _ID through
 * HpdAccessBegin, read or write one core field, and finish with HpdAccessEnd, which copies the
 * core ID back into _ID. Their setters record the old value, write the new one through reflection,
 * and pass the property name, both values and a category string to InvokePropertyStorageCommand.
 * Errors in these bodies are rethrown as whatever ExceptionResolver.ResolveAllExceptions returns.
 * The remaining properties delegate to Get and Set helpers called on this.
 */
#region using

using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using OccLabel = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLabel;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using System.Drawing;

#endregion using

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    //----------------------------------------------------------------------
    /// <summary>
    /// Base class for labels in workdesk
    /// </summary>
    public abstract class BaseWdLabel : BaseWdOccurrence, ILabelBase, ILibraryOccurrence, ITranslatable, IQuadatoExportable, IElectricalOptionsMember, IWireHarnessAddable, IControlPoint, IExportable3D
    {
        /// Constructor
        internal BaseWdLabel(string id) : base(id) {
        }
        #region ILabelBase implementation

        /// <summary>
        /// Label text, read from and written to the core LabelText field; writing is allowed only
        /// while Customized is true.
        /// </summary>
        public TextProperty Text
        {
            get
            {
                try
                {
                    OccLabel hp_occLabel = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var ret =  new TextProperty(hp_occLabel.LabelText);
                    HpdAccessEnd(hp_occLabel);
                    return ret;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {

                    // The Customized getter resolves the core label on its own, so a rejected call
                    // throws before HpdAccessBegin below and leaves the label unchanged.
                    if (!(bool)Customized.Value)
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");

                    // If any step between here and HpdAccessEnd throws, HpdAccessEnd is skipped
                    // and _ID keeps its previous value.
                    OccLabel hp_occLabel2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hp_occLabel2.LabelText;
                    var newValue = (string)value.Value;
                    // The field is written through its PropertyInfo so that the same propInfo.Name
                    // can be handed to InvokePropertyStorageCommand; renaming LabelText in the
                    // core class would make GetProperty return null here.
                    var propInfo = hp_occLabel2.GetType().GetProperty("LabelText");
                    propInfo.SetValue(hp_occLabel2, newValue);
                    // Unlike the other setters, this one passes the fixed category "LabelTextPG"
                    // and skips the EditorAttribute lookup.
                    InvokePropertyStorageCommand(hp_occLabel2, propInfo.Name, oldValue, newValue, "LabelTextPG");
                    HpdAccessEnd(hp_occLabel2);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion ILabelBase implementation

        #region IUserDefinedProperties

        /// <summary>
        /// Both accessors delegate to the user-defined-property helpers called on this, with no
        /// access checks of their own.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        #endregion IUserDefinedProperties

        #region Required Occurrence Properties (Wizards)

        /// <summary>
        /// Unlike Supplier and Manufacturer, this setter has no null check, so a null value goes
        /// straight to SetWireHarness.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }
        }

        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }
            set
            {
                // The null check runs before SetSupplier, so a null value fails without reaching
                // the helper.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        #endregion Required Occurrence Properties (Wizards)

        #region WireElectrical + Occurrence + Translatable + Exportable + Exportable3D + ControlPoint

        /// <summary>
        /// Whether the label is included in the BOM, stored in the core InBom field.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccLabel hp_occLabel = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hp_occLabel.InBom);
                    this.HpdAccessEnd(hp_occLabel);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLabel hp_occLabel = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hp_occLabel.InBom;
                    // The cast requires value.Value to be a bool; any other type throws
                    // InvalidCastException, which the catch block passes to ExceptionResolver.
                    var newValue = (bool)value.Value;
                    var propInfo = hp_occLabel.GetType().GetProperty("InBom");
                    propInfo.SetValue(hp_occLabel, newValue);
                    // The category is the property name when the core property carries an
                    // EditorAttribute, searching inherited attributes too; otherwise it is an
                    // empty string. For example, InBom without such an attribute is stored with
                    // category "" rather than "InBom".
                    var customAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = propInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        category = String.Empty;
                    InvokePropertyStorageCommand(hp_occLabel, propInfo.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(hp_occLabel);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Export flag held in the core label; it follows the same read, reflect, store and end
        /// pattern as InBom.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccLabel hp_occLabel = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hp_occLabel.P8Exportable);
                    this.HpdAccessEnd(hp_occLabel);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLabel hp_occLabel = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hp_occLabel.P8Exportable;
                    // The API name QuadatoExport maps to the core property P8Exportable.
                    var newValue = (bool)value.Value;
                    var propInfo = hp_occLabel.GetType().GetProperty("P8Exportable");
                    propInfo.SetValue(hp_occLabel, newValue);
                    var customAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = propInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        category = String.Empty;
                    InvokePropertyStorageCommand(hp_occLabel, propInfo.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(hp_occLabel);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Anchored, Position and Exportable3D delegate to shared helpers; each setter rejects null
        /// before the helper runs.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            { Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Requested bending radius, stored in the core PathInterpolationRadius_VH field.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLabel object_HP = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(object_HP.PathInterpolationRadius_VH);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLabel object_HP = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = object_HP.PathInterpolationRadius_VH;
                    // The core field is written with the value holder taken from the
                    // LengthProperty, not with a plain number.
                    var newValue = value.GetValueHolder();
                    var propInfo = object_HP.GetType().GetProperty("PathInterpolationRadius_VH");
                    propInfo.SetValue(object_HP, newValue);
                    var customAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = propInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        category = String.Empty;
                    InvokePropertyStorageCommand(object_HP, propInfo.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Read-only counterpart of BendingRadius, taken from PathInterpolationRadiusReal_VH; there
        /// is no setter, so callers change it only through BendingRadius.
        /// </summary>
        public LengthProperty ActualBendingRadius
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLabel object_HP = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(object_HP.PathInterpolationRadiusReal_VH);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        /// <summary>
        /// Label width, read from and written to the core Width_VH value holder.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLabel object_HP = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(object_HP.Width_VH);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
            set
            {
                try
                {
                    // The null check and the HpdAccessBegin call share one line, so a null value
                    // throws before the core label is resolved.
                    Validations.ValidateNonNullArguments(() => new object[] { value }); var object_HP = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = object_HP.Width_VH;
                    var newValue = value.GetValueHolder();
                    var propInfo = object_HP.GetType().GetProperty("Width_VH");
                    propInfo.SetValue(object_HP, newValue);
                    var customAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = propInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        category = String.Empty;
                    InvokePropertyStorageCommand(object_HP, propInfo.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Label colour; the core object stores a MathLib FlexColor, while the API exposes a
        /// ColorProperty.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccLabel object_HP = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ColorProperty(object_HP.Color);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLabel object_HP = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = object_HP.Color;
                    // value.Value must be a System.Drawing.Color, which is wrapped into a new
                    // FlexColor before the reflective write.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
                    var propInfo = object_HP.GetType().GetProperty("Color");
                    propInfo.SetValue(object_HP, newValue);
                    var customAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = propInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                        category = String.Empty;
                    InvokePropertyStorageCommand(object_HP, propInfo.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(object_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region WireLabel
        /// <summary>
        /// Flag read from the core CustomizedText field; it gates the Text setter.
        /// </summary>
        public BooleanProperty Customized
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccLabel Obj_HP = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(Obj_HP.CustomizedText);
                    this.HpdAccessEnd(Obj_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
            set
            {
                try
                {
                    // Null is rejected before the core label is resolved.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccLabel Obj_HP = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = Obj_HP.CustomizedText;
                    var newValue = (bool)value.Value;
                    var propInfo = Obj_HP.GetType().GetProperty("CustomizedText");
                    propInfo.SetValue(Obj_HP, newValue);
                    var customAttributes = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = propInfo.Name;
                    // With no EditorAttribute, the category falls back to "LabelTextPG", the same
                    // category the Text setter uses, instead of the empty string used by the other
                    // setters.
                    if (customAttributes == null || customAttributes.Length == 0)
                        category = "LabelTextPG";
                    InvokePropertyStorageCommand(Obj_HP, propInfo.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(Obj_HP);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion WireLabel

        #region ProviderInterface

        /// <summary>
        /// Resolves the core OccLabel for this wrapper. Checks run in order: API state, then
        /// existence and type by ID, then registration in the parent organizer. The first one to
        /// fail throws, so callers always get a non-null, registered label.
        /// </summary>
        internal OccLabel HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Any API state other than Initialized throws before any lookup is done.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // The as cast returns null both when no occurrence has this ID and when the occurrence
            // is not an OccLabel, so both cases throw ObjectInvalidException.
            OccLabel hp_Label = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLabel;
            if (hp_Label == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            // An object that can still be found by ID but is no longer registered with its parent
            // organizer is treated as deleted and throws OccurrenceDeletedException.
            if (!hp_Label.ParentOrganizer.IsOccRegistered(hp_Label))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return hp_Label;
        }

        /// <summary>
        /// Closes an access started by HpdAccessBegin by copying the core object's ID back into
        /// _ID, so the next lookup uses the ID the core object now reports.
        /// </summary>
        internal void HpdAccessEnd(OccLabel hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }

        #endregion ProviderInterface

    }
}
