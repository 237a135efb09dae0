/*
 * Base for a designer group or reference occurrence that has no graphics of its own. Its
 * renderable add and remove overrides do nothing, its getters return null or an empty list, and
 * attaching or detaching graphics leaves the attached flag false. Subclasses supply their members
 * through GetAllOccurrences. Those members are mapped to their graphical parent occurrences, and
 * the result is what ITransformRelatedObjects reports as transformable. Transform-related
 * properties are hidden from the property list, and some editing actions are disabled by default.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.Common;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Obecný nepersistentní grafický Ref objekt v návrhářích.
    /// </summary>
    [ApiIgnoreProperties(
        IgnoredPropertiesHpdNames = new[]
                                    {
                                        "Supplier", 
                                        "Manufacturer",
                                        "InBom",
                                        "Anchored"
                                    })]
    public abstract class BaseRefGraphOccWsp : BaseGraphOccWsp, IOccGroupMaster, ITransformRelatedObjects
    {
        #region Construction
        protected BaseRefGraphOccWsp()
        {

        }

        public BaseRefGraphOccWsp([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")] FlexDesigner designer) : base(designer, true)
        {
        }
        // Subclasses return the member occurrences of the group; everything in the graphical
        // queries below is built from this sequence.
        public abstract IEnumerable<BaseOccurrence> GetAllOccurrences();
        #endregion

        #region Overrides of BaseRenderable

        // Left empty because this occurrence owns no renderables; graphics come from its
        // subordinate occurrences.
        public override void AddRenderable(IRenderable br)
        {

        }

        public override void RemoveRenderable(IRenderable br)
        {

        }
        public override void AddSpecialRenderable(IRenderable br)
        {

        }

        public override void RemoveSpecialRenderable(IRenderable br)
        {

        }

        public override IRenderable GetRenderable()
        {
            return null;
        }

        public override IRenderable GetSpecialRenderable()
        {
            return null;
        }

        public override List<IRenderable> GetSpecialRenderables()
        {
            return new List<IRenderable>();
        }

        #endregion

        #region Grafika
        public override void AttachGraphics(IRenderable parent = null)
        {
            // Sets the flag to false rather than true, so the occurrence never counts as having
            // graphics attached.
            _graphicsAttached = false;
        }

        public override void DetachGraphics()
        {
            _graphicsAttached = false;
        }
        #endregion

        #region Overrides of BaseGraphOccWsp

        /// <summary>
        /// Prebiti metody pro pridani specialnich vlastnosti objektu
        /// Zda se nabizi v konfiguratu dana vlastnost
        /// </summary>
        /// <param name="name">nazev property</param>
        /// <returns></returns>
        public override bool ShowProperty(string name)
        {
            // Any of the listed transform names returns false; any other name is left to the base
            // class.
            return name != "Transform" && name != "Translation" && name != "Translation_VH" && name != "Translation_VH_R" &&
                   name != "Rotation" && name != "Rotation_VH" && name != "Rotation_VH_R" && name != "Scale" && name != "Scale" &&
                   name != "Scale" && base.ShowProperty(name);
        }

        public virtual IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Skips virtual group masters and maps each remaining member to its graphical
            // representative. OfType then keeps only BaseGraphOcc results and drops nulls, and
            // Distinct lists a shared representative once. The query is lazy, so GetAllOccurrences
            // runs again on each enumeration.
            return GetAllOccurrences().WhereNot(occ => occ is IDesignerVirtualOccGroupMaster).Select(FlexBaseDesigner.GetParentGraphRepresentativeOcc).OfType<BaseGraphOcc>().Distinct();
        }

        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
            // Transform operations on the group act on the same graphical representatives that
            // visibility uses.
            return GetAllGraphicalSuborderedObjects();
        }
        #endregion

        #region Overrides of BaseGraphOccWsp

        /// <summary>
        /// Specifikace Na akce pri editaci v Configurate je v property Disabled
        /// </summary>
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Flags combined with bitwise OR, so all three actions are disabled together.
            return
                OccurrenceActionType.Quality
                | OccurrenceActionType.FlipVertical
                | OccurrenceActionType.FlipHorizontal;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Získá vsechny vytvorene grafické jeho potomky, se specifickými omezenimi pro skupiny Designeru.
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<BaseOccurrence> GetAllGraphicslSuborderedObjectsForVisibility()
        {
            // ToList runs the query once, so the two filters below see the same items.
            var subord = GetAllGraphicalSuborderedObjects().ToList();
            // Puts control points after all other objects. For example, [A, CP1, B] becomes [A, B,
            // CP1].
            return subord.WhereNotIsType(typeof(OccControlPoint)).Concat(subord.OfType<OccControlPoint>());
        }
        #endregion
    }
}
