// The platform data a designer (025 FlexDesigner.PlatformData) keeps from its last
// import: the objects read, the import panel's lines and the import settings.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.PlatformData
{
    [SerializedClass("pltfdata")]
    public class PlatformData
    {
        [Serialized("p8ImportedObjects")]
        public P8ObjectBaseList P8ImportedObjects { get; set; } = new P8ObjectBaseList();

        [Serialized("p8PanelDataModels")]
        public P8DataModelList P8PanelDataModels { get; set; } = new P8DataModelList();

        [Serialized("p8ProjectImportSettings")]
        public ProjectImportSettings P8ProjectImportSettings { get; set; }

        /// <summary>
        /// The 3D objects (layout spaces, enclosures) of the platform project.
        /// </summary>
        [Serialized("function3Ds")]
        public List<HpDFunction3D> Function3Ds { get; set; } = new List<HpDFunction3D>();

        /// <summary>
        /// Points the references to 3D objects (of functions, and of the items to their layout space and
        /// enclosure) at the objects of Function3Ds with the referenced id. Designers saved before 9.4
        /// kept only the ids (025 FlexDesigner CorrectFunction3DReferences). True when a reference changed.
        /// </summary>
        public bool SetFunction3DReferencesFromIds()
        {
            var byId = Function3Ds.Where(f => f?.PersistentId != null).GroupBy(f => f.PersistentId).ToDictionary(g => g.Key, g => g.First());
            bool changed = false;

            P8Reference<T> Relink<T>(P8Reference<T> reference) where T : class, IPersistentIdentifiable
            {
                if (reference?.ReferenceId == null || !byId.TryGetValue(reference.ReferenceId, out var target) || !(target is T typed)
                    || ReferenceEquals(reference.GetReference(), typed))
                    return reference;
                changed = true;
                return P8Reference<T>.Create(typed);
            }

            foreach (var function in P8ImportedObjects.OfType<Function>())
                function.Function3D = Relink(function.Function3D);
            foreach (var item in Function3Ds.OfType<HpDEnclosureItem>())
            {
                item.LayoutSpace = Relink(item.LayoutSpace);
                item.Enclosure = Relink(item.Enclosure);
            }
            foreach (var enclosure in Function3Ds.OfType<HpDEnclosure>())
                enclosure.LayoutSpace = Relink(enclosure.LayoutSpace);
            return changed;
        }

        /// <summary>
        /// Forgets everything imported; the import settings stay.
        /// </summary>
        public void DeletePlatformData()
        {
            P8ImportedObjects = new P8ObjectBaseList();
            P8PanelDataModels = new P8DataModelList();
            Function3Ds = new List<HpDFunction3D>();
        }
    }
}
