/*
 * Exposes a nailboard wire harness to API callers by wrapping an OccNHarness that it finds again
 * by its stored ID on every access. Each getter and setter opens with HpdAccessBegin, which checks
 * the API state and resolves the live occurrence. Each closes with HpdAccessEnd, which copies the
 * occurrence's current ID back. Any exception raised on the way is rethrown through
 * ExceptionResolver.ResolveAllExceptions. Scale and layer changes are executed as commands through
 * the parent organizer's CommandInvoker, and the scale and user-property setters then raise the
 * PropGrid_Update event so the property grid refreshes.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props.Collections;
using System.ComponentModel;
using QUADATO.Harness.Core.Props;
using HPDLayer = QUADATO.Harness.ProjectCore.Layer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Unit = QUADATO.Harness.API.ApiProperties.Unit;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Holds no harness data of its own: every read and write goes to the OccNHarness that
    /// HpdAccessBegin resolves at the time of the call.
    /// </summary>
    public class OccNbWireHarness : BaseNbDrawableOccurrence, I2DTranslatable, IUserDefinedProperties
    {
        #region Properties

        /// <summary>
        /// Gets or sets the position. 
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [LevelAttribute(ApiObjectLevel.Core)]
        [RelaxedParentCheckChain, IsSetPreChecking, ObjectResolution]
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                try
                {
                    // OnSelect runs on the resolved harness before its translation is read, in
                    // both the getter and the setter.
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hpdObject.OnSelect();

                    // The translation holder is indexed at 0 and 1 for the two components of the
                    // returned 2D transform, and each component is wrapped as a length.
                    ValueHolderList temp = hpdObject.Translation_VH;
                    var result = new Transform2DProperty<LengthProperty>(new LengthProperty(temp[0]), new LengthProperty(temp[1]));

                    HpdAccessEnd(hpdObject);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                // This null check sits outside the try block, so its exception reaches the caller
                // without passing through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new[] { value });
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hpdObject.OnSelect();

                    // The new translation is applied through the 2D translate command against the
                    // "Translation_VH" member rather than by assigning that member directly.
                    Invoke2DTranslateCommand(hpdObject, value.GetValueHolderList(), "Translation_VH");

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale ratio numerator.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public UnsignedIntegerProperty ScaleRatioNumerator
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var result = new UnsignedIntegerProperty(hpdObject.HarnessScale.Ratio1);

                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // Validation happens before HpdAccessBegin, so a rejected value never touches
                    // the harness.
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    // Only values from 1 to 100 inclusive are accepted; 0 triggers the "cannot be
                    // zero" message and 101 triggers the maximum message.
                    if (value.Value < 1)
                    {
                        throw new ArgumentException("Scale cannot be zero.");
                    }

                    if (value.Value > 100)
                    {
                        throw new ArgumentException("Maximal value is 100.");
                    }

                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old ratio is kept so the command storage can record the change as an old
                    // and new pair.
                    HarnessScaleRatio oldValue = hpdObject.HarnessScale;
                    // Only the numerator is replaced and the existing denominator is kept; for
                    // example, a ratio of 3 over 4 with the numerator set to 2 becomes 2 over 4.
                    HarnessScaleRatio newVaue = new HarnessScaleRatio((int)value.Value, oldValue.Ratio2);
                    // The harness field is assigned first, and InvokeNHarnessScaleCommand then
                    // records and executes the same change with its related objects.
                    hpdObject.HarnessScale = newVaue;

                    InvokeNHarnessScaleCommand(hpdObject, "HarnessScale", oldValue, newVaue);

                    HpdAccessEnd(hpdObject);

                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale ratio denominator.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public UnsignedIntegerProperty ScaleRatioDenominator
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var result = new UnsignedIntegerProperty(hpdObject.HarnessScale.Ratio2);

                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    // This uses the same 1 to 100 range as the numerator, and it is also checked
                    // before the harness is accessed.
                    if (value.Value < 1)
                    {
                        throw new ArgumentException("Scale cannot be zero.");
                    }

                    if (value.Value > 100)
                    {
                        throw new ArgumentException("Maximal value is 100.");
                    }

                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    HarnessScaleRatio oldValue = hpdObject.HarnessScale;
                    // Only the denominator is replaced and the existing numerator is kept; for
                    // example, a ratio of 3 over 4 with the denominator set to 10 becomes 3 over
                    // 10.
                    HarnessScaleRatio newVaue = new HarnessScaleRatio(oldValue.Ratio1, (int)value.Value);
                    hpdObject.HarnessScale = newVaue;

                    InvokeNHarnessScaleCommand(hpdObject, "HarnessScale", oldValue, newVaue);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public LengthProperty Width
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The bounding box width is treated as meters and converted to millimeters
                    // before it is returned, so 0.25 becomes 250 mm.
                    LengthProperty width = new LengthProperty((double)hpdObject.GetHarnessBoundingBox().Width, Unit.Meter);

                    HpdAccessEnd(hpdObject);
                    width.Convert(Unit.Millimeter);
                    return width;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public LengthProperty Height
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The height goes through the same meter-to-millimeter conversion as Width, so
                    // 1.2 becomes 1200 mm.
                    LengthProperty height = new LengthProperty((double)hpdObject.GetHarnessBoundingBox().Height, Unit.Meter);

                    HpdAccessEnd(hpdObject);
                    height.Convert(Unit.Millimeter);
                    return height;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// WireHarness components.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public IEnumerable<WireHarnessNbComponent> WireHarnessComponents
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each sub-harness is represented by a new WireHarnessNbComponent built from
                    // that sub-harness's ID alone.
                    var result = hpdObject.SubHarnesses.Select(s => new WireHarnessNbComponent(s.ID));

                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Layer.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public override LayerInfo Layer
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The layer is taken from the first nailboard occurrence slaved to this
                    // harness; with no slaved occurrence, layerId is null.
                    var layerId = hpdObject.ParentOrganizer.GetSlavedOccsIs<OccBaseNailboard, OccBaseNailboard>(hpdObject).FirstOrDefault()?.LayerId;
                    // The layer ID is looked up among the layers of the layer manager reached
                    // through Layer_UI; when no layer matches, the getter returns null instead of
                    // a LayerInfo.
                    var result = hpdObject.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == layerId);

                    HpdAccessEnd(hpdObject);
                    return result == null ? null : new LayerInfo(result);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The command is built on the parent organizer cast to FlexNailboard by way of
                    // object, so an organizer of another type fails here with a cast exception,
                    // which goes to the resolver.
                    var command = new QUADATO.Harness.Actuator.Commands.Nailboard.CmdN2DChangeHarnessLayer((QUADATO.Harness.ProjectCore.FlexNailboard)(object)hpdObject.ParentOrganizer);

                    // Every nailboard occurrence slaved to this harness is moved to the new layer,
                    // not only the first one that the getter reads.
                    var list = hpdObject.ParentOrganizer.GetSlavedOccsIs<OccBaseNailboard, OccBaseNailboard>(hpdObject);
                    command.ChangedOccurrences = list;
                    command.NewLayerId = value.Id;
                    // When the organizer has no CommandInvoker, the command is silently not
                    // executed and the layer stays unchanged.
                    hpdObject.ParentOrganizer.CommandInvoker?.ExecuteCommand(command);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            }
        }

        /// <summary>
        /// Records a harness property change together with its dependent objects as one executed
        /// command, then refreshes the property grid and the view; propGridName defaults to
        /// propertyName when it is null or empty.
        /// </summary>
        private void InvokeNHarnessScaleCommand(OccNHarness harness, string propertyName, object oldValue, object newValue, string propGridName = null)
        {
            if (string.IsNullOrEmpty(propGridName))
            {
                propGridName = propertyName;
            }

            // AllowRender is set on the multi-command handler that will carry the commands
            // generated for related objects.
            QUADATO.Harness.Actuator.Commands.Common.CmdMultiCmdHandler command = 
                new QUADATO.Harness.Actuator.Commands.Common.CmdMultiCmdHandler(harness.ParentOrganizer.CurrentView)
            { AllowRender = true };
            // The property storage holds the harness's own old and new value; the multi-command
            // holding the related-object commands is attached to it before execution.
            QUADATO.Harness.Actuator.Commands.Common.CmdPropertyStorage cmdStorage = new QUADATO.Harness.Actuator.Commands.Common.CmdPropertyStorage(harness.ParentOrganizer.CurrentView, true);

            var relSchema = new System.Collections.Generic.List<QUADATO.Harness.Core.Relations.DynamicCommandItem>();
            cmdStorage.AddChangedItem(new QUADATO.Harness.Core.Common.ChangedItem(harness, propertyName, oldValue, newValue, false));
            // The related objects are collected with RelationAction.Scale and a zero vector, and
            // each returned item becomes a sub-command in the handler.
            relSchema.AddRange(harness.ParentOrganizer.InvokeRelatedObjectsOcc(harness, harness.ID, QUADATO.Harness.Core.RelationAction.Scale, QUADATO.Harness.MathLib.Vector3.Zero, true));

            command.CreateCommandsFromRelActionItem(relSchema);

            // The multi-command is attached to the storage before the storage is executed, so both
            // are handed to CommandInvoker together as a single command.
            cmdStorage.SetMultiCommand(command);
            harness.ParentOrganizer.CommandInvoker?.ExecuteCommand(cmdStorage);

            var monoBase = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance;
            // The event arguments are the organizer and the grid property name, which is
            // "HarnessScale" for both scale setters.
            monoBase.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[] { harness.ParentOrganizer, propGridName });

            // The render runs only when CurrentView is not null.
            harness.ParentOrganizer.CurrentView?.Render();
        }

        /// <summary>
        /// Gets the user defined properties.
        /// </summary>
        [Save(SaveMode.QUADATO)]
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is replaced when the read succeeds; if the read fails, the
                // exception is rethrown and the list is never returned.
                var result = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each harness property becomes a UserDefinedProperty that keeps the
                    // property's name and an API property created from it by ApiObjectFactory.
                    result = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    result.RaiseListChangedEvents = true;
                    // The returned list is subscribed to ChangeUserDefinedProperties, so every
                    // edit that raises ListChanged on it calls that handler.
                    result.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry shares both its name and
                    // the runtime type of its Property. Two text properties named "Color" are
                    // rejected, while a text property and a property of another type both named
                    // "Color" are accepted. A null value fails at ToList and goes through the
                    // resolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The harness's properties are replaced by a new list built from the given
                    // values, not merged with the existing ones.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = propertyList;

                    var monoBase = QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance;
                    // The grid update names "Properties", which is the harness member this setter
                    // replaced.
                    monoBase.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, "Properties" });

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// ERP part number.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public TextProperty ERPNumber
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The value comes from the harness's ERPNumberCustom member; this property,
                    // like Description and PartNumber, is read-only.
                    var result = new TextProperty(hpdObject.ERPNumberCustom);

                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Description.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public TextProperty Description
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each read builds a new TextProperty from the harness's current Description.
                    var result = new TextProperty(hpdObject.Description);

                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Part number.
        /// </summary>
        [ApiMember(typeof(ApiMemberPropertiesProcessor))]
        [ObjectResolution]
        public TextProperty PartNumber
        {
            get
            {
                try
                {
                    OccNHarness hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each read builds a new TextProperty from the harness's current PartNumber.
                    var result = new TextProperty(hpdObject.PartNumber);

                    HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion Properties
        /// <summary>
        /// Only code inside this assembly can create the wrapper; the ID is passed to the base
        /// class.
        /// </summary>
        internal OccNbWireHarness(string id) : base(id) 
        {
        }

        #region Internal methods

        #region HPD Access

        /// <summary>
        /// Prepare occurrence to be accessed.
        /// </summary>
        /// <param name="dataRequest">Type of the process.</param>
        internal OccNHarness HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so every accessor fails with
            // HpdApiNotInitializedException until the API reports Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The stored _ID is looked up again on every call, and the result must also be an
            // OccNHarness; an ID that finds nothing or a different type raises
            // ObjectInvalidException.
            OccNHarness hpdObject = OccNHarness.FindInstance(_ID) as OccNHarness;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An occurrence that its parent organizer no longer registers is treated as deleted,
            // except when it is an OccBaseNailStatic, which passes this check even when
            // unregistered.
            if (!(hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) || hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
        /// <summary>
        /// Clean up after work with occurrence.
        /// </summary>
        internal void HpdAccessEnd(OccNHarness hpdObject)
        {
            if (hpdObject != null)
            {
                // Copying the ID back means the next HpdAccessBegin looks up the occurrence by
                // whatever ID it has after the change; a null argument leaves _ID unchanged.
                _ID = hpdObject.ID; //object was changed - refresh ID
            }
        }
        #endregion HPD Access

        #endregion Internal methods
    }
}
