/*
 * Represents a capacitor on the nailboard as a special-component occurrence. Each constructor
 * forwards to OccNSpecialComponentBase and then tags the instance as nCAPACITOR. The read-only
 * editable properties MaxVoltage and Capacity are read through the linked library entity, cast to
 * Capacitor. Drawing builds an R2DNCapacitor that is rotated by the base's ComputeRotation, and
 * its styling comes from the Capacitor entry of the nailboard display configuration.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [SerializedClass("occncapacitor")]
    public class OccNCapacitor : OccNSpecialComponentBase, IUVPCapacitor
    {
        public OccNCapacitor()
            : base()
        {
            Initialize();
        }

        public OccNCapacitor(FlexNailboard nailboard, OccCapacitor capacitor)
            : base(nailboard, capacitor)
        {
            Initialize();
        }

        public OccNCapacitor(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccCapacitor occCapacitor, List<BaseReportEntry> fuseEntries)
            : base(nailboard, inputs, occCapacitor, fuseEntries)
        {
            Initialize();
        }

        /// <summary>
        /// Called at the end of each of the three constructors, after the base constructor has run,
        /// so every instance carries the nCAPACITOR type tag.
        /// </summary>
        private void Initialize()
        {
            _type = OCC_TYPE.nCAPACITOR;
        }

        [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcGeneral", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage
        {
            get
            {
                // The null-conditional chain yields null when there is no library entity, when the
                // entity is not a Capacitor, or when MaxVoltage is unset. The property has no
                // setter, which matches ReadOnly in its attribute.
                return CapacitorEntity?.MaxVoltage?.ValueHolder;
            }
        }

        [Editable(Name = "pgnCapacity", Description = "pgdCapacity", Category = "pgcGeneral", UnitClass = UNIT_CLASS.CAPACITY, ReadOnly = true)]
        public ValueHolder Capacity
        {
            get
            {
                // Same chain as MaxVoltage, so a missing or non-capacitor library entity gives
                // null rather than throwing.
                return CapacitorEntity?.Capacity?.ValueHolder;
            }
        }

        public override SpecialComponentTypeOcc SpecialComponentType
        {
            get { return SpecialComponentTypeOcc.Capacitor; }
        }

        protected Capacitor CapacitorEntity
        {
            get
            {
                // The as-cast turns a library entity of another type into null, which is what lets
                // the two properties above fall back to null.
                return GetLibEntity() as Capacitor;
            }
        }

        protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center, float size, bool spliceView, float capacitorSize, MathLib.Styling.FlexColor color, bool register)
        {
            // The rotation angle comes from the base's ComputeRotation and is passed to the
            // renderable as phi, alongside the centre, size, splice-view flag, capacitor size and
            // colour.
            float phi = ComputeRotation();
            return new R2DNCapacitor(center, size, phi, spliceView, capacitorSize, color, register);
        }

        protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
        {
            // Selects the capacitor-specific line style from the nailboard display configuration.
            return dConf.Capacitor;
        }
    }
}
