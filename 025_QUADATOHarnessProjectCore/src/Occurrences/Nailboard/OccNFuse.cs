/*
 * Represents a fuse on the nailboard. It sets the fuse type code, draws with the fuse symbol and
 * the Fuse line style, and exposes the rated current and response time of its library fuse as
 * read-only editor properties. Both values are read through FuseEntity, which casts whatever
 * library entity the base returns. They are therefore null when no entity is linked or when that
 * entity is not a Fuse. Every constructor calls Initialize after the base constructor, so the type
 * code is set however the object is created.
 */
using System.Collections.Generic;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [SerializedClass("occnfuse")]
    public class OccNFuse 
    : OccNSpecialComponentBase
    , QUADATO.Harness.ProjectCore.IUVPFuse
    {
        public OccNFuse()
        {
            Initialize();
        }

        /// <summary>
        /// Builds straight from a designer fuse, with no drawing inputs or report entries.
        /// </summary>
        public OccNFuse(FlexNailboard nailboard,
                                  Designer.SpecialComponents.OccFuse fuse)
            : base(nailboard, fuse)
        {
            Initialize();
        }

        public OccNFuse(FlexNailboard nailboard,
                                  Flex2DDrawingInputs inputs,
                                  Designer.SpecialComponents.OccFuse occFuse,
                                  List<Report.BaseReportEntry> fuseEntries)
            : base(nailboard, inputs, occFuse, fuseEntries)
        {
            Initialize();
        }


        void Initialize()
        {
            _type = OCC_TYPE.nFUSE;
        }

        [QUADATO.Harness.Core.Attributes.Editable("pgnRatedCurrent",
                                                "pgdRatedCurrent",
                                                "pgcGeneral",
                                                QUADATO.Harness.Common.UNIT_CLASS.CURRENT,
                                                true)]
        public ValueHolder RatedCurrent
        {
            get 
            {
                // The null-conditional chain returns null if the entity is missing, is not a Fuse,
                // or has no rated current.
                return FuseEntity?.RatedCurrent?.ValueHolder;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable("pgnResponseTime",
                                                "pgdResponseTime",
                                                "pgcGeneral",
                                                QUADATO.Harness.Common.UNIT_CLASS.TIME,
                                                true)]
        public ValueHolder TimeToRespond
        {
            get
            {
                // Shown in the editor as response time, backed by the entity's TimeToRespond; it
                // falls back to null in the same way.
                return FuseEntity?.TimeToRespond?.ValueHolder;
            }
        }


       
        public override QUADATO.Harness.ProjectCore.SpecialComponentTypeOcc SpecialComponentType
        {
            get
            {
                return SpecialComponentTypeOcc.Fuse;
            }
        }

        protected Fuse FuseEntity
        {
            get
            {
                // Using as gives null rather than an exception when the library entity is of
                // another type.
                return GetLibEntity() as Fuse;
            }
        }

             protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center,
                                                                        float size,
                                                                        bool spliceView,
                                                                       float fuseSize,
                                                                        MathLib.Styling.FlexColor color,
                                                                        bool register)
        {
            // fuseSize fills the base's symbol-size slot and is passed to the fuse renderable with
            // the computed rotation.
            return new R2DNFuse(center, size, ComputeRotation(),  spliceView, fuseSize, color, register);
        }
      

        protected override DisplayConfigurations.Common.SettingItems.Abstract.LineStyleSettingsItem GetNativePointDisplayConfiguration(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration dConf)
        {   
            return dConf.Fuse;
        }
    }

}
