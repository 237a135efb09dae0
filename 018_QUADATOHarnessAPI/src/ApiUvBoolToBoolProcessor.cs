using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.UvProcessors;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Converts boolean input to boolean output.    
    /// </summary>
    public class ApiUvBoolToBoolProcessor : ApiUvProcessor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiUvBoolToBoolProcessor"/> class.
        /// </summary>        
        public ApiUvBoolToBoolProcessor() : base()
        {
        }

        /// <summary>
        /// The input and output types tell callers which value kinds this converter accepts and
        /// produces.
        /// </summary>
        internal override Type InputType => typeof(bool);

        internal override Type OutputType => typeof(bool);

        /// <summary>
        /// The core converter has no settings, so a new one is created on each call.
        /// </summary>
        internal override UvProcessor ToHarnessProcessor() => new UvBoolToBoolProcessor();
    }
}
