using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;
using IOccPin = QUADATO.Harness.API.Occurrences.Interfaces.IOccPin;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Class <c>OccWdRapidCableWire</c> occurrence in single wire
    /// </summary>
    public class OccWdRapidCableWire : BaseWdWire, IOccRapidCableWire
    {
        #region Properties

        /// <summary>
        /// Gets or sets the cross section.
        /// </summary>
        /// <value>The cross section.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        public AreaProperty CrossSection
        {
            get
            {
                return OccWireExtension.GetCrossSection(this);
            }

            set
            {
                OccWireExtension.SetCrossSection(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        /// <value>The diameter.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        public LengthProperty OutsideDiameter
        {
            get
            {
                return OccWireExtension.GetOutsideDiameter(this);
            }

            set
            {
                OccWireExtension.SetOutsideDiameter(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        public ColorProperty Color
        {
            get
            {
                return OccWireExtension.GetColor(this);
            }

            set
            {
                OccWireExtension.SetColor(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the material code.
        /// </summary>
        /// <value>The material code.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        public TextProperty MaterialCode
        {
            get
            {
                return OccWireExtension.GetMaterialCode(this);
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The old value is read before the write so that the storage command holds
                    // both states and the change can be undone.
                    string oldValue = hpdObject.MaterialCode_RP;

                    string newValue = (string)value.Value;

                    // The property is set through reflection, and the same PropertyInfo supplies
                    // both the property name and the attributes used for the command. A renamed
                    // MaterialCode_RP would make GetProperty return null here, and the setter
                    // would fail at run time, not at compile time.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("MaterialCode_RP");

                    pInfo.SetValue(hpdObject, newValue);

                    // Inherited EditorAttribute declarations count as well, because inherit is
                    // true.
                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    // A property without an EditorAttribute is recorded with an empty command
                    // name; one that has the attribute uses the property name. The other setters
                    // apply the same rule with an explicit null-or-length check.
                    if (atts.IsNullOrEmpty())
                    {
                        commandName = string.Empty;
                    }

                    // The value is already applied at this point. This call records the old and
                    // new values under the property name so the change can be stored and reverted.
                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including the access checks in HpdAccessBegin, passes through
                    // the resolver, so callers only see exceptions in the resolved API form.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the product color.
        /// </summary>
        /// <value>The product color.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public TextProperty ProductColor
        {
            get
            {
                try
                {
                    // The getter still performs the full access check, so reading from a deleted
                    // or unknown wire throws instead of returning stale data.
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    TextProperty property = new TextProperty(hpdObject.ColorCode_RP);

                    HpdAccessEnd(hpdObject);

                    return property;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // A null TextProperty is rejected before the document is accessed, so nothing
                    // is changed or recorded for it.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    string oldValue = hpdObject.ColorCode_RP;

                    // The cast requires value.Value to hold a string; any other content throws and
                    // is then resolved like any other failure.
                    string newValue = (string)value.Value;

                    hpdObject.ColorCode_RP = newValue;

                    // Unlike the reflection-based setters, this one assigns ColorCode_RP directly
                    // and passes null as the command name instead of deriving one from an
                    // EditorAttribute.
                    InvokePropertyStorageCommand(hpdObject, "ColorCode_RP", oldValue, newValue, null);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region General

        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // The reconnection logic is shared with other wire types. Only the exception
                // translation is done here.
                QUADATO.Harness.API.Common.ReconnectableExtensions.ReconnectWire(this, from, to);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // The list is declared outside the try block, but it is only returned after
            // HpdAccessEnd has run.
            List<IPinBase> apiPins = new List<IPinBase>();
            try
            {
                // The Full data request is used here, whereas the scalar properties use Common,
                // because the nodes and their pin links must be available.
                OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);

                // The list holds one entry per connected node, in the order GetNodes returns them.
                foreach (OccNode node in hpdObject.GetNodes())
                {
                    QUADATO.Harness.ProjectCore.IOccPin iOccPin = node.GetConnectedIOccPin(false);
                    if (iOccPin == null)
                        continue;

                    // The core pin is turned into its API wrapper by the factory. The "as" cast
                    // passes null when the pin is not a BaseOccurrence.
                    IPinBase apiPin = (IPinBase)_occFactory.GetApiOccurrence(iOccPin as BaseOccurrence);

                    apiPins.Add(apiPin);
                }

                HpdAccessEnd(hpdObject);

                // The list is built fresh on each call, so changes made by the caller do not
                // affect the wire.
                return apiPins;
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public IOccRapidLatentWire DeactivateCableWire()
        {
            // The "as" cast yields null when the deactivated result is not an IOccRapidLatentWire,
            // so callers must handle a null return.
            return OccWireExtension.DeactivateWire(this) as IOccRapidLatentWire;
        }

        public override IList<API.Occurrences.Interfaces.IControlPoint> GetControlPoints()
        {
            // Control points are read through the shared control-path helper. The cast to
            // IControlPath only requires that this wire implements that interface.
            return Common.Extensions.GetControlPointsOfPath((IControlPath)this);
        }

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }

            set
            {
                Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        #endregion

        #region BaseOccurrence

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OccWdRapidCableWire"/> is selectable.
        /// </summary>
        /// <value><c>true</c> if selectable; otherwise, <c>false</c>.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public BooleanProperty Selectable
        {
            get
            {
                // The wrapper is created inside the try block while the object is verified, and it
                // is returned only after access has ended.
                BooleanProperty property = null;

                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bool oldValue = hpdObject.Selectable;

                    // The cast requires value.Value to be a bool; other content throws and is
                    // resolved.
                    bool newValue = (bool)value.Value;

                    // The property is looked up on the runtime type of the wire, so a subclass
                    // that declares its own Selectable and EditorAttribute is the one that gets
                    // used.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Selectable");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    // The command is recorded after the value has been set, so both old and new
                    // values are available for undo.
                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region OccControlPath

        public override LengthProperty Length
        {
            get
            {
                LengthProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Length comes from the control path's Length_VH, while RawLength reads
                    // RawLength_VH. Both are read-only here.
                    property = new LengthProperty(hpdObject.Length_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return property;
            }
        }

        public LengthProperty RawLength
        {
            get
            {
                LengthProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new LengthProperty(hpdObject.RawLength_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return property;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [bending radii check].
        /// </summary>
        /// <value><c>true</c> if [bending radii check]; otherwise, <c>false</c>.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty property = null;

                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The public name BendingRadiiCheck maps to the core property
                    // BendHighlighting, and the setter must use that core name in the reflection
                    // lookup.
                    property = new BooleanProperty(hpdObject.BendHighlighting);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bool oldValue = hpdObject.BendHighlighting;

                    bool newValue = (bool)value.Value;

                    // The string must match the core property name exactly, because it also
                    // becomes the name recorded in the storage command.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("BendHighlighting");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;
                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interpolation.
        /// </summary>
        /// <value>The interpolation.</value>
        public Common.Enums.ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                return OccurrencePropertyExtension.GetInterpolation(this);
            }

            set
            {
                // The value is validated before it is passed to the shared interpolation helper.
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetInterpolation(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the bending radius.
        /// </summary>
        /// <value>
        /// The interpolation bending radius.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty property = null;

                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new LengthProperty(hpdObject.PathInterpolationRadius_VH);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Value holders are stored as the old and new state, so undo restores the
                    // holder as a whole and not just a raw number.
                    ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;

                    // The new holder is taken from the LengthProperty itself.
                    ValueHolder newValue = value.GetValueHolder();

                    // The public name BendingRadius maps to the core property
                    // PathInterpolationRadius_VH.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region IOccWire

        /// <summary>
        /// Gets the stripe color of colored cable wire.
        /// </summary>
        /// <value>The stripe color.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        public ColorProperty StripeColor
        {
            get
            {
                // Read-only; this wire offers no setter for the stripe color.
                return OccWireExtension.GetStripeColor(this);
            }
        }

        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                return OccControlPathExtension.GetMinBendingRadiusFactor(this);
            }
            set
            {
                // A null factor is rejected here, before the shared helper runs.
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                OccControlPathExtension.SetMinBendingRadiusFactor(this, value);
            }
        }

        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty property = null;

                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The text comes from ConnectedPinsUI and is read-only. Use GetConnectedPins
                    // for pin objects.
                    property = new TextProperty(hpdObject.ConnectedPinsUI);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }
        }

        /// <summary>
        /// Gets or sets the imprint.
        /// </summary>
        /// <value>The imprint.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new TextProperty(hpdObject.Imprint);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return property;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    string oldValue = hpdObject.Imprint;

                    // The cast requires value.Value to be a string; otherwise the call throws and
                    // the exception is resolved.
                    string newValue = (string)value.Value;

                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Imprint");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the resistivity.
        /// </summary>
        /// <value>The resistivity.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new ResistivityProperty(hpdObject.Resistivity_RP);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    ValueHolder oldValue = hpdObject.Resistivity_RP;

                    // The holder taken from the property is stored as is, and the same holder
                    // becomes the new value in the storage command.
                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Resistivity_RP");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the max voltage.
        /// </summary>
        /// <value>The max voltage.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new VoltageProperty(hpdObject.MaxVoltage_RP);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Voltage, current and resistivity all follow the same pattern: read the
                    // holder, set it through reflection, then record the command.
                    ValueHolder oldValue = hpdObject.MaxVoltage_RP;

                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("MaxVoltage_RP");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the strand.
        /// </summary>
        /// <value>The strand.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public TextProperty Strands
        {
            get
            {
                TextProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new TextProperty(hpdObject.Strands_RP);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    string oldValue = hpdObject.Strands_RP;

                    // Strands is stored as text, not as a number, and the cast requires a string
                    // value.
                    string newValue = (string)value.Value;

                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Strands_RP");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the insulation.
        /// </summary>
        /// <value>The insulation.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty property = null;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Read-only; insulation cannot be changed through this API.
                    property = new BooleanProperty(hpdObject.Insulation);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
                return property;
            }
        }

        /// <summary>
        /// Gets or sets the max current.
        /// </summary>
        /// <value>The max current.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Occurrence (" + _ID + ") is deleted from this document. It is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Occurrence with this ID (" + _ID + ") does not exist.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PgmInvalidTypeException">value</exception>
        public CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty property = null;

                try
                {
                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    property = new CurrentProperty(hpdObject.MaxCurrent_RP);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return property;
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccWire hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    ValueHolder oldValue = hpdObject.MaxCurrent_RP;

                    // The new holder comes from the CurrentProperty, and the old one is read
                    // before it is replaced so the change can be undone.
                    ValueHolder newValue = value.GetValueHolder();

                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("MaxCurrent_RP");

                    pInfo.SetValue(hpdObject, newValue);

                    object[] atts = pInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string commandName = pInfo.Name;

                    if (atts == null || atts.Length == 0)
                    {
                        commandName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, commandName);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is internal, so instances are only created inside this assembly. The ID
        /// is stored by the base class and used for every lookup.
        /// </summary>
        internal OccWdRapidCableWire(string id)
            : base(id) { }

        #endregion

        /// <summary>
        /// Every member resolves the wire again on each call through this method, so a property
        /// read or write sees the current document and never a cached object. The three checks run
        /// in a fixed order: API state, then lookup by ID, then registration. Each failure
        /// therefore maps to exactly one of the three documented exceptions.
        /// </summary>
        internal OccWire HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            //getting document
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast makes an occurrence that exists under this ID but is not an OccWire
            // count as missing, so it raises ObjectInvalidException rather than an
            // InvalidCastException.
            OccWire hpdObject = (BaseOccurrence.FindInstance(_ID) as OccWire);

            // Casting to object forces a plain reference comparison with null, so any equality
            // operator defined on the occurrence types plays no part in this check.
            if ((object)hpdObject == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Registration with the parent organizer separates an object that is still alive in
            // memory but has been removed from the document from a live one. Deleted wires are
            // rejected here, before any property is touched.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// This must run after a successful access. It copies the wire's current ID back into _ID,
        /// so later calls look up the object under the ID it has now. It is skipped when a member
        /// throws, which leaves _ID unchanged. A null argument is ignored.
        /// </summary>
        internal void HpdAccessEnd(OccWire hpdObject)
        {
            if ((object)hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
