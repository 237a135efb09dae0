/*
 * Extension methods read and write the material, transparency, position and rotation of part
 * occurrences through the API layer. Each accessor casts the API occurrence to BaseOccurrence,
 * opens it with HpdAccessBegin to get the core OccPartBase, works on that object, and closes it
 * with HpdAccessEnd. Setters assign the core property by reflection, report old and new values
 * through InvokePropertyChangeCommand, then run CmdOccPropagateStyle with AllSubparts as the child
 * selector. Exceptions inside the try blocks are passed through
 * ExceptionResolver.ResolveAllExceptions before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using API = QUADATO.Harness.API;
using DataStructures = QUADATO.Harness.API.DataStructures;
using Appearance = QUADATO.Harness.API.DataStructures.Appearance;
using M2C = QUADATO.Harness.ProjectCore;
using ProjectCore = QUADATO.Harness.ProjectCore;
using Props = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Holds no state; every method works only on the occurrence and values passed to it.
    /// </summary>
    internal static class OccPartExtension
    {
        #region MaterialInfo
        /// <summary>
        /// Returns the part's own material. If there is none and the part is an OccPart with
        /// exactly one OccSubPart child, it returns that subpart's material instead. If neither
        /// exists, it returns a material built from the LRS text entry under Core and c_Invalid.
        /// </summary>
        internal static Appearance.MaterialInfo GetMaterial(this Occurrences.Interfaces.IPartGeneral occurrence)
        {
            Appearance.MaterialInfo result;
            try
            {
                var occ = (Occurrences.BaseOccurrence)occurrence;
                // The as cast gives null when the accessed object is not an OccPartBase.
                // occPart?.GetMaterial then yields null, the OccPart test fails, and the caller
                // gets the placeholder material rather than an error.
                var occPart = occ.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as M2C.Occurrences.Designer.OccPartBase;
                var material = occPart?.GetMaterial();
                if (material == null && occPart is ProjectCore.Occurrences.Designer.OccPart)
                {
                    var children = occPart.AllSubparts;
                    // The subpart material is borrowed only for a single child. With zero children
                    // or with two or more, material stays null and the placeholder is used.
                    if (children != null && children.Count() == 1)
                    {
                        if (children.FirstOrDefault() is ProjectCore.Occurrences.Designer.OccSubPart subPart)
                            material = subPart.GetMaterial();
                    }
                }
                if (material == null)
                    result = new Appearance.MaterialInfo(new Core.Appearance.Material(QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Core", "c_Invalid", "Not set"]));
                else
                    result = new Appearance.MaterialInfo(material);
                // Access is ended only after the result has been built from the part's data.
                occ.HpdAccessEnd(occPart);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
            return result;
        }

        /// <summary>
        /// Replaces the part's Material_UI with edit data whose Original comes from FindMaterial
        /// and whose Override is null. It reports the change and then pushes the same edit data to
        /// the subparts. A null value selects the material for the studio's default colour.
        /// </summary>
        internal static void SetMaterial(this Occurrences.Interfaces.IPartGeneral occurrence, Appearance.MaterialInfo value)
        {
            try
            {
                var occ = (Occurrences.BaseOccurrence)occurrence;
                var part = occ.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as M2C.Occurrences.Designer.OccPartBase;
                if (part == null)
                    throw new Exceptions.ArgumentException("Unsupported occurrence type.");

                Core.Appearance.AppearanceEditData oldValue = part.Material_UI;
                // The PropertyInfo is kept so that its Name is the property name passed to the
                // change command together with the old and new edit data.
                var pi = part.GetType().GetProperty(nameof(part.Material_UI));
                Core.Appearance.AppearanceEditData material = new Core.Appearance.AppearanceEditData { Original = FindMaterial(value), Override = null };
                // FindMaterial generates previews only for colour-only materials, so any other
                // material without a preview stops here before the part is changed.
                if (material.Original.Preview == null)
                    throw new Exceptions.InternalErrorException("Original material preview is null.");
                pi.SetValue(part, material);
                Occurrences.BaseOccurrence.InvokePropertyChangeCommand(part, pi.Name, oldValue, material);

                // Propagation runs after the part's own property is set and its change reported.
                PropagateAppearance(part, material);
                occ.HpdAccessEnd(part);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The first match wins, searched in this order: library materials by Id, predefined
        /// materials by Id, library by name, predefined by name. For example, if the Id matches
        /// nothing but the name equals a predefined material's name, the fourth lookup returns it.
        /// When LibrarySystem.Provider is null, both library lookups yield null and only the
        /// predefined list is searched.
        /// </summary>
        private static Core.Appearance.Material FindMaterial(Appearance.MaterialInfo materialInfo)
        {
            Core.Appearance.Material material;
            if (materialInfo == null)
                material = Core.Appearance.Material.GetMaterialByColor(Core.Settings.StudioSettings.Instance.DefaultColor);
            else
            {
                material = Core.Library.LibrarySystem.Provider?.GetAllMaterials().FirstOrDefault(m => m.Id == materialInfo.Id);
                if (material == null)
                    material = Core.Appearance.Material.GetPredefinedMaterials().FirstOrDefault(m => m.Id == materialInfo.Id);
                if (material == null)
                    material = Core.Library.LibrarySystem.Provider?.GetAllMaterials().FirstOrDefault(m => m.Name == (string)materialInfo.Name.Value);
                if (material == null)
                    material = Core.Appearance.Material.GetPredefinedMaterials().FirstOrDefault(m => m.Name == (string)materialInfo.Name.Value);
            }
            if (material == null)
                throw new Exceptions.ArgumentException("Required material not found.");

            // Colour-only materials get a preview generated here, which lets them pass the preview
            // check in SetMaterial.
            if (material.IsColorOnly && material.Preview == null)
                Core.Appearance.Material.GenerateColorPreviews(new[] { material });

            return material;
        }
        /// <summary>
        /// Builds a propagate-style command over the part's organizer with the part as the only
        /// start occurrence. The getter and setter act on Material_UI and AllSubparts supplies the
        /// children; the command is then executed.
        /// </summary>
        private static void PropagateAppearance(M2C.Occurrences.Designer.OccPartBase part, Core.Appearance.AppearanceEditData appearance)
        {
            var propagateStyle = new Actuator.Commands.Common.CmdOccPropagateStyle<M2C.Occurrences.Designer.OccPartBase, Core.Appearance.AppearanceEditData>(
                part.ParentOrganizer, new[] { part },
                appearance,
                o => o.Material_UI,
                (o, f) => o.Material_UI = f,
                p => p.AllSubparts);
            propagateStyle.Execute();
        }
        #endregion

        #region Transparency
        /// <summary>
        /// A non-part occurrence raises ArgumentException, which is resolved like any other
        /// exception.
        /// </summary>
        internal static Props.DecimalProperty GetTransparency(this API.Occurrences.Interfaces.IPartGeneral occurrence)
        {
            try
            {
                var occ = (Occurrences.BaseOccurrence)occurrence;
                var part = occ.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as M2C.Occurrences.Designer.OccPartBase;
                if (part == null)
                    throw new Exceptions.ArgumentException("Unsupported occurrence type.");

                var transparency = new Props.DecimalProperty(part.Transparency);
                occ.HpdAccessEnd(part);
                return transparency;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The transparency argument is null-checked before any access begins. Both the old and the
        /// new value are cast to float, so the change command and the propagation receive values of
        /// the same type as the property.
        /// </summary>
        internal static void SetTransparency(this API.Occurrences.Interfaces.IPartGeneral occurrence, Props.DecimalProperty transparency)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { transparency });
                var occ = (Occurrences.BaseOccurrence)occurrence;
                var part = occ.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as M2C.Occurrences.Designer.OccPartBase;
                if (part == null)
                    throw new Exceptions.ArgumentException("Unsupported occurrence type.");

                float oldValue = (float)part.Transparency;
                float newValue = (float)transparency.Value;
                var pi = part.GetType().GetProperty(nameof(part.Transparency));
                pi.SetValue(part, newValue);
                Occurrences.BaseOccurrence.InvokePropertyChangeCommand(part, pi.Name, oldValue, newValue);

                // The same float value is propagated to the subparts through the Transparency
                // getter and setter.
                var propagateStyle = new Actuator.Commands.Common.CmdOccPropagateStyle<M2C.Occurrences.Designer.OccPartBase, float>(
                    part.ParentOrganizer, new[] { part },
                    (float)transparency.Value,
                    o => o.Transparency,
                    (o, f) => o.Transparency = f,
                    p => p.AllSubparts);
                propagateStyle.Execute();
                occ.HpdAccessEnd(part);
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }
        #endregion

        #region IOccSubPart
        /// <summary>
        /// Returns the first three elements of Translation_VH, in order, as length properties.
        /// Because this uses as and ?., an occurrence that is not a BaseOccurrence produces the
        /// ArgumentException below rather than a cast exception.
        /// </summary>
        internal static Props.TransformProperty<Props.LengthProperty> GetPosition(this Occurrences.Interfaces.IOccSubPart occurrence)
        {
            try
            {
                var occ = occurrence as Occurrences.BaseOccurrence;
                var part = occ?.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as M2C.Occurrences.Designer.OccPartBase;
                if (part == null)
                    throw new Exceptions.ArgumentException("Unsupported occurrence type.");

                var position = part.Translation_VH;
                var result = new Props.TransformProperty<Props.LengthProperty>(
                    new Props.LengthProperty(position[0]),
                    new Props.LengthProperty(position[1]),
                    new Props.LengthProperty(position[2]));
                occ.HpdAccessEnd(part);
                return result;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Always throws. The throw sits outside any try block, so it does not pass through
        /// ExceptionResolver.
        /// </summary>
        internal static void SetPosition(this Occurrences.Interfaces.IOccSubPart occurrence, Props.TransformProperty<Props.LengthProperty> position)
        {
            throw new Exceptions.NotSupportedException("Cannot set position on sub-part.");
        }

        /// <summary>
        /// Same pattern as GetPosition, reading the first three elements of Rotation_VH as angle
        /// properties.
        /// </summary>
        internal static Props.TransformProperty<Props.AngleProperty> GetRotation(this Occurrences.Interfaces.IOccSubPart occurrence)
        {
            try
            {
                var occ = occurrence as Occurrences.BaseOccurrence;
                var part = occ?.HpdAccessBegin(Enums.ApiDataReaderRequest.Common) as M2C.Occurrences.Designer.OccPartBase;
                if (part == null)
                    throw new Exceptions.ArgumentException("Unsupported occurrence type.");

                var rotation = part.Rotation_VH;
                var result = new Props.TransformProperty<Props.AngleProperty>(
                    new Props.AngleProperty(rotation[0]),
                    new Props.AngleProperty(rotation[1]),
                    new Props.AngleProperty(rotation[2]));
                occ.HpdAccessEnd(part);
                return result;
            }
            catch (Exception e)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Always throws, unwrapped, like SetPosition.
        /// </summary>
        internal static void SetRotation(this Occurrences.Interfaces.IOccSubPart occurrence, Props.TransformProperty<Props.AngleProperty> rotation)
        {
            throw new Exceptions.NotSupportedException("Cannot set rotation on sub-part.");
        }

        /// <summary>
        /// Uses the first IOccPart among the sub-part's parents as the owning part. That part is
        /// null when no parent is an IOccPart, and it is passed on as found.
        /// </summary>
        internal static void SetElectricalOptions(this Occurrences.Interfaces.IOccSubPart occurrence, IList<Props.ElectricalOption> electricalOptions)
        {
            var part = occurrence.Parents.OfType<Occurrences.Interfaces.IOccPart>().FirstOrDefault();
            ElectricalOptionsMemberExtensions.SetElectricalOptionsOfOcc(occurrence, part, electricalOptions);
        }

        /// <summary>
        /// Returns true when the organizer finds a master occurrence of type BaseAssemblyOcc for
        /// this occurrence, or when the occurrence is anchored.
        /// </summary>
        private static bool IsPositionReadonly(ProjectCore.Occurrences.BaseOccurrence occurrence)
        {
            return occurrence.ParentOrganizer.GetMasterOccsFirstIs<M2C.Occurrences.Designer.BaseAssemblyOcc>(occurrence) != null ||
                   occurrence.Anchored;
        }
        #endregion
    }
}
