using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.DataStructures.Appearance
{
    /// <summary>
    /// Represents information about the library material.
    /// </summary>
    public class MaterialInfo : BaseAppearanceInfo
    {
        /// <summary>
        /// Gets the list of the predefined materials.
        /// </summary>
        /// <returns>The list of the predefined materials,</returns>
        public static IEnumerable<MaterialInfo> GetPredefinedMaterials()
        {
            return Core.Appearance.Material.GetPredefinedMaterials().Select(m => new MaterialInfo(m));
        }

        /// <summary>
        /// Gets preview image. Returns <see cref="Material.Preview"/> if from the library.
        /// </summary>
        public override Image Preview
        {
            get
            {
                try
                {
                    if (_preview != null)
                    {
                        return _preview;
                    }

                    // Predefined materials are searched first, and a missing provider adds
                    // nothing.
                    return Core.Appearance.Material.GetPredefinedMaterials()
                            .Union(LibrarySystem.Provider?.GetAllMaterials() ?? Enumerable.Empty<Core.Appearance.Material>())
                            .FirstOrDefault(m => m.Id == Id || m.Name == (string)Name.Value)?.Preview;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal MaterialInfo(Core.Appearance.Material material)
            : base(material)
        {
        }

        internal MaterialInfo(AppearanceEditData data)
            : base(data)
        {
        }
    }
}
