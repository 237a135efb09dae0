using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Uvp;
using System;
using System.Diagnostics.Contracts;
using static QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Uv Processor that allows transform input Boolean value to the opposite value.
    /// </summary>
    [UvpUvProcessor("BoolToBoolUvProc", "BoolToBoolUvProcName", "BoolToBoolUvProcDescr", "Project", typeof(bool), typeof(bool))]
    public class UvBoolToBoolProcessor : UvProcessor
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public UvBoolToBoolProcessor()
        {
        }

        /// <summary>
        /// Clones a copy of this object for use with another component or container composition.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public override UvProcessor Clone()
        {
            // The processor has no settings, so a fresh instance is a full copy.
            return new UvBoolToBoolProcessor();
        }

        /// <summary>
        /// Gets a value that indicates whether this processor fully initializes the resulting designator,
        /// so no other Uv processors are needed.
        /// </summary>
        public override System.Boolean IsValid => true;

        /// <summary>
        /// Process the input valued according to this processor rule.
        /// </summary>
        /// <param name="Value">Input value that should be processed.</param>
        /// <returns>Processed value, that can be used as an output.</returns>
        public bool Process(bool Value)
        {
            return !Value;
        }

        /// <summary>
        /// Process the input valued according to this processor rule.
        /// </summary>
        /// <param name="Value">Input value that should be processed.</param>
        /// <returns>Processed value, that can be used as an output.</returns>
        public override object Process(object Value)
        {
            // The input must be a boxed bool. Null or any other type throws when it is unboxed.
            Boolean input = (Boolean)Value;

            return Process(input);
        }

        /// <summary>
        /// Gets the control that will enable adjustment of this processor.
        /// </summary>
        /// <returns>Control to adjust this processor.</returns>
        public override UvProcessorControl GetControl()
        {
            return new BoolToBoolControl();
        }
    }
}
