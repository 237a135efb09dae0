/*
 * Represents a light on the nailboard. It sets the light type code, draws with the light symbol
 * and the Light line style, and exposes the rated current and power consumption of its library
 * light as read-only editor properties. Both values come through LightEntity, which casts the base
 * library entity to Light. They are therefore null when no entity is linked or when it has another
 * type. Every constructor calls Initialize after the base constructor, so the type code is set on
 * every creation path.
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
    [SerializedClass("occnlight")]
    public class OccNLight 
    : OccNSpecialComponentBase
    , QUADATO.Harness.ProjectCore.IUVPLight
    {
        public OccNLight()
        {
            Initialize();
        }

        /// <summary>
        /// Builds straight from a designer light, with no drawing inputs or report entries.
        /// </summary>
        public OccNLight(FlexNailboard nailboard,
                                  Designer.SpecialComponents.OccLight light)
            : base(nailboard, light)
        {
            Initialize();
        }

        public OccNLight(FlexNailboard nailboard,
                                  Flex2DDrawingInputs inputs,
                                  Designer.SpecialComponents.OccLight occLight,
                                  List<Report.BaseReportEntry> lightEntries)
            : base(nailboard, inputs, occLight, lightEntries)
        {
            Initialize();
        }


        void Initialize()
        {
            _type = OCC_TYPE.nLIGHT;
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
                // Returns null if the entity is missing, is not a Light, or has no rated current
                // set.
                return LightEntity?.RatedCurrent?.ValueHolder;
            }
        }

        [QUADATO.Harness.Core.Attributes.Editable("pgnConsumption",
                                                "pgdConsumption",
                                                "pgcGeneral",
                                                QUADATO.Harness.Common.UNIT_CLASS.POWER,
                                                true)]
        public ValueHolder PowerConsumption
        {
            get
            {
                // Exposed as PowerConsumption but read from the entity's Consumption value, with
                // the same null fallback.
                return LightEntity?.Consumption?.ValueHolder;
            }
        }
        public override QUADATO.Harness.ProjectCore.SpecialComponentTypeOcc SpecialComponentType
        {
            get 
            {
                return SpecialComponentTypeOcc.Light;
            }
        }

        protected Light LightEntity
        {
            get
            {
                // Using as yields null rather than an exception when the library entity is not a
                // Light.
                return GetLibEntity() as Light;
            }
        }

        protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center,
                                                                        float size,
                                                                        bool spliceView,
                                                                       float lightSize,
                                                                        MathLib.Styling.FlexColor color,
                                                                        bool register)
        {
            // lightSize fills the base's symbol-size slot; rotation is taken from ComputeRotation
            // when the renderable is built.
            return new R2DNLight(center, size, ComputeRotation(), spliceView, lightSize, color, register);
        }

        protected override DisplayConfigurations.Common.SettingItems.Abstract.LineStyleSettingsItem GetNativePointDisplayConfiguration(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration dConf)
        {
            // Lights draw with their own Light line style from the nailboard display
            // configuration.
            return dConf.Light;
        }
    }

}
