/*
 * Wraps a workdesk assembly occurrence of the core project model, which it addresses only by a
 * stored ID, and exposes the occurrence's properties as API value objects. Most accessors first
 * resolve the live core object through HpdAccessBegin. That method checks that the API is
 * initialized, that the ID still maps to a BaseAssemblyOcc and that the occurrence is still
 * registered with its organizer. Most accessors then close with HpdAccessEnd, which copies the
 * core object's ID back into the wrapper. Boolean setters capture the old value, write the new one
 * by reflection and pass both to InvokePropertyStorageCommand, while position and rotation setters
 * go through Invoke3DTransformCommand. Exceptions raised inside these accessors are passed through
 * ExceptionResolver.ResolveAllExceptions and the result is rethrown.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Base class containing common properties of all Assemblies on the Workdesk.
    /// </summary>
    public abstract class BaseWdAssembly : BaseWdOccurrence, IOccAssemblyBase
    {
        #region Internals

        /// <summary>
        /// The ID is handed to the base constructor and nothing is looked up here, so validity is
        /// checked at each later access rather than when the wrapper is created.
        /// </summary>
        internal BaseWdAssembly(string id) : base(id)
        {
        }

        /// <summary>
        /// Resolves the wrapper's ID to the live core assembly again on every call, using three
        /// checks in a fixed order: API state, then lookup, then registration. A failure at any
        /// step throws before a usable object is returned, so callers never receive a stale or
        /// foreign occurrence.
        /// </summary>
        internal BaseAssemblyOcc HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API-wide state is checked before any lookup, so any status other than
            // Initialized fails at once, even for an ID that would resolve.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup result is cast with 'as', so an ID that maps to an occurrence of another
            // kind gives null and is reported as ObjectInvalidException, the same as an unknown
            // ID.
            var occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as BaseAssemblyOcc;

            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Finding the object by ID is not enough: it must also still be registered with its
            // ParentOrganizer, otherwise it is treated as deleted from the document.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }

        /// <summary>
        /// Closes an access by copying the core object's current ID into _ID, so the next
        /// HpdAccessBegin looks up whatever ID the core object holds after this access. A null
        /// argument leaves _ID unchanged; the finally blocks pass null when HpdAccessBegin itself
        /// threw.
        /// </summary>
        internal void HpdAccessEnd(BaseAssemblyOcc hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion Internals

        #region Public Api elements

        /// <summary>
        /// Indicates if occurrence is shown in bill of material.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShowProperty decides for each occurrence whether InBom applies; when it
                    // returns false, the getter reports the property as absent instead of
                    // returning a value.
                    if (!occ.ShowProperty(nameof(InBom))) 
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    returnValue = new BooleanProperty(occ.InBom);
                    // HpdAccessEnd runs only on the success path here, so if reading fails, _ID is
                    // not refreshed before the resolver rethrows.
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!occ.ShowProperty(nameof(InBom)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    var oldValue = occ.InBom;
                    // value.Value must hold a boxed bool, because the unboxing cast throws
                    // InvalidCastException otherwise, and that exception then goes through the
                    // resolver like any other failure.
                    var newValue = (bool)value.Value;

                    //storage
                    var pi = occ.GetType().GetProperty(nameof(InBom));

                    // The write goes through reflection on the runtime type of occ, so pi.Name is
                    // exactly the core property name that the storage command receives.
                    pi.SetValue(occ, newValue);

                    // Old and new values are both handed to the storage command. Unlike the
                    // boolean setters further down, this one passes null as the visual element
                    // name instead of checking for an EditorAttribute.
                    InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, null);

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// PartNr with name Manufacturer; a LibraryPartNumber struct (iff supported) is returned.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                BaseAssemblyOcc occ = null;
                try
                {
                    occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!occ.ShowProperty(nameof(Manufacturer))) 
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Once the property is known to apply, the value comes from GetManufacturer on
                    // this wrapper, not from occ; occ is kept only for the ShowProperty check and
                    // so the finally block can close the access.
                    return this.GetManufacturer();
                }
                catch (Exception ex)
                {
                    // Unlike the setter, the getter passes the type of
                    // PropertyDoesNotExistException to the resolver as an extra argument.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    // The finally block closes the access on both success and failure; occ is
                    // still null if HpdAccessBegin threw, and HpdAccessEnd ignores null.
                    HpdAccessEnd(occ);
                }
            }
            set
            {
                BaseAssemblyOcc occ = null;
                try
                {
                    occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!occ.ShowProperty(nameof(Manufacturer))) 
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The write itself is done by SetManufacturer on this wrapper; occ here serves
                    // only the ShowProperty check and the closing of the access.
                    this.SetManufacturer(value);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                finally
                {
                    HpdAccessEnd(occ);
                }
            }
        }

        /// <summary>
        /// PartNr with name Supplier; a LibraryPartNumber struct (iff supported) is returned.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                BaseAssemblyOcc occ = null;
                try
                {
                    occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!occ.ShowProperty(nameof(Supplier)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Same pattern as Manufacturer: occ gates the property through ShowProperty,
                    // and the value comes from GetSupplier on this wrapper.
                    return this.GetSupplier();
                }
                catch (Exception ex)
                {
                    // As with Manufacturer, only the getter hands PropertyDoesNotExistException's
                    // type to the resolver.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    HpdAccessEnd(occ);
                }
            }
            set
            {
                BaseAssemblyOcc occ = null;
                try
                {
                    occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    if (!occ.ShowProperty(nameof(Supplier)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // SetSupplier performs the write; the surrounding try/finally closes the
                    // access even when the write throws.
                    this.SetSupplier(value);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                finally
                {
                    HpdAccessEnd(occ);
                }
            }
        }

        /// <summary>
        /// Occurrence location without transforms of parent groups and subassemblies.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                TransformProperty<LengthProperty> returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Translation_VH is read as an indexed triple; elements 0, 1 and 2 become the
                    // three LengthProperty components in that order.
                    var tr = occ.Translation_VH;

                    returnValue = new TransformProperty<LengthProperty>(new LengthProperty(tr[0]),
                        new LengthProperty(tr[1]),
                        new LengthProperty(tr[2]));

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Two separate gates stop a move: the core object's Anchored flag and CanMove
                    // on this wrapper. Failing either raises OccurrenceIsAnchoredException.
                    // HpdAccessEnd is called before each throw because the catch block below does
                    // not close the access.
                    if (occ.Anchored) 
                    {
                        HpdAccessEnd(occ);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be moved.");
                    }

                    if (!this.CanMove())
                    {
                        HpdAccessEnd(occ);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be moved.");
                    }

                    // The three components are turned into a value holder list and applied
                    // together by the transform command; TransformTypeDesigner.Translation selects
                    // translation rather than rotation.
                    Invoke3DTransformCommand(occ, value.GetValueHolderList(), TransformTypeDesigner.Translation);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Occurrence rotation without transforms of parent groups and subassemblies.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                TransformProperty<AngleProperty> returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation_VH is read as an indexed triple whose elements 0, 1 and 2 map in
                    // order to AngleProperty components, mirroring Position.
                    var rt = occ.Rotation_VH;

                    returnValue = new TransformProperty<AngleProperty>(new AngleProperty(rt[0]),
                        new AngleProperty(rt[1]),
                        new AngleProperty(rt[2]));

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The gates are the same as in the Position setter, with messages about
                    // rotation; the core Anchored flag is checked before CanMove.
                    if (occ.Anchored) 
                    {
                        HpdAccessEnd(occ);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be rotated.");
                    }

                    if (!this.CanMove())
                    {
                        HpdAccessEnd(occ);
                        throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be rotated.");
                    }

                    // The same transform command as Position is used, differing only in
                    // TransformTypeDesigner.Rotation.
                    Invoke3DTransformCommand(occ, value.GetValueHolderList(), TransformTypeDesigner.Rotation);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// True means object cannot be moved by GUI commands.
        /// </summary>
        public BooleanProperty Anchored
        {
            // Anchored does not call HpdAccessBegin in this property; reading and writing are left
            // to GetAnchored and SetAnchored, and only the setter rejects a null value first.
            get => this.GetAnchored();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// User defined properties of this occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both directions delegate to helper methods called on this wrapper; no access check
            // or exception resolution happens in this property itself.
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Wire harness this occurrence belongs to.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            // Reads and writes are delegated to GetWireHarness and SetWireHarness; nothing is
            // validated in this property itself.
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        /// <summary>
        /// Resets or retrieves electrical options for this <see cref="IElectricalOptionsMember"/>.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            // The getter casts this to IElectricalOptionsMember before calling
            // GetElectricalOptions, so the call is resolved through that interface; the setter
            // rejects null and then calls SetElectricalOptions.
            get => ((IElectricalOptionsMember)this).GetElectricalOptions();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Read-only; the cable unit comes from GetCableUnit, with no access check in this
        /// property.
        /// </summary>
        public IOccCableUnit CableUnit => this.GetCableUnit();

        /// <summary>
        /// If this assembly is exported to QUADATO
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // QuadatoExport is backed by the core property P8Exportable.
                    returnValue = new BooleanProperty(occ.P8Exportable);

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    // The null check comes before HpdAccessBegin, so a null value is rejected
                    // without resolving the occurrence; the validation exception still passes
                    // through the resolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occ.P8Exportable;
                    var newValue = (bool)value.Value;

                    //storage
                    var pi = occ.GetType().GetProperty(nameof(occ.P8Exportable));

                    pi.SetValue(occ, newValue);

                    //its possible that this property has no attribute set, but all our properties with 
                    //visuals MUST have the attribute. We must check for 'null' value and use ex-alternate
                    //version.
                    var visualElement = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    // GetCustomAttributes with inherit set to true also counts an EditorAttribute
                    // declared on a base property. The visual element name keeps the property name
                    // only when such an attribute exists; otherwise it becomes empty. For example,
                    // switching the flag from off to on passes "P8Exportable", false, true and
                    // either "P8Exportable" or an empty string.
                    var visualElementAname = pi.Name;
                    if (visualElement == null ||
                        visualElement.Length == 0)
                    {
                        visualElementAname = string.Empty;
                    }

                    InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, visualElementAname);

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// BreakUpInBillOfMaterials is backed by ExpandPartNr on the core object and follows the
        /// same read, reflect and store steps as QuadatoExport.
        /// </summary>
        public BooleanProperty BreakUpInBillOfMaterials
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.ExpandPartNr);

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the reflective write below, because reading
                    // ExpandPartNr afterwards would already return the new value.
                    var oldValue = occ.ExpandPartNr;

                    var newValue = (bool)value.Value;

                    //storage
                    var pi = occ.GetType().GetProperty(nameof(occ.ExpandPartNr));

                    pi.SetValue(occ, newValue);

                    //its possible that this property has no attribute set
                    var visualElement = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    // As in QuadatoExport, the visual element name is empty when ExpandPartNr
                    // carries no EditorAttribute.
                    var visualElementAname = pi.Name;
                    if (visualElement == null ||
                        visualElement.Length == 0)
                    {
                        visualElementAname = string.Empty;
                    }

                    InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, visualElementAname);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// WireHarnessSeparator maps to HarnessIDSeparation, and its getter and setter repeat the
        /// QuadatoExport steps.
        /// </summary>
        public BooleanProperty WireHarnessSeparator
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.HarnessIDSeparation);
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occ.HarnessIDSeparation;
                    var newValue = (bool)value.Value;

                    //storage
                    var pi = occ.GetType().GetProperty(nameof(occ.HarnessIDSeparation));
                    // The core value is written before the storage command runs, so the command
                    // receives the oldValue captured earlier rather than re-reading it.
                    pi.SetValue(occ, newValue);

                    //its possible that this property has no attribute set
                    var visualElement = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var visualElementAname = pi.Name;
                    if (visualElement == null ||
                        visualElement.Length == 0)
                    {
                        visualElementAname = string.Empty;
                    }

                    // Both the reflected name and the visual element name are passed, so the
                    // command can tell an attributed property from an unattributed one through an
                    // empty string.
                    InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, visualElementAname);

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// PreferAssemblyDeviceDrawing maps to UseDrawingInNBCD on the core object, with the same
        /// access and storage steps as the other boolean flags.
        /// </summary>
        public BooleanProperty PreferAssemblyDeviceDrawing
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occ.UseDrawingInNBCD);

                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var occ = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = occ.UseDrawingInNBCD;
                    var newValue = (bool)value.Value;

                    //storage
                    var pi = occ.GetType().GetProperty(nameof(occ.UseDrawingInNBCD));
                    pi.SetValue(occ, newValue);

                    //its possible that this property has no attribute set
                    var visualElement = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var visualElementAname = pi.Name;
                    if (visualElement == null ||
                        visualElement.Length == 0)
                    {
                        visualElementAname = string.Empty;
                    }

                    InvokePropertyStorageCommand(occ, pi.Name, oldValue, newValue, visualElementAname);
                    // HpdAccessEnd is reached only if the storage command returns normally; on
                    // failure the catch rethrows without refreshing _ID.
                    HpdAccessEnd(occ);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion Public Api elements
    }
}
