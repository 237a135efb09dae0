/*
 * Base for a designer occurrence whose graphics are a composite: one empty 3D root node that holds
 * several child renderables. CreateRoot builds that root once the organizer has a current view,
 * and the Root accessor then finds it again through GetRenderable. The special-renderable methods
 * work directly on the root's children, so they need CreateRoot to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Složený grafický objekt objektu. Jedna se o obdobu objektu symbol v EPLANU, skládajici se z více nimezi sebou transformačně navázaných primitiv
    /// </summary>
    [Serializable]
    [ApiPropertyRedefine(HpdName = "Supplier", ApiName = "Supplier", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Supplier/*", PropertyType = "LibraryPartNumber", DataRequest = ApiDataReaderRequest.Write, Style = PropertyStyle.Default, IsRpEnabled = GenerateRpProperty.None)]
    [ApiPropertyRedefine(HpdName = "Manufacturer", ApiName = "Manufacturer", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Manufacturer/*", PropertyType = "LibraryPartNumber", DataRequest = ApiDataReaderRequest.Write, Style = PropertyStyle.Default, IsRpEnabled = GenerateRpProperty.None)]
    [ApiIgnoreProperties(
        IgnoredPropertiesHpdNames = new[]
                                    {
                                        "Anchored"
                                    })]
    public abstract class BaseMultiGraphOcc: BaseSimpleGraphOcc
    {
        #region Construction
        protected BaseMultiGraphOcc()
        {
        }

        protected BaseMultiGraphOcc(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            // A new occurrence must not have its graphics loaded yet; the root is built later by
            // CreateRoot.
            RedPillMod.Assert(!GraphicLoaded, "dev.owner", "Root not created");
        }
        #endregion
        #region Accessors

        protected R3DEmpty Root
        {
            // Yields null when there is no renderable yet or when it is not an R3DEmpty, so
            // callers that dereference it need a root to exist.
            get { return GetRenderable() as R3DEmpty; }
        }
        #endregion

        #region public methods

        public override void AddSpecialRenderable(IRenderable br)
        {
            // Takes the renderable off its current parent first, so it never ends up under two
            // parents.
            if (br.Parent != null)
            {
                br.Parent.Remove(br);
            }

            Root.Add(br);
            br.TransferSelection = true;
            // The child takes on the occurrence's current visibility.
            br.Visible = Visible;
        }

        public override void RemoveSpecialRenderable(IRenderable br)
        {
            Root.Remove(br);
        }

        public override IRenderable GetSpecialRenderable()
        {
            // Returns null when there is no root or the root has no children.
            return GetSpecialRenderables().FirstOrDefault();
        }

        public override List<IRenderable> GetSpecialRenderables()
        {
            // Builds a new list, so callers can change it without touching the root's children; it
            // is empty when there is no root.
            var lst = new List<IRenderable>();
            if (Root != null)
                lst.AddRange(Root.Children);
            return lst;
        }
        #endregion

        #region graphics

        /// <summary>
        /// Vytváření grafické složené reprezentace tak, aby se připojila do určitého bodu linie, nějakého objektu nebo othe things.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public R3DEmpty CreateRoot(IRenderable parent)
        {
            if (_organizer.CurrentView == null)
            {
                return null;
            }

            // Creates the root only once, so repeated calls reuse the existing root.
            if (Root == null)
            {
                var empty = new R3DEmpty(true, _organizer.CurrentView, RndParams);
                AddRenderable(empty, parent);
            }

            // Runs on every call, including when the root already existed.
            AttachGraphics(parent);
            return Root;
        }
        #endregion
    }
}
