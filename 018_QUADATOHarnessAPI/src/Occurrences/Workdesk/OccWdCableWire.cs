using System;
using System.Linq.Expressions;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using System.Collections.Generic;
using Extensions = QUADATO.Harness.API.Common.Extensions;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a occ wd cable wire.
    /// </summary>
    public class OccWdCableWire : BaseWdWire, IOccCableWire
    {
        /// <summary>
        /// Reconnects the specified pins Occurrence to another termination pins in a wire harness wd.
        /// </summary>
        /// <param name="from">The begin pin or jumper Occurrence to be reconnected.</param>
        /// <param name="to">The new begin pin or jumper Occurrence to be connected.</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HarnessException">A HarnessException derivative class if any error occurs.</exception>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                // Any failure is passed through ExceptionResolver so callers only ever see a
                // HarnessException derivative, not the raw engine exception.
                ReconnectableExtensions.ReconnectWire(this, from, to);
            }
            catch (Exception e)
            {
                // The resolver returns the exception to throw; it is thrown here so the stack of
                // this wrapper is the one reported.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets the connected pins enumerable collection.
        /// </summary>
        /// <returns>
        /// The connected pins as <typeparamref name="IEnumerable&lt;IPinBase&gt;"/>
        /// </returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HarnessException">A HarnessException derivative class if any error occurs.</exception>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // The list is filled only after every node has been read, so a failure part way never
            // returns a partial result.
            List<IPinBase> pinCollection = new List<IPinBase>();

            try
            {
                // Full data is requested here, unlike the property getters, because the node list
                // and their connected pins are needed.
                OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);

                foreach (OccNode node in hpdObject.GetNodes())
                {
                    // A node with no connected pin gives null here and is skipped, so the list holds
                    // one entry per connected node.
                    QUADATO.Harness.ProjectCore.IOccPin pin = node.GetConnectedIOccPin(false);
                    if (pin == null)
                        continue;
                    // The engine pin is mapped to its API wrapper through the shared factory so
                    // plug-ins get the same wrapper type they see elsewhere.
                    IPinBase apiPin = (IPinBase)_occFactory.GetApiOccurrence(pin as BaseOccurrence);
                    pinCollection.Add(apiPin);
                }

                // Access is closed before returning so the stored ID is refreshed; if an exception
                // occurs earlier this call is skipped.
                HpdAccessEnd(hpdObject);

                return pinCollection;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        /// <summary>
        /// Deactivates the cable wire creating the latent one
        /// </summary>
        /// <returns>
        /// Reference to the created latent wire
        /// </returns>
        public IOccLatentWire DeactivateCableWire()
        {
            // The result is cast with "as", so if the extension returns something that is not a
            // latent wire the caller receives null rather than an exception.
            return OccWireExtension.DeactivateWire(this) as IOccLatentWire;
        }
        /// <summary>
        /// Returns the control points of the wire
        /// </summary>
        /// <returns></returns>
        public override IList<IControlPoint> GetControlPoints()
        {
            return Extensions.GetControlPointsOfPath(this);
        }

        /// <summary>
        /// Represents the user defined properties of the wire
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
               return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
               UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }
        /// <summary>
        /// Indicates whether the wire shall be selectable in the schematic. Default value:: false
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    // Every property access first resolves the engine object from the stored ID; a
                    // stale or deleted wire fails here before anything is read.
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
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
                    // A null property wrapper is rejected before the engine object is touched, so
                    // no partial change is made.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Store the old value and set the new one.
                    System.Boolean oldValue = hpdObject.Selectable;
                    // The cast assumes the wrapper holds a boolean; any other content throws here,
                    // before the engine value is changed.
                    System.Boolean newValue = (System.Boolean)value.Value;
                    // The engine property is written through reflection so the same PropertyInfo
                    // can supply its name and attributes for the undo step below.
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    // The value is set before the storage command, so the command receives an old
                    // and new value that already differ on the object.
                    hpdPropertyInfo.SetValue(hpdObject, newValue);

                    //Determine if property changes have to be undoable.
                    object[] editorAttribute = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    System.String undoCaption = hpdPropertyInfo.Name;
                    // Only engine properties carrying an EditorAttribute get an undo caption; an
                    // empty caption keeps the change off the undo stack.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        //Wd control paths do not allow to store property changes on the undo stack.
                        undoCaption = System.String.Empty;
                    }
                    // Called even when the caption is empty, so the change is still stored; only
                    // its undo entry is skipped.
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldValue, newValue, undoCaption);

                    // Refreshes the stored ID from the engine object so later accesses still find
                    // it if the engine reassigned it.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Represents the length of the wire in mm. Default value: 0 mm.
        /// </summary>
        public override LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length has no setter; it reads the engine value holder, which keeps the unit
                    // information used by LengthProperty.
                    result = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Represents the length of the wire in mm. Default value: 0 mm.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // RawLength reads a separate engine value than Length, though both are
                    // documented in mm.
                    result = new LengthProperty(hpdObject.RawLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Indicates that the min bending radius of the wire is taken into account. Default value: true
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name BendingRadiiCheck maps onto the engine property
                    // BendHighlighting.
                    result = new BooleanProperty(hpdObject.BendHighlighting);
                    HpdAccessEnd(hpdObject);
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
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Store the old value and set the new one.
                    System.Boolean oldValue = hpdObject.BendHighlighting;
                    System.Boolean newValue = (System.Boolean)value.Value;
                    // The reflected name must match the engine property read for oldValue,
                    // otherwise the stored and written values belong to different properties.
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObject.GetType().GetProperty("BendHighlighting");
                    hpdPropertyInfo.SetValue(hpdObject, newValue);

                    //Determine if property changes have to be undoable.
                    object[] editorAttribute = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    System.String undoCaption = hpdPropertyInfo.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        //Wd control paths do not allow to store property changes on the undo stack.
                        undoCaption = System.String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldValue, newValue, undoCaption);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Represents the outside diameter (OD) of the wire
        /// </summary>
        public override LengthProperty OutsideDiameter
        {
            get { return OccWireExtension.GetOutsideDiameter(this); }
        }
        /// <summary>
        /// The interpolation setting of the path. Only relevant for the designer.
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get { return OccurrencePropertyExtension.GetInterpolation(this); }
            set
            {
                // Null is rejected here; other failures come straight from the extension, since
                // this setter has no resolver wrapper of its own.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetInterpolation(this, value);
            }
        }
        /// <summary>
        /// Represents the bending radius of the wire
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // BendingRadius maps onto the engine path interpolation radius, the same value
                    // the setter below writes.
                    result = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    HpdAccessEnd(hpdObject);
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
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    //Store the old value and set the new one.
                    QUADATO.Harness.Core.Props.ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;
                    // The whole value holder is passed so the unit travels with the number rather
                    // than a bare decimal.
                    QUADATO.Harness.Core.Props.ValueHolder newValue = value.GetValueHolder();
                    // The value holder property itself is written, not a plain number, matching
                    // the type stored in oldValue.
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");
                    hpdPropertyInfo.SetValue(hpdObject, newValue);
                    
                    //Determine if property changes have to be undoable.
                    object[] editorAttribute = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    System.String undoCaption = hpdPropertyInfo.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        //Wd control paths do not allow to store property changes on the undo stack.
                        undoCaption = System.String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldValue, newValue, undoCaption);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Stripe color at the ends of the wire stripes. To be defined in the wd wire standard.
        /// </summary>
        public ColorProperty StripeColor
        { get { return OccWireExtension.GetStripeColor(this); } }

        /// <summary>
        /// The cross section of the cable.
        /// </summary>
        public override AreaProperty CrossSection
        {
            get
            {
                return OccWireExtension.GetCrossSection(this);
            }
        }
        /// <summary>
        /// Gets the min bending radius factor of the cable wire.
        /// </summary>
        /// <value>
        /// The min bending radius factor of the cable wire.
        /// </value>
        public DecimalProperty MinBendingRadiusFactor
        {
            get { return OccControlPathExtension.GetMinBendingRadiusFactor(this); }
        }

        /// <summary>
        /// The pins that are connected to this wire.
        /// </summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                TextProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.ConnectedPinsUI);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Displays the material code from the order data as text.
        /// </summary>
        public override TextProperty MaterialCode
        {
            get
            {
                TextProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Represents the imprint of the cable stripe.
        /// </summary>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.Imprint);
                    HpdAccessEnd(hpdObject);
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
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    //Store the old value and set the new one.
                    System.String oldValue = hpdObject.Imprint;
                    // The cast assumes the wrapper holds a string; a null Value passes through and
                    // is written as null.
                    System.String newValue = (System.String)value.Value;
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObject.GetType().GetProperty("Imprint");
                    hpdPropertyInfo.SetValue(hpdObject, newValue);
                    
                    //Determine if property changes have to be undoable.
                    object[] editorAttribute = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    System.String undoCaption = hpdPropertyInfo.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        //Wd control paths do not allow to store property changes on the undo stack.
                        undoCaption = System.String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldValue, newValue, undoCaption);
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Represents the electrical resistivity of the wire in [Ω]. Default value: undefined.
        /// </summary>
        public ResistivityProperty Resistivity
        {
            get
            {
                ResistivityProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new ResistivityProperty(hpdObject.Resistivity);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Represents the maximum possible voltage of the wire in [V]. Default value: undefined.
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new VoltageProperty(hpdObject.MaxVoltage);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Short description of the wire strands. Default value: empty string.
        /// </summary>
        public TextProperty Strands
        {
            get
            {
                TextProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.Strands);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Represents it the wire is isolated or not. Default value: true.
        /// </summary>
        public BooleanProperty Insulation
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Insulation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Represents the maximum electric current in the wire in [A]. Default value: undefined.
        /// </summary>
        public CurrentProperty MaxCurrent
        {
            get
            {
                CurrentProperty result;
                try
                {
                    OccWire hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new CurrentProperty(hpdObject.MaxCurrent);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        
        /// <summary>
        /// Gets the wire color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public override ColorProperty Color
        {
            get
            {
                return OccWireExtension.GetColor(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWdCableWire"/> class.
        /// </summary>
        /// <param name="id">The Id of the corresponding HPD object.</param>
		internal OccWdCableWire(string id)
            : base(id)
        { }
        /// <summary>
        /// Begins the HPD access on the wrapper specific HPD class. Has to be paired with HpdAccessEnd.
        /// </summary>
        /// <param name="dataRequest">Determines if the full data or only the common read action is required.</param>
        /// <returns>
        /// Returns the wrapper specific HPD class.
        /// </returns>
        internal OccWire HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first so that an uninitialised API reports that state rather than a missing
            // object.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The lookup is by ID and cast with "as"; an ID that now names an occurrence of
            // another type is treated as missing.
            OccWire hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccWire;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object may still be found by ID after removal from its document; registration
            // with the parent organizer decides if it is live.
            if(!(hpdObject).ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Ends the HPD access on the wrapper specific HPD class. Should be paired with HpdAccessBegin.
        /// </summary>
        /// <param name="hpdObject">The HPD class, about to exit access on.</param>
        internal void HpdAccessEnd(OccWire hpdObject)
        {
            // Null is ignored so the stored ID is kept unchanged.
            if (hpdObject != null)
            {
                //Store the current HPD-ID.
                _ID = hpdObject.ID;
            }
        }
    }
}
