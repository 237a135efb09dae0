/*
 * Holds one Boolean flag per occurrence kind, all true by default, and turns the enabled flags
 * into runtime types by reflection. GetCompareTypes maps each true Boolean property to a type
 * named after it, so a flag's name must equal the type name without the OccN prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer {
    public class CompareObjects {
        public bool Harness  { get; set; } = true;
        public bool Loom     { get; set; } = true;
        public bool WrapTape { get; set; } = true;
        public bool FlexTubing { get; set; } = true;
        public bool SurfaceProtection { get; set; } = true;
        public bool BraidedSleeve { get; set; } = true;
        public bool ShrinkTubing { get; set; } = true;
        public bool Bundle { get; set; } = true;
        public bool Twist { get; set; } = true;
        public bool Cable { get; set; } = true;
        public bool FlatCable { get; set; } = true;
        public bool Wire { get; set; } = true;
        public bool ControlPoint { get; set; } = true;
        public bool SpecialComponentBase { get; set; } = true;
        public bool TiePoint { get; set; } = true;
        public bool LabelPoint { get; set; } = true;
        public bool LeadingPart { get; set; } = true;
        public bool LeadingGrommet { get; set; } = true;
        public bool LeadingClip { get; set; } = true;
        public bool Connector { get; set; } = true;
        public bool Loop { get; set; } = true;

        public Type[] GetCompareTypes() {
            List<Type> types = new List<Type>();
            PropertyInfo[] props = GetType().GetProperties();
            foreach (PropertyInfo prop in props) {
                // Every public Boolean property of the instance is checked, so any added bool
                // property also triggers a type lookup; the order follows GetProperties, which is
                // not guaranteed.
                if (prop.PropertyType.Name == "Boolean" && (bool)prop.GetValue(this)) {
                    // For example, Wire set to true looks up
                    // QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNWire; Type.GetType
                    // returns null for a name it cannot resolve, and that null is still added.
                    types.Add(Type.GetType("QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccN" + prop.Name));
                }
            }

            return types.ToArray();
        }
    }
}
