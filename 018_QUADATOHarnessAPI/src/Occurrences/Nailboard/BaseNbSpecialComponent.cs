/*
 * Exposes a nailboard special component through API property wrappers, backed by a project-core
 * occurrence that is looked up by its stored ID. Each accessor first calls HpdAccessBegin to check
 * the API state and fetch the live object. It then reads or writes one member and calls
 * HpdAccessEnd to copy the object's ID back into _ID. Any exception is rethrown through
 * ExceptionResolver. Optional values such as the bending radii come back as null when the
 * underlying object reports them hidden. The Size setter is refused while ShowDrawing is on, so
 * those two properties depend on each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Internal;

using hpdObject = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNSpecialComponentBase;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.API.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// A nailboard occurrence of type SpecialComponent.
    /// </summary>
    public abstract class BaseNbSpecialComponent : BaseNbControlPoint, I2DSpecialComponent
    {
        /// <summary>
        /// Gets or sets the <see cref="BendingRadius"/>.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                // Stays null when neither flag below is shown, so a hidden radius reads as null
                // rather than throwing.
                LengthProperty value = null;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reading is allowed when either the editable flag or the read-only flag is
                    // shown, and both cases read the same BendRadius_UI member.
                    if (occ.ShowProperty("BendRadius_UI") || occ.ShowProperty("BendRadius_RO_VH"))
                    {
                        value = new LengthProperty(occ.BendRadius_UI);
                    }
                    HpdAccessEnd(occ);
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
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Writing requires the editable flag, so a radius shown only read-only through
                    // BendRadius_RO_VH still throws here.
                    if (!occ.ShowProperty("BendRadius_UI"))
                    {
                        throw new PropertyIsNotEnabledException($"BendingRadius property is not enabled for editing.");
                    }
                    // The old value is captured before the assignment so the storage command
                    // receives both the before and after values.
                    var oldValue = occ.BendRadius_UI;
                    var newValue = value.GetValueHolder();
                    occ.BendRadius_UI = newValue;
                    // The member name passed here is the same string used in the ShowProperty
                    // check above.
                    InvokePropertyStorageCommand(occ, "BendRadius_UI", oldValue, newValue);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="OriginalBendingRadius"/>.
        /// </summary>
        public LengthProperty OriginalBendingRadius
        {
            get
            {
                LengthProperty value = null;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Returns null unless BendRadiusW_VH is shown, and there is no setter for this
                    // value.
                    if (occ.ShowProperty("BendRadiusW_VH"))
                    {
                        value = new LengthProperty(occ.BendRadiusW_VH);
                    }
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <see cref="IReadOnlyLengthSize.Size"/>
        public override LengthProperty Size
        {
            get => base.Size;
            set
            {
                // ShowDrawing reads the underlying ShowSplices flag, and the check runs before
                // base.Size is touched, so a refused call changes nothing.
                if (ShowDrawing)
                {
                    throw new PropertyDoesNotExistException("Size cannot be changed when the drawing is shown.", null);
                }

                base.Size = value;
            }
        }

        /// <summary>
        /// Gets an <see cref="Enumerable"/> collection of <see cref="DecorationItem"/>
        /// elements that make up the <see cref="BaseNbDrawableOccurrence"/>.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        /// <see cref="IUserDefinedProperties.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> value = new BindingList<UserDefinedProperty>();
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a fresh copy on every read: each project-core property becomes a
                    // UserDefinedProperty with its name and an API wrapper made by
                    // ApiObjectFactory.
                    value = new BindingList<UserDefinedProperty>(occ.Properties.Select(p =>
                    {
                        return new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p));
                    }).ToList().ToList());
                    // The handler goes on this new list only, so adds or removes on the list a
                    // caller holds reach ChangeUserDefinedProperties, while later reads return
                    // separate lists.
                    value.RaiseListChangedEvents = true;
                    value.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(occ);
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
                    // Strict check to filter any duplicate user defined properties between name and type.
                    var userDefinedPropertiesLst = value.ToList();
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime Property type. For example, two ("Color", TextProperty) entries
                    // throw, but ("Color", TextProperty) with ("Color", IntegerProperty) is
                    // accepted. The check runs before HpdAccessBegin, so a rejected list leaves
                    // the occurrence untouched.
                    if (userDefinedPropertiesLst.Exists(p => userDefinedPropertiesLst.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }

                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The whole property list is replaced rather than merged, so any property
                    // missing from value is dropped.
                    var newValue = new PropertyList();
                    newValue.AddRange(userDefinedPropertiesLst.Select(p => p.CreateHpDUserDefinedProperty()));
                    occ.Properties = newValue;
                    // Unlike the other setters, this one raises PropGrid_Update on the parent
                    // organizer instead of calling InvokePropertyStorageCommand.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, occ.ParentOrganizer, "Properties");
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <see cref="IReadOnlyOccSupplierManufacturer"/>
        public LibraryPartNumber Supplier => GetSupplier();

        /// <see cref="IReadOnlyOccSupplierManufacturer"/>
        public LibraryPartNumber Manufacturer => GetManufacturer();

        /// <see cref="ISelectable"/>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(occ.Selectable);
                    HpdAccessEnd(occ);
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
                    // A null wrapper is rejected here, before the occurrence is fetched;
                    // value.Value is then cast straight to bool.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occ.Selectable;
                    var newValue = (bool)value.Value;
                    // The member is set through reflection so the same PropertyInfo can also be
                    // checked for an EditorAttribute, including inherited ones.
                    var prop = occ.GetType().GetProperty(nameof(occ.Selectable));
                    prop.SetValue(occ, newValue);
                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var name = prop.Name;
                    // When the member has no EditorAttribute, an empty string is passed as the
                    // last argument; otherwise the member name is passed again.
                    if (attr == null || attr.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(occ, prop.Name, oldValue, newValue, name);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <see cref="IReadOnlyElectricalOptionsMember.ElectricalOptions"/>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <summary>
        /// Gets or sets <see cref="ShowSplices"/>.
        /// </summary>
        public BooleanProperty ShowDrawing
        {
            get
            {
                BooleanProperty value;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowDrawing is backed by the ShowSplices member of the underlying object.
                    value = new BooleanProperty(occ.ShowSplices);
                    HpdAccessEnd(occ);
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
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occ.ShowSplices;
                    var newValue = (bool)value.Value;
                    // The setter follows the same reflection and EditorAttribute pattern as
                    // Selectable.
                    var prop = occ.GetType().GetProperty(nameof(occ.ShowSplices));
                    prop.SetValue(occ, newValue);
                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var name = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(occ, prop.Name, oldValue, newValue, name);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets <see cref="PinCount"/>.
        /// </summary>
        public IntegerProperty NumberOfPins
        {
            get
            {
                IntegerProperty value;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This is read-only: the pin count comes from PinCount and cannot be set
                    // through this API.
                    value = new IntegerProperty(occ.PinCount);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets  <see cref="CavitySize"/>.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty value;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new LengthProperty(occ.CavitySize);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets  <see cref="SpliceSize_VH"/>.
        /// </summary>
        public LengthProperty SpecialComponentSize
        {
            get
            {
                LengthProperty value;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value is taken from SpliceSize_VH, and there is no setter.
                    value = new LengthProperty(occ.SpliceSize_VH);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets  <see cref="RefDes"/>.
        /// </summary>
        public TextProperty RefDes
        {
            get
            {
                TextProperty value;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new TextProperty(occ.RefDes);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        internal BaseNbSpecialComponent(string id) : base(id) { }

        /// <summary>
        /// Three checks run in order, and each throws before any member is read: the API must be
        /// initialized, the ID must resolve to a special-component occurrence, and that occurrence
        /// must still be registered with its parent organizer.
        /// </summary>
        internal hpdObject HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The `as` cast means that an occurrence found under this ID but of another type also
            // yields null and raises the same "does not exist" error.
            hpdObject hpdOccObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as hpdObject;
            if (hpdOccObj is null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            var baseObject = hpdOccObj as BaseOccurrence;
            // Static nails are exempt from the registration check, so they stay usable even when
            // the organizer does not list them as registered.
            if (!(hpdOccObj is null) && !baseObject.ParentOrganizer.IsOccRegistered(baseObject) && !(baseObject is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdOccObj;
        }

        /// <summary>
        /// Keeps _ID in step with the object's current ID so the next HpdAccessBegin finds it
        /// again; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(hpdObject hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
