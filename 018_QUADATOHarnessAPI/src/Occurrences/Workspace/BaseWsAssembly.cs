/*
 * Exposes a workspace assembly occurrence through API properties that look up the underlying
 * designer BaseAssemblyOcc by its stored ID on every access instead of holding a reference to it.
 * Each property that reads the designer object directly opens it with HpdAccessBegin, reads or
 * changes it, and then calls HpdAccessEnd to copy the object's current ID back into _ID. Getters
 * wrap raw values in API property types. Boolean setters write the value through reflection and
 * then record old and new values with InvokePropertyStorageCommand, while Position and Rotation go
 * through Invoke3DTransformCommand. Other properties hand the work to extension helpers, and
 * failures in the wrapped properties are passed through ExceptionResolver.ResolveAllExceptions
 * before being rethrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;


namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Base for assembly-like workspace occurrences; the derived type supplies the ID passed to the
    /// internal constructor, and every access resolves that ID again, so a wrapper stays usable
    /// only while the designer object is found and registered.
    /// </summary>
    public abstract class BaseWsAssembly : BaseWsOccurrence, IOccAssemblyBase
    {
        /// <summary>
        /// Reads or sets the InBom flag, but only on occurrences whose designer object reports the
        /// property as shown; otherwise both accessors throw PropertyDoesNotExistException.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty outModellingProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc occAssemblyBase = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Checked before reading so that occurrence types which hide InBom raise an
                    // API exception rather than returning a value.
                    if (!occAssemblyBase.ShowProperty("InBom"))
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

                    outModellingProperty = new BooleanProperty(occAssemblyBase.InBom);

                    // Inside the try, so when the check or the read throws, HpdAccessEnd is
                    // skipped and _ID is not refreshed.
                    HpdAccessEnd(occAssemblyBase);
                }
                catch (Exception e)
                {
                    // we need NOT catch the exception which are already captured in above try and not wrapper exception is required
                    // above exception includes:  PropertyDoesNotExistException.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }

                return outModellingProperty;
            }

            set
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc occBaseAssembly = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!occBaseAssembly.ShowProperty("InBom"))
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

                    // The old value must be read before SetValue below, otherwise the stored
                    // command would record the new value twice.
                    bool OldValue = occBaseAssembly.InBom;
                    // No null check runs here, unlike the QuadatoExport setter, so a null argument
                    // fails at value.Value inside the try and goes through the resolver.
                    bool NewValue = (bool)value.Value;

                    // Setting through PropertyInfo gives the name that
                    // InvokePropertyStorageCommand receives; the last argument is null here,
                    // whereas the other boolean setters pass the name or an empty string.
                    System.Reflection.PropertyInfo PropertyInfo = occBaseAssembly.GetType().GetProperty("InBom");
                    PropertyInfo.SetValue(occBaseAssembly, NewValue);

                    InvokePropertyStorageCommand(occBaseAssembly, PropertyInfo.Name, OldValue, NewValue, null);
                    HpdAccessEnd(occBaseAssembly);
                }
                catch (Exception e)
                {
                    // we need NOT catch the exception which are already captured in above try and not wrapper exception is required
                    // above exception includes:  PropertyDoesNotExistException.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }

            }
        }

        /// <summary>
        /// Checks visibility on the designer object, then lets OccurrencePropertyExtension do the
        /// actual read or write using this wrapper.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                // Starts as null so the finally block can call HpdAccessEnd even when
                // HpdAccessBegin itself threw; HpdAccessEnd ignores null.
                BaseAssemblyOcc assembly = null;
                try
                {
                    assembly = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // property should be available
                    if (!assembly.ShowProperty("Manufacturer"))
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

                    // The return value is computed before the finally block runs, so HpdAccessEnd
                    // runs after the extension call, whether it succeeds or fails.
                    return OccurrencePropertyExtension.GetManufacturer(this);
                }
                catch (Exception e)
                {
                    // we need NOT catch the exception which are already captured in above try and not wrapper exception is required
                    // above exception includes:  PropertyDoesNotExistException.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    // In a finally block, unlike InBom, so the ID is written back on both success
                    // and failure.
                    HpdAccessEnd(assembly);
                }
            }
            set
            {
                BaseAssemblyOcc assembly = null;
                try
                {
                    assembly = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // property should be available
                    if (!assembly.ShowProperty("Manufacturer"))
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

                    OccurrencePropertyExtension.SetManufacturer(this, value);
                }
                catch (Exception e)
                {
                    // Passes null as the exception type, whereas the getter passes
                    // PropertyDoesNotExistException, so the two accessors call the resolver
                    // differently.
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                finally
                {
                    HpdAccessEnd(assembly);
                }
            }
        }

        /// <summary>
        /// Same shape as Manufacturer: visibility check on the designer object, then
        /// OccurrencePropertyExtension reads or writes the Supplier value.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                BaseAssemblyOcc assembly = null;
                try
                {
                    assembly = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // property should be available
                    if (!assembly.ShowProperty("Supplier"))
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

                    // Evaluated inside the try, so a failure in the extension call is resolved
                    // like a failed visibility check and HpdAccessEnd still runs in the finally
                    // block.
                    return OccurrencePropertyExtension.GetSupplier(this);
                }
                catch (Exception e)
                {
                    // we need NOT catch the exception which are already captured in above try and not wrapper exception is required
                    // above exception includes:  PropertyDoesNotExistException.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    HpdAccessEnd(assembly);
                }
            }
            set
            {
                BaseAssemblyOcc assembly = null;
                try
                {
                    assembly = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // property should be available
                    if (!assembly.ShowProperty("Supplier"))
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

                    OccurrencePropertyExtension.SetSupplier(this, value);
                }
                catch (Exception e)
                {
                    // Like the Manufacturer setter, the resolver gets null instead of
                    // PropertyDoesNotExistException.
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                finally
                {
                    HpdAccessEnd(assembly);
                }
            }
        }

        #region Interface ITranslatable

        /// <summary>
        /// Translation of the occurrence as three LengthProperty components built from the
        /// designer's translation value holders.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                TransformProperty<LengthProperty> retProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Translation_VH is indexed from 0 to 2; element 0 becomes the first component
                    // of the TransformProperty, element 1 the second and element 2 the third.
                    ValueHolderList valHolderList = hpdObject.Translation_VH;
                    
                    retProperty = new TransformProperty<LengthProperty>(new LengthProperty(valHolderList[0]),
                        new LengthProperty(valHolderList[1]), new LengthProperty(valHolderList[2]));
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return retProperty;
            }
            // A move is refused by two separate checks, the designer's Anchored flag and CanMove,
            // and both raise the same OccurrenceIsAnchoredException.
            set
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // HpdAccessEnd is called before each throw so that _ID is still written back
                    // when the move is refused.
                    if (hpdObject.Anchored)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be moved.");
                    }

                    // CanMove can refuse a move even when Anchored is false; its rule is not
                    // defined in this class.
                    if (!this.CanMove())
                    {
                        HpdAccessEnd(hpdObject);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be moved.");
                    }

                    // The new position goes in as the value-holder list from the
                    // TransformProperty, with TransformTypeDesigner.Translation choosing which
                    // transform the command applies.
                    Invoke3DTransformCommand(hpdObject, value.GetValueHolderList(), TransformTypeDesigner.Translation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

            }
        }
        #endregion

        #region Interface IRotateable

        /// <summary>
        /// Rotation of the occurrence as three AngleProperty components built from Rotation_VH, in
        /// the same index order as Position.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                TransformProperty<AngleProperty> retProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation_VH is read with indexes 0, 1 and 2, in the same order as the
                    // constructor arguments.
                    ValueHolderList valHolderList = hpdObject.Rotation_VH;
                    
                    retProperty = new TransformProperty<AngleProperty>(new AngleProperty(valHolderList[0]),
                        new AngleProperty(valHolderList[1]), new AngleProperty(valHolderList[2]));
                    
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return retProperty;
            }
            // Same guards as the Position setter; only the message and the transform type differ.
            set
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (hpdObject.Anchored)
                    {
                        HpdAccessEnd(hpdObject);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be rotated.");
                    }

                    if (!this.CanMove())
                    {
                        HpdAccessEnd(hpdObject);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be rotated.");
                    }

                    // TransformTypeDesigner.Rotation makes the same command apply the values as a
                    // rotation instead of a translation.
                    Invoke3DTransformCommand(hpdObject, value.GetValueHolderList(), TransformTypeDesigner.Rotation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

            }
        }
        #endregion Interface IRotateable

        #region Interface BaseWsOccurrence

        /// <summary>
        /// Anchored does not open the designer object in this class; both accessors go through
        /// OccurrencePropertyExtension, and no exception resolver is applied here.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return OccurrencePropertyExtension.GetAnchored(this);
            }
            set
            {
                // A null value is rejected here before the extension call.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }
        #endregion Interface BaseWsOccurrence

        #region Interface IUserDefinedProperties

        /// <summary>
        /// Overrides the base property and delegates both directions to
        /// UserDefinedPropertiesExtension, passing this wrapper.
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
        #endregion Interface IUserDefinedProperties

        #region Interface IWireHarnessAddable

        /// <summary>
        /// The owning wire harness is read and assigned through WireHarnessAddableExtensions; this
        /// class adds no checks or exception handling of its own.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get
            {
                return WireHarnessAddableExtensions.GetWireHarness(this);
            }
            set
            {
                WireHarnessAddableExtensions.SetWireHarness(this, value);
            }
        }
        #endregion Interface IWireHarnessAddable

        #region Interface IElectricalOptionsMember

        /// <summary>
        /// Reads electrical options through the GetElectricalOptions helper; the setter rejects
        /// null first.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                // The cast to IElectricalOptionsMember chooses the SetElectricalOptions defined
                // for that interface.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                (this as IElectricalOptionsMember).SetElectricalOptions(value);
            }
        }
        #endregion Interface IElectricalOptionsMember

        #region Interface ICableUnitAddable

        /// <summary>
        /// Read-only; the cable unit comes from CableUnitAddableExtensions and cannot be assigned
        /// through this wrapper.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return CableUnitAddableExtensions.GetCableUnit(this);
            }
        }
        #endregion Interface ICableUnitAddable

        #region IQuadatoExportable

        /// <summary>
        /// The API name QuadatoExport maps to the designer property P8Exportable.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty retProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retProperty = new BooleanProperty(hpdObject.P8Exportable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return retProperty;
            }
            set
            {
                try
                {
                    // Validation runs before HpdAccessBegin, so a null value is rejected without
                    // resolving the occurrence.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    var OldValue = hpdObject.P8Exportable;
                    var NewValue = (bool)value.Value;

                    System.Reflection.PropertyInfo PropInfo = hpdObject.GetType().GetProperty("P8Exportable");
                    PropInfo.SetValue(hpdObject, NewValue);
                    // The inherit flag true also finds an EditorAttribute declared on an
                    // overridden base property.
                    var att = PropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var pname = PropInfo.Name;
                    // The last argument of InvokePropertyStorageCommand is the property name only
                    // when P8Exportable carries an EditorAttribute and an empty string otherwise;
                    // with the attribute the call gets "P8Exportable" twice, and without it
                    // "P8Exportable" and "".
                    if (att == null || att.Length == 0)
                    {
                        pname = "";                     
                    }
                    
                    InvokePropertyStorageCommand(hpdObject, PropInfo.Name, OldValue, NewValue, pname);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Maps BreakUpInBillOfMaterials onto the designer property ExpandPartNr.
        /// </summary>
        public BooleanProperty BreakUpInBillOfMaterials
        {
            get
            {
                BooleanProperty retProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retProperty = new BooleanProperty(hpdObject.ExpandPartNr);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return retProperty;
            }
            set
            {
                try
                {
                    // A null value is rejected before the occurrence is opened.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // Read before the reflection write so the stored command holds the previous
                    // state.
                    var OldValue = hpdObject.ExpandPartNr;
                    var NewValue = (bool)value.Value;

                    // Same reflection-and-record pattern as QuadatoExport, applied to
                    // ExpandPartNr.
                    System.Reflection.PropertyInfo PropInfo = hpdObject.GetType().GetProperty("ExpandPartNr");
                    PropInfo.SetValue(hpdObject, NewValue);
                    var att = PropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var pname = PropInfo.Name;
                    if (att == null || att.Length == 0)
                    {
                        pname = "";
                    }

                    InvokePropertyStorageCommand(hpdObject, PropInfo.Name, OldValue, NewValue, pname);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }



        /// <summary>
        /// Maps WireHarnessSeparator onto the designer property HarnessIDSeparation.
        /// </summary>
        public BooleanProperty WireHarnessSeparator
        {
            get
            {
                BooleanProperty retProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retProperty = new BooleanProperty(hpdObject.HarnessIDSeparation);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return retProperty;
            }
            set
            {
                try
                {
                    // Null is rejected before HpdAccessBegin, as in the other boolean setters of
                    // this region.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    var OldValue = hpdObject.HarnessIDSeparation;
                    var NewValue = (bool)value.Value;

                    // Uses the same reflection write and EditorAttribute check as the
                    // QuadatoExport setter, applied to HarnessIDSeparation.
                    System.Reflection.PropertyInfo PropInfo = hpdObject.GetType().GetProperty("HarnessIDSeparation");
                    PropInfo.SetValue(hpdObject, NewValue);
                    var att = PropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var pname = PropInfo.Name;
                    if (att == null || att.Length == 0)
                    {
                        pname = "";
                    }

                    InvokePropertyStorageCommand(hpdObject, PropInfo.Name, OldValue, NewValue, pname);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Maps PreferAssemblyDeviceDrawing onto the designer property UseDrawingInNBCD.
        /// </summary>
        public BooleanProperty PreferAssemblyDeviceDrawing
        {
            get
            {
                BooleanProperty retProperty;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retProperty = new BooleanProperty(hpdObject.UseDrawingInNBCD);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
                return retProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);


                    // The previous value is kept for the storage command before the write below
                    // replaces it.
                    var OldValue = hpdObject.UseDrawingInNBCD;
                    var NewValue = (bool)value.Value;

                    // Same reflection write and EditorAttribute check as the other boolean
                    // setters, applied to UseDrawingInNBCD.
                    System.Reflection.PropertyInfo PropInfo = hpdObject.GetType().GetProperty("UseDrawingInNBCD");
                    PropInfo.SetValue(hpdObject, NewValue);
                    var att = PropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var pname = PropInfo.Name;
                    if (att == null || att.Length == 0)
                    {
                        pname = "";
                    }

                    InvokePropertyStorageCommand(hpdObject, PropInfo.Name, OldValue, NewValue, pname);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }
        #endregion Properties

        #region Internal

        /// <summary>
        /// Passes the ID to the base class; all later lookups in HpdAccessBegin use _ID.
        /// </summary>
        internal BaseWsAssembly(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves _ID to the live designer object and checks three conditions in order: the API
        /// must be initialized, the ID must resolve to a BaseAssemblyOcc, and the object must still
        /// be registered with its ParentOrganizer.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as-cast gives null both when no object has the ID and when the object is not a
            // BaseAssemblyOcc, so both cases raise ObjectInvalidException.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject =
                SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc;

            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // An object can still be found by ID after it has been removed from the document; this
            // check turns that case into OccurrenceDeletedException.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <summary>
        /// Ends an access by writing the designer object's current ID into _ID, so the next lookup
        /// uses that ID; a null argument, as after a failed HpdAccessBegin, does nothing.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Internal
    }
}
