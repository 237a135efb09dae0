using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Occurrence class to model a cable drawing protection sideway. This occurrence is used to model surface protections, heat shrinks etc., which are found on cables (bundles).
    /// This class is abstract since technically a surface protection just doesn't exist. However, most of the methods, properties and relations are shared with all other
    /// types of bundle protections (s. subclasses).
    /// This class is located in QUADATO.Harness.ProjectCore.dll.
    /// </summary>
    [Serializable]
    [SerializedClass("occcbundleprotection")]
    [ApiClass(DocumentSelection                  = ApiAttribute.DocumentSelectionFlags.Project,
              ApiName                            = "BaseCdSurfaceProtection")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "LineW_VH",
                                                             "Selectable",
                                                             "AvoidApplyDisplayConfiguration" })]
    public abstract class OccCBundleProtection : OccCControlPathLibEntity, IOccDrawingSurfaceProtection
    {
        #region Construction

        /// <summary>
        /// Constructor for de-serialization purpose only. Do not use this for instantiating occurrences!
        /// </summary>
        protected OccCBundleProtection()
        {
            Initialize();
        }

        /// <summary>
        /// Performs a flexible cable drawing occurrence with reference to the parent organizer.
        /// </summary>
        /// <param name="organizer">Parent organizer of the occurrence.</param>
        protected OccCBundleProtection(FlexCableDrawing organizer) : base(organizer)
        {
            Initialize();
        }

        #endregion
        #region public methods
        // sets the pattern from library
        public void SetPattern()
        {
            // Without a library pattern, _originalPattern keeps whatever value it had before.
            var pat = CableDrawingUtilities.LibGetPattern(this);

            if (pat != null)
            {
                // The library pattern is cloned before its color is changed, so the shared library
                // pattern keeps its own color.
                _originalPattern = pat.CloneAs<Pattern>();
                // apply color from occurrence
                _originalPattern.Color = (Color3)this.ColorMajor;
            }
        }
        #endregion
        #region private methods

        /// <summary>
        /// Object initialization. Called by all constructors.
        /// </summary>
        private void Initialize()
        {
            // A protection exists only on bundles and is never independent of them.
            _independent = false;
        }

        /// <summary>
        /// Checks if two distinct paths are adjacent by analyzing if they have a common point
        /// </summary>
        /// <param name="path1">Path 1 to test.</param>
        /// <param name="path2">Path 2 to test.</param>
        /// <returns>True if the paths are adjacent, false otherwise.</returns>
        private bool ArePathsAdjacent(OccCControlPath path1, OccCControlPath path2)
        {
            // Only the first and last control points of each path are compared, so paths that
            // merely cross at inner points are not treated as adjacent; each path needs at least
            // one control point.
            List<OccCPoint> points1 = path1.GetPathControlPoints();
            List<OccCPoint> points2 = path2.GetPathControlPoints();

            string point1_id = points1[0].ID;
            string point2_id = points1[points1.Count - 1].ID;
            string point3_id = points2[0].ID;
            string point4_id = points2[points2.Count - 1].ID;

            if (point1_id == point3_id || point2_id == point3_id ||
                point1_id == point4_id || point2_id == point4_id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the end point of the specified bundle, chosen in order to avoid getting a common point with other bundle.
        /// </summary>
        /// <param name="pathToGetPointFrom">The Bundle to get the non-common point from.</param>
        /// <param name="otherPath">The other Bundle to compare points with, in order to found the common point.</param>
        private OccCPoint GetNonCommonPoint(OccCControlPath pathToGetPointFrom, OccCControlPath otherPath)
        {
            // If the first point of the path is shared with either end of the other path, the far
            // end is returned; otherwise the first point is returned, even when the paths share no
            // point at all.
            List<OccCPoint> points1 = pathToGetPointFrom.GetPathControlPoints();
            List<OccCPoint> points2 = otherPath.GetPathControlPoints();

            if (points1[0].ID == points2[0].ID || points1[0].ID == points2[points2.Count - 1].ID)
            {
                return points1[points1.Count - 1];
            }

            return points1[0];
        }

        #endregion

        #region Methods and event handling


        /// <summary>
        /// Builds a list of the parent control path objects.
        /// </summary>
        /// <returns>List of parent control path objects.</returns>
        public override List<OccCControlPath> GetParentCpaths()
        {
            // Orders the parent bundles into a chain. The first bundle is the seed, and each pass
            // moves one adjacent bundle onto the front or the back of the chain. For bundles A-B,
            // B-C and X-Y the result is [A-B, B-C]; X-Y is never adjacent, so it is left out when
            // no pass adds anything.
            List<OccCBundle> parentBundlesEnum = ParentBundles.ToList();

            List<OccCControlPath> orderedParentCpaths = new List<OccCControlPath>();

            if (parentBundlesEnum.Count > 0)
            {
                orderedParentCpaths.Add(parentBundlesEnum[0]);

                parentBundlesEnum.RemoveAt(0);

                bool did_at_least_one_addition = true;

                while (parentBundlesEnum.Count > 0 && did_at_least_one_addition != false)
                {
                    did_at_least_one_addition = false;
                    for (int i = 0; i < parentBundlesEnum.Count; i++)
                    {
                        OccCBundle candidateBundle = parentBundlesEnum[i];

                        // Only the current chain ends are tested, so a bundle that branches off
                        // the middle of the chain is not picked up.
                        if (ArePathsAdjacent(orderedParentCpaths[0], candidateBundle) == true)
                        {
                            orderedParentCpaths.Insert(0, candidateBundle);
                            did_at_least_one_addition = true;
                        }
                        else if (ArePathsAdjacent(orderedParentCpaths[orderedParentCpaths.Count - 1], candidateBundle) == true)
                        {
                            orderedParentCpaths.Add(candidateBundle);
                            did_at_least_one_addition = true;
                        }
                        // Stopping after one addition restarts the scan, because the chain ends
                        // have just changed and the index i no longer matches the shortened list.
                        if (did_at_least_one_addition == true)
                        {
                            parentBundlesEnum.RemoveAt(i);
                            break;
                        }
                    }
                }

                return orderedParentCpaths;
            }
            else
            {
                return orderedParentCpaths;
            }
        }

        /// <summary>
        /// Gets whether a property is shown.
        /// </summary>
        /// <param name="propertyName">Input property to analyze.</param>
        /// <returns>True for property "Supplier" or "Manufacturer", inherits from base class otherwise.</returns>
        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "Supplier")
            {
                return true;
            }
            else if (propertyName == "Manufacturer")
            {
                return true;
            }
            else
            {
                return base.ShowProperty(propertyName);
            }
        }

        #endregion

        #region Display Configuration

        /// <summary>
        /// Applies the display configuration to this occurrence and its parent bundles.
        /// </summary>
        /// <param name="dispConfig">The display configuration to apply.</param>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration dispConfig)
        {
            // The base configuration is applied first, so the settings below take precedence over
            // it.
            base.ApplyDisplayConfiguration(dispConfig);

            CableDrawingDisplayConfiguration cbDC = dispConfig.AsCableDrawingDisplayConfiguration;

            if (cbDC != null)
            {
                ApplyColor = cbDC.SurfaceProtections.ApplyColorToSurfaceProtection;

                if (ApplyColor)
                {
                    // Reset the user defined color
                    CustomColor = FlexColor.Invalid;
                }
            }

            foreach (OccCBundle occBundle in ParentBundles)
            {
                // The setting item is looked up once per bundle, and a null result ends the whole
                // method. A subclass whose item is not ChannelSettings therefore changes no
                // bundle, and with no parent bundles nothing here runs at all.
                ChannelSettings ccbDC = GetDisplayConfiguration(dispConfig) as ChannelSettings;

                if (ccbDC == null) return;

                occBundle.FillPattern.Override = ccbDC.OverridePattern.Override;

                Color = ccbDC.Color;

                occBundle.Rerender();
            }
        }

        #endregion

        #region IRelControlPathRenderableSurface

        public override bool AvoidApplyDisplayConfiguration
        {
            get { return base.AvoidApplyDisplayConfiguration; }
            set
            {
                base.AvoidApplyDisplayConfiguration = value;
                // The flag is copied down to the parent bundles, and only those whose value
                // differs are written.
                ParentBundles?.Where(bundle => bundle.AvoidApplyDisplayConfiguration != value)
                            .ForEach(bundle => bundle.AvoidApplyDisplayConfiguration = value);
            }
        }

        #endregion

        #region Static Layer


        public override Point3 GetHookUpDefaultPosition()
        {
            // The hook-up point is placed to one side of the first segment of the first parent
            // bundle. The offset is the hypotenuse of half the bundle diameter and at most 0.01.
            // For a diameter of 6 and a segment longer than 0.01, the offset is sqrt(9 + 0.0001),
            // about 3.00002.
            OccCBundle firstParentBundle = ParentBundles.FirstOrDefault();
            if (firstParentBundle == null)
            {
                return base.GetHookUpDefaultPosition();
            }
            else
            {
                List<OccCPoint> parentBundlePoints = firstParentBundle.GetPathControlPoints();
                // At least two valid control points are needed; otherwise the base position is
                // used.
                if (parentBundlePoints.Count() >= 2)
                {
                    Point3 pt1 = (Point3)(parentBundlePoints[0].Translation);
                    Point3 pt2 = (Point3)(parentBundlePoints[1].Translation);

                    if (pt1.IsValid() && pt2.IsValid())
                    {
                        // Triangle hypthonuse length
                        float hypotLength = (float)firstParentBundle.OutsideDiameter_VH.NumVal;

                        // Distance between pt1 and pt2
                        float pt1pt2Length = (pt2 - pt1).ToVector3().Length;

                        // Triangle front came length. Use half the distance when the points are very close
                        float frontCameLength = pt1pt2Length > 0.01f ? 0.01f : pt1pt2Length / 2;

                        // Use pythagoras to calculate triangle height.
                        float triHeight = MathUtils.Sqrt((hypotLength / 2) * (hypotLength / 2) + frontCameLength * frontCameLength);

                        // Vector representing surface protections lenght. We use sideways here so it is placed besides the intravision line
                        Vector3 surProtVector = new Vector3(pt2.X - pt1.X, 0, 0);

                        return Math3D.GetRelativePoint(pt1, surProtVector, triHeight);
                    }
                }
            }

            return base.GetHookUpDefaultPosition();
        }

        public void GetEndPositions(out Point3 pt1, out Point3 pt2)
        {
            // The ends come from the ordered chain, where each outer bundle gives the point it
            // does not share with its neighbour. With no parent paths, both outputs are
            // Point3.Invalid.
            List<OccCControlPath> parentCpaths = GetParentCpaths();

            OccCPoint endPoint1 = null;
            OccCPoint endPoint2 = null;

            if (parentCpaths.Count == 1)
            {
                List<OccCPoint> parentPath_points = parentCpaths[0].GetPathControlPoints();
                endPoint1 = parentPath_points[0];
                endPoint2 = parentPath_points[parentPath_points.Count - 1];
            }
            else if (parentCpaths.Count >= 2)
            {
                endPoint1 = GetNonCommonPoint(parentCpaths[0], parentCpaths[1]);
                endPoint2 = GetNonCommonPoint(parentCpaths[parentCpaths.Count - 1], parentCpaths[parentCpaths.Count - 2]);
            }

            if (endPoint1 != null && endPoint2 != null)
            {
                pt1 = (Point3)endPoint1.Translation;
                pt2 = (Point3)endPoint2.Translation;
            }
            else
            {
                pt1 = Point3.Invalid;
                pt2 = Point3.Invalid;
            }

        }


        /// <summary>
        /// Decides whether the relation propagation continues on this occurrence.
        /// </summary>
        public override void InternalSnaphotCreate( object origInvoker, object forcedInvoker, object prevInvoker
                                                  , RelationAction action, RelationHolder2 relHolder, object data
                                                  , out object outForcedInvoker, out bool outContinue
                                                  , out RelationAction outAction, out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            // Propagation stops by default and continues only for an Update action that did not
            // start from a nailboard occurrence.
            outContinue = false;


            if (action == RelationAction.Update)
            {

                if (origInvoker is OccBaseNailboard)
                {
                    return;
                }
                else
                {
                    outContinue = true;
                    return;
                }
            }
        }

        public override List<DynamicCommandItem> SendSignal( object origInvoker, object forcedInvoker, object prevInvoker
                                                  , RelationAction action, RelationHolder2 relHolder, object data
                                                  , out object outForcedInvoker, out bool outContinue
                                                  , out RelationAction outAction, out object outData, bool useSnapshot)
        {

            List<DynamicCommandItem> outCommands = new List<DynamicCommandItem>();
            outData                              = data;
            outAction                            = action;
            outForcedInvoker                     = null;
            outContinue                          = false;

            // For the same case, a length recalculation is also queued, because the protection's
            // length is taken from its bundles.
            if (action == RelationAction.Update)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    return outCommands;
                }
                else
                {
                    // continue update
                    outContinue = true;
                    outCommands.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.CALC_LENGTH));
                    return outCommands;
                }
            }

            return outCommands;
        }
        #endregion

        #region Properties

        #region General (internal visibility)
        public override bool Visible
        {
            get
            {
                IEnumerable<OccCBundle> parentBundles = ParentBundles;
                // First() throws when the bundle enumeration is not null but empty; visibility is
                // read from the first bundle only.
                if (parentBundles == null)
                {
                    return false;
                }
                return parentBundles.First().Visible;
            }
            set
            {
                // Setting visibility writes to every parent bundle and does not store any value on
                // the protection itself.
                ParentBundles.ForEach(b => b.Visible = value);
            }
        }


        public override bool VisibleByUser
        {
            get
            {
                IEnumerable<OccCBundle> parentBundles = ParentBundles;
                if (parentBundles == null)
                {
                    return false;
                }
                return parentBundles.First().VisibleByUser;
            }
            set
            {
                ParentBundles.ForEach(b => b.VisibleByUser = value);
            }
        }

        /// <summary>
        /// Gets or sets the layer id this occurrence belongs to.
        /// </summary>
        public override string LayerId
        {
            // note: we avoid triggering an update of RelationProperyHasLayer, and update
            // only the _layerId to avoid an infinite loop with the layer management in Harness pro
            get { return base.LayerId; }
            set
            {
                // An empty layer id never replaces the local one, but it is still passed on to
                // every parent bundle.
                if (value != string.Empty && CheckLayerChange(value))
                {
                    _layerId = value;
                }

                ParentBundles.ForEach(b => b.SetLayerId(value));
            }
        }
        
        /// <summary>
        /// Override for AfterFullLoaded, to set AvoidApplyDisplayConfiguration for all the parents.
        /// </summary>
        /// <param name="graphicsLoaded"></param>
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            
            if (ParentBundles.Any())
            {
                // The XOR over the bundles' flags is true only when an odd number of bundles have
                // the flag set. In that case, if there is more than one bundle, the flag is
                // cleared here, and the setter clears it on all bundles as well.
                bool avoidAplyDispConfig = ParentBundles.Select(bundle => bundle.AvoidApplyDisplayConfiguration).Aggregate((a, b) => a ^ b);

                if (avoidAplyDispConfig)
                {
                    if (ParentBundles.Count() > 1)
                    {
                        AvoidApplyDisplayConfiguration = false;

                        return;
                    }

                    AvoidApplyDisplayConfiguration = ParentBundles.FirstOrDefault().AvoidApplyDisplayConfiguration;
                }
            }
        }
        #endregion

        #region Length
        /// <summary>
        /// Implicit read-only property "Length". This property shows the length value of the
        /// surface protection according to the parent bundle on which the surface protection is placed at.
        /// </summary>
        [Editable(Name = "pgnLength",
                  Description = "pgdLength",
                  Category = "pgcGeneral",
                  UnitClass = UNIT_CLASS.LENGTH,
                  ReadOnly = true)]
        public override ValueHolder Length_VH
        {
            get { return NonRoundedLength_VH; }
        }

        /// <summary>
        /// Provides access to the non-rounded length of the parent bundle of the surface protection.
        /// </summary>
        public ValueHolder NonRoundedLength_VH
        {
            get
            {
                List<OccCBundle> parentBundles = ParentBundles.ToList();
                // Length and diameter are given only when the protection covers exactly one
                // bundle; when it covers several bundles, they are invalid.
                if (parentBundles.Count == 1)
                {
                    return parentBundles[0].Length_VH;
                }
                return ValueHolder.Invalid;
            }
        }

        #endregion

        #region OutsideDiameter

        /// <summary>
        /// Delegation of OutDiam to parent bundle
        /// </summary>
        public override ValueHolder OutsideDiameter_VH
        {
            get
            {
                List<OccCBundle> parentBundles = ParentBundles.ToList();
                if (parentBundles.Count == 1)
                {
                    return parentBundles[0].OutsideDiameter_VH;
                }
                return ValueHolder.Invalid;
            }
        }

        #endregion

        #region Color

        public FlexColor SurfaceProtectionColor
        {
            get
            {
                BaseSurfaceProtection bsp = GetLibEntity() as BaseSurfaceProtection;

                if (bsp != null)
                {
                    return (FlexColor)bsp.Color;
                }
                return FlexColor.Invalid;
            }
        }

        #endregion

        #endregion Properties

        #region Iterators

        /// <summary>
        /// Collects iterator on related parent bundles.
        /// </summary>
        public virtual IEnumerable<OccCBundle> ParentBundles
        {
            get { return CableDrawingUtilities.BundleProtectionGetParentBundles(this); }
        }

        /// <summary>
        /// Returns the potential named (related) parent for BOM annotations
        /// </summary>
        public override IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            // the parent bundles are the only possible named ones (but not applicable in all cases). We use them anyway here.
            return new List<IDrawingGraphicalOccurrence> { ParentBundles.FirstOrDefault() };
        }

        #endregion iterators

        // ####################################################
        //  implicit properties (harness pro "internal") and helper methods
        // ####################################################
        #region implicit properties (harness pro "internal")



        public override bool IsContentControlPath
        {
            get { return true; }
        }

        /// <summary>
        /// Provides the path relevant instance.
        /// </summary>
        public override IControlPathWithContent AsControlPathWithContent
        {
            get { return this as IControlPathWithContent; }
        }

        /// <summary>
        /// Iterator of OccCControlPaths.
        /// </summary>
        public virtual IEnumerable<OccCControlPath> Content
        {
            get { return CableDrawingUtilities.CpathGetDirectContent(this); }
        }
        #endregion
    }
}
