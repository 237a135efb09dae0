/*
 * Exposes a surface protection occurrence of the workdesk through API properties that find the
 * core designer object again by its stored ID on every access. Direct properties call
 * HpdAccessBegin, read or write the core object, then call HpdAccessEnd to copy the core object's
 * ID back into _ID. HpdAccessBegin first checks that the API is initialized and that the
 * occurrence still exists and is registered. Setters read the old value first, assign the new one
 * by reflection, and then pass the property name, old value, new value and editor name to
 * InvokePropertyStorageCommand. Shared properties such as supplier, wire harness and user-defined
 * properties go to the Common extension helpers. Exceptions caught here are rethrown as whatever
 * ExceptionResolver.ResolveAllExceptions returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AEnums = QUADATO.Harness.API.Common.Enums;
using APP = QUADATO.Harness.API.ApiProperties;

using XPR = QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Base occurrence of surface protection workdesk
    /// </summary>
    public abstract class BaseWdSurfaceProtection : BaseWdOccurrence, Occurrences.Interfaces.IOccSurfaceProtection, Occurrences.Interfaces.IWireHarnessAddable, Occurrences.Interfaces.IQuadatoExportable, Occurrences.Interfaces.IElectricalOptionsMember, Occurrences.Interfaces.IReplaceable<LibraryParts.LibSurfaceProtection>
    {
        /// <summary>
        /// Contains Material.
        /// </summary>
        public DataStructures.Appearance.MaterialInfo Material
        {
            get
            {
                try
                {
                    // The lookup throws before anything is read if the API is not initialized or
                    // the occurrence is gone, and the catch rethrows what the resolver returns for
                    // that exception.
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // The as cast yields null when Original is not a Core.Appearance.Material, and
                    // that null is what the MaterialInfo constructor receives.
                    var ret = new DataStructures.Appearance.MaterialInfo(occ.Material_UI.Original as Core.Appearance.Material);

                    // Runs only after a successful read; when an exception is thrown the catch
                    // skips it and _ID stays as it was.
                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// <see cref="Occurrences.Interfaces.IOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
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
        /// <summary>
        /// <see cref="Occurrences.Interfaces.IWireHarnessAddable.WireHarness"/>
        /// </summary>
        public Occurrences.Interfaces.IOccWireHarness WireHarness
        {
            get
            {
                return Common.WireHarnessAddableExtensions.GetWireHarness(this);
            }

            set
            {
                Common.WireHarnessAddableExtensions.SetWireHarness(this, value);
            }
        }
        /// <summary>
        /// <see cref="Occurrences.Interfaces.IOccurrence.Supplier"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            get
            {
                return Common.OccurrencePropertyExtension.GetSupplier(this);
            }

            set
            {
                // Validation runs outside any try block here, so its exception reaches the caller
                // without passing through this class's resolver call, unlike the InBom and
                // QuadatoExport setters.
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                Common.OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }
        /// <summary>
        /// <see cref="Occurrences.Interfaces.IOccurrence.Manufacturer"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get
            {
                return Common.OccurrencePropertyExtension.GetManufacturer(this);
            }

            set
            {
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                Common.OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }

        /// <summary>
        /// <see cref="Occurrences.Interfaces.IElectricalOptionsMember.ElectricalOptions"/>
        /// </summary>
        public IList<API.ApiProperties.ElectricalOption> ElectricalOptions
        {
            get
            {
                return Common.ElectricalOptionsMemberExtensions.GetElectricalOptions(this);
            }

            set
            {
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                Common.ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
            }
        }

        /// <summary>
        /// Gets or sets whether this occurrence should be included into Bill of Material (BOM).
        /// </summary>
        public APP.BooleanProperty InBom
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var ret = new APP.BooleanProperty(occ.InBom);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    // The null check sits inside the try, so a null value surfaces as whatever
                    // ResolveAllExceptions returns for the validation failure.
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue below; otherwise the storage
                    // command would receive the new value as both old and new.
                    var v1 = occ.InBom;
                    // The cast throws if Value does not hold a bool, and that exception also goes
                    // through the resolver.
                    var v2 = (bool)value.Value;

                    // Looked up by name on the runtime type of occ, so the InBom property of the
                    // actual subclass is the one assigned and inspected.
                    var pi = occ.GetType().GetProperty("InBom");
                    pi.SetValue(occ, v2);
                    // Passing true for inherit means EditorAttribute instances declared on
                    // overridden base properties also count.
                    var attr = (System.ComponentModel.EditorAttribute[])pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var editorName = pi.Name;
                    // The editor name is the property name when at least one EditorAttribute is
                    // present, and empty otherwise: InBom with the attribute gives "InBom", and
                    // without it gives an empty string.
                    if (attr == null || attr.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    // Called after the new value is already assigned, with the property name, the
                    // old value v1, the new value v2 and the editor name.
                    InvokePropertyStorageCommand(occ, pi.Name, v1, v2, editorName);

                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this occurrence should be exported into QuadaTo .P8 file format.
        /// </summary>
        public APP.BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var ret = new APP.BooleanProperty(occ.P8Exportable);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var v1 = occ.P8Exportable;
                    var v2 = (bool)value.Value;

                    // Follows the same sequence as the InBom setter, but the core property behind
                    // this API property is P8Exportable.
                    var pi = occ.GetType().GetProperty("P8Exportable");
                    pi.SetValue(occ, v2);
                    var attr = (System.ComponentModel.EditorAttribute[])pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var editorName = pi.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(occ, pi.Name, v1, v2, editorName);

                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets color of the surface protection.
        /// </summary>
        public APP.ColorProperty Color
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // The color comes from the ValueHolder of the core Color property; this
                    // property has no setter.
                    var ret = new APP.ColorProperty(occ.Color.ValueHolder.Color);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// <see cref="Occurrences.Interfaces.ILibraryOccurrence.Length"/>
        /// </summary>
        public APP.LengthProperty Length
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // Wraps the core Length_VH value holder; this property has no setter.
                    var ret = new APP.LengthProperty(occ.Length_VH);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }



        /// <summary>
        /// The id goes to the base constructor, and HpdAccessBegin later looks up the core object
        /// by _ID.
        /// </summary>
        internal BaseWdSurfaceProtection(string id) : base(id) { }



        /// <summary>
        /// Runs three checks in order: the API state, then a lookup of _ID as an
        /// OccSurfaceProtectionBase, then registration with the ParentOrganizer. Each check fails
        /// with its own exception type.
        /// </summary>
        internal ProjectCore.Occurrences.Designer.OccSurfaceProtectionBase HpdAccessBegin(AEnums.ApiDataReaderRequest dataRequest)
        {
            if (API.HpdApi.GetInstance().Status != API.HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because of the as cast, an ID that belongs to an occurrence of another type also
            // ends in ObjectInvalidException.
            var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccSurfaceProtectionBase;

            if (occ == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A found object that its organizer no longer registers is treated as deleted, so this
            // wrapper can no longer be used.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        /// <summary>
        /// Copies the core object's current ID back into _ID so later accesses follow it; a null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccSurfaceProtectionBase hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
