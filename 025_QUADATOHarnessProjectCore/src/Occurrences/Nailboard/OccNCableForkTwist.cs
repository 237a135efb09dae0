/*
 * Defines the twisted-pair element of a nailboard cable fork and its abstract base for elements
 * that can form a fork's outermost layer. The twist class reports a library name only for a
 * CableEntTwist sub-entity and renders through R2DCableForkTwist, passing along the fill pattern.
 * The base adds the top cable fork to the collected control paths. It also tells whether any other
 * fork element wraps the element through a cable sub-component relation.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [ApiClass(ApiName="OccNbCablesTwist",DocumentSelection = ApiAttribute.DocumentSelectionFlags.RACEW)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "FillPattern" })]
    [SerializedClass("o2_cableft")]
    public class OccNCableForkTwist : OccNCableForkTopLayer
    {
        #region properties
        #region general
        // A name is returned only when the sub-entity is a CableEntTwist; otherwise the result is
        // an empty string.
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                CableEntity cabUsed = GetCableSubEntity();

                if (cabUsed != null && cabUsed is CableEntTwist)
                {
                    return cabUsed.Name;
                }
                return "";
            }
        }
        #endregion
        #endregion

        #region constructor
        public OccNCableForkTwist()
        {
            
        }

        // Forwards the twist graph occurrence to the top-layer base and sets the type to
        // nCABLEFORK_TWIST.
        public OccNCableForkTwist(FlexNailboard nailboard, OccCablesTwistGraph occTwist, Flex2DDrawingInputs inputs)
            : base(nailboard, occTwist, inputs)
        {
            _type = OCC_TYPE.nCABLEFORK_TWIST;
           
        }


        #endregion

        #region protected methods
        // Unlike the shield renderer, this one also receives the fill pattern.
        protected override R2DChannel CreateNewRndr(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register)
        {
            return new R2DCableForkTwist(segmentInfos, segHatchCfg, fillPattern, register);
        }
        #endregion
    }


    /// <summary>
    /// This class declares the functionality for occurrences that can be the outer-most layer on a nailboard.
    /// </summary>
    public abstract class OccNCableForkTopLayer : OccNCableForkElement
    {
        #region constructor
        public OccNCableForkTopLayer()
        {
           
        }

        public OccNCableForkTopLayer(FlexNailboard nailboard, OccCablesSubpartGraph occTopLayer, Flex2DDrawingInputs inputs)
            : base(nailboard, occTopLayer, inputs)
        {
            
        }
        #endregion


        #region public methods

        /// <summary>
        /// The base paths are gathered first, then the top cable fork is added when one exists. The
        /// HashSet drops the fork if it is already present.
        /// </summary>
        public override void GetAllSubControlPaths(HashSet<IOccNControlPathTableItem> controlPaths)
        {
            base.GetAllSubControlPaths(controlPaths);

            OccNCableFork occ;
            if ((occ = GetTopCableFork()) != null)
            {
                controlPaths.Add(occ);
            }

        }
        #endregion



        #region public properties
        /// <summary>
        /// True when none of this element's master relations is a CableSubComponent relation whose
        /// object is another OccNCableForkElement. An element with no master relations at all
        /// counts as the top layer.
        /// </summary>
        public bool IsTopLayer
        {
            get
            {
                return !ParentOrganizer.GetMasterRelationsOcc(this).Any(
                    rel => rel.Type == RelationType.CableSubComponent 
                    && rel.GetObject() is OccNCableForkElement
                    );
            }
        }
        #endregion
    }
}
