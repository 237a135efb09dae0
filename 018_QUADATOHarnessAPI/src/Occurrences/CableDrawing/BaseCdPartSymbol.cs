/*
 * Wraps a native nailboard work-symbol occurrence, found by its string ID, and exposes its layer,
 * user-defined properties, selectability, rotation, scale and display-configuration flag as API
 * property objects. Each accessor that touches native data first calls HpdAccessBegin, which
 * checks the API state and resolves the ID to a live occurrence. It ends with HpdAccessEnd, which
 * copies the occurrence's ID back into _ID. Setters check their input, write the native property
 * and then pass old and new values to InvokePropertyStorageCommand; the user-property setter
 * instead raises a property-grid update event. Every caught exception is passed through
 * ExceptionResolver.ResolveAllExceptions, and its result is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.LibraryParts;
using System.ComponentModel;
using Hpd = QUADATO.Harness.ProjectCore;
using Hp = QUADATO.Harness.Core.Props;
using ThisAssembly = QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Common;
using Hpd_Nail = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.DataStructures;




namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
	/// <summary>
    /// <para>Defines base CdPartSymbol to build Symbol object with user defined properties.</para>
    /// </summary>
	public abstract class BaseCdPartSymbol : BaseCdSymbol
    {
        /// <summary>
        /// Construction does no lookup, so an unknown id only fails later, when a member calls
        /// HpdAccessBegin and gets an ObjectInvalidException.
        /// </summary>
        internal BaseCdPartSymbol(string id) : base(id)
        {
        }

        #region reflected properties

        // Class CdPartSymbol
        /// <summary>
		/// <para>Defines LayerInfo for Cable Drawing Occurrence.</para> 
		/// </summary>
        public override LayerInfo Layer
        {
            get
            {
                try
                {
                    // If this or any later step throws, HpdAccessEnd is never reached, and _ID
                    // keeps its previous value.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The layer is searched in the layer manager reached through the object's
                    // current Layer_UI, matching on LayerId; when no layer matches, the getter
                    // returns null instead of throwing.
                    var hpdLayer = hpdObject.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == hpdObject.LayerId);
                    LayerInfo layer = hpdLayer == null ? null : new LayerInfo(hpdLayer);
                    HpdAccessEnd(hpdObject);

                    return layer;
                }
                catch (Exception ex)
                {
                    // Whatever the resolver returns is what callers see, so the original exception
                    // type may be replaced.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // A null layer is rejected here, before the native object is fetched, so
                    // nothing is changed.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old reference is kept so that both the old and new layer objects can be
                    // handed to the storage command.
                    var previousLayerRef = hpdObject.Layer_UI;

                    // The new storage object is built with a null constructor argument and only
                    // its LayerId set from value.Id, so other layer data on the old reference is
                    // not carried over.
                    var newLayerRef = new Hpd.LayerDataStorage(null)
                    {
                        LayerId = value.Id
                    };

                    // The assignment happens before the command call, so the command sees the
                    // object already holding newLayerRef.
                    hpdObject.Layer_UI = newLayerRef;

                    // This call passes null as its last argument, whereas the reflected setters
                    // below pass either the property name or an empty string.
                    this.InvokePropertyStorageCommand(hpdObject, "Layer_UI", previousLayerRef, newLayerRef, null);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <para>Cable Drawing part symbols furnish no library part.</para>
        /// </summary>
        public override BaseLibraryPart LibraryPart
        {
            // Always null for every part symbol, regardless of the native object.
            get { return null; }
        }

        /// <Summary>
        /// <para>Furnishes the parent part of Cable Drawing part Occurrence.</para>
        /// </Summary>
        public virtual BaseCdOccurrence Part
        {
            // Only the first parent is considered; the result is null when there are no parents or
            // when the first parent is not a BaseCdOccurrence.
            get { return Parents.FirstOrDefault() as BaseCdOccurrence; }
        }

		/// <summary>
		/// <para>Defines user properties of Cable drawing occurrence geometry.</para>
		/// </summary>
        public override IList<ThisAssembly.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                try
                {
                    // This empty list is discarded when data is reassigned at the next step.
                    BindingList<ThisAssembly.UserDefinedProperty> data = new BindingList<ThisAssembly.UserDefinedProperty>();
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each native property becomes a UserDefinedProperty carrying its PropertyName
                    // and a converted API property, giving a snapshot rather than a live view.
                    data = new BindingList<ThisAssembly.UserDefinedProperty>((from d in hpdObject.Properties.Select(p => new ThisAssembly.UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList() select d).ToList());
                    data.RaiseListChangedEvents = true;
                    // Each get returns a new list with its own ListChanged subscription, so edits
                    // to a returned list reach ChangeUserDefinedProperties, while reassigning the
                    // property goes through the setter.
                    data.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                    return data;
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
                    // A null value fails in this query, and the resulting exception is passed
                    // through the resolver like any other.
                    var valueList = (from d in value select d).ToList();

                    // Entries clash only when both the name and the runtime type of Property
                    // match. For example, two "Length" entries that are both DecimalProperty give
                    // a count of 2 and throw, but a DecimalProperty "Length" and a BooleanProperty
                    // "Length" are allowed; the check runs before any native access.
                    if (valueList.Exists(p => valueList.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The native list is replaced as a whole, so properties missing from value are
                    // dropped, and an empty value clears them all.
                    Hp.Collections.PropertyList pl = new Hp.Collections.PropertyList();
                    pl.AddRange((from p in valueList select p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = pl;

                    // Unlike the other setters, this one records no undoable command. It only
                    // raises PropGrid_Update for the parent organizer, naming "Properties".
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, new object[] { hpdObject.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// <para> Defines Selectable for Cable Drawing Occurrence.</para> 
		/// </summary>
        public override ThisAssembly.BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The native Selectable flag is wrapped in a new BooleanProperty, so changing
                    // the returned object does not write back.
                    ThisAssembly.BooleanProperty prop = new ThisAssembly.BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                    return prop;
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

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var previousValue = hpdObject.Selectable;
                    // The API value is cast to bool before it is written.
                    var newValue = (bool)value.Value;
                    // Reflection is used so that the PropertyInfo supplies both the name for the
                    // command and the attributes checked next.
                    var propInfo = hpdObject.GetType().GetProperty("Selectable");
                    propInfo.SetValue(hpdObject, newValue);

                    // The search includes inherited attributes. If the native property carries an
                    // EditorAttribute, hmCommand stays "Selectable"; otherwise it becomes empty.
                    var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string hmCommand = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        hmCommand = string.Empty;
                    }
                    // The previous and new values are handed over after the write has already
                    // happened at the SetValue call.
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, previousValue, newValue, hmCommand);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// <para> Defines Rotation for Cable Drawing Occurrence.</para> 
		/// </summary>
        public override ThisAssembly.AngleProperty Rotation
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The native value holder is wrapped in an AngleProperty for the caller.
                    ThisAssembly.AngleProperty prop = new ThisAssembly.AngleProperty(hpdObject.Rotation_VH);

                    HpdAccessEnd(hpdObject);
                    return prop;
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

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var previousValue = hpdObject.Rotation_VH;
                    // GetValueHolder converts the API angle into the holder type stored in
                    // Rotation_VH, which is what the reflected SetValue needs.
                    var newValue = value.GetValueHolder();
                    var propInfo = hpdObject.GetType().GetProperty("Rotation_VH");
                    propInfo.SetValue(hpdObject, newValue);

                    // Same rule as Selectable: hmCommand is "Rotation_VH" only if an
                    // EditorAttribute is found, otherwise empty.
                    var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string hmCommand = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        hmCommand = string.Empty;
                    }
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, previousValue, newValue, hmCommand);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// <para> Defines Scale for Cable Drawing Occurrence.</para> 
		/// </summary>
        public override ThisAssembly.DecimalProperty Scale
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Scale is read from the Scale_VH holder and wrapped in a DecimalProperty.
                    ThisAssembly.DecimalProperty prop = new ThisAssembly.DecimalProperty(hpdObject.Scale_VH);

                    HpdAccessEnd(hpdObject);
                    return prop;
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

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var previousValue = hpdObject.Scale_VH;
                    // As with Rotation, the API value is turned into the holder type that Scale_VH
                    // stores.
                    var newValue = value.GetValueHolder();
                    var propInfo = hpdObject.GetType().GetProperty("Scale_VH");
                    propInfo.SetValue(hpdObject, newValue);

                    var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string hmCommand = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        hmCommand = string.Empty;
                    }
                    // The command receives the holder objects themselves, not plain numbers.
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, previousValue, newValue, hmCommand);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
		/// <para> Defines AvoidDisplayConfiguration for Cable Drawing Occurrence.</para> 
		/// </summary>
        public override ThisAssembly.BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name AvoidDisplayConfiguration maps to the native
                    // AvoidApplyDisplayConfiguration.
                    ThisAssembly.BooleanProperty prop = new ThisAssembly.BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdObject);
                    return prop;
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

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var previousValue = hpdObject.AvoidApplyDisplayConfiguration;
                    // The flag is unboxed to bool exactly as in the Selectable setter.
                    var newValue = (bool)value.Value;
                    var propInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propInfo.SetValue(hpdObject, newValue);

                    var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string hmCommand = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        hmCommand = string.Empty;
                    }
                    // hmCommand is "AvoidApplyDisplayConfiguration" or empty, depending on the
                    // EditorAttribute check above.
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, previousValue, newValue, hmCommand);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion reflected properties

        #region hpd synch

        /// <summary>
        /// <para> Checks the object status and gets an HPD object. HpdAccessBegin() and HpdAccessEnd() must be used together.</para> 
        /// </summary>
        internal Hpd.Occurrences.Nailboard.OccBaseNailWorkSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so no occurrence is touched unless the
            // API is initialized.
            if(HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // The as-cast means an ID that resolves to an occurrence of another type is treated
            // the same as an unknown ID.
            Hpd.Occurrences.Nailboard.OccBaseNailWorkSymbol hpdObject = Hpd.SelfControler<Hpd.Occurrences.BaseOccurrence>.FindInstance(_ID) as Hpd.Occurrences.Nailboard.OccBaseNailWorkSymbol;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }

            var occ = (Hpd.Occurrences.BaseOccurrence)hpdObject;
            // An occurrence no longer registered with its parent organizer counts as deleted,
            // except for static nail occurrences, which pass even when unregistered.
            if (occ.ParentOrganizer.IsOccRegistered(occ) == false && (occ is Hpd_Nail.OccBaseNailStatic) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }

            return hpdObject;
        }

        /// <summary>
        /// <para>Gets the identifier of object from HPD object.</para> 
        /// </summary>
        internal void HpdAccessEnd(Hpd.Occurrences.Nailboard.OccBaseNailWorkSymbol hpdObject)
        {
            // The null guard lets callers pass whatever they hold; when non-null, _ID is refreshed
            // from the native object's current ID.
            if(hpdObject != null)
            {
                _ID = hpdObject.ID; 
            }
        }

        #endregion hpd synch
    }
}
