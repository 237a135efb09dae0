using System;
using QUADATO.Harness.Data;

namespace QUADATO.Harness.Core.Attributes
{
    // Markers of the project-model interfaces whose members the schema code generator writes (the
    // "User Code" regions of IOccFuse, IOccPin, ...). They carry data only; nothing in the program reads them.

    /// <summary>The interface takes part in the project code generation.</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class EProjectGenAttribute : Attribute
    {
    }

    /// <summary>
    /// The schema entity an interface stands for, with the generator's two switches as the callers give
    /// them (every caller passes true, false).
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ESchemaEntityAttribute : Attribute
    {
        public ESchemaEntityAttribute(EntityCustomization entity, bool first, bool second)
        {
            Entity = entity;
            First = first;
            Second = second;
        }

        public EntityCustomization Entity { get; private set; }

        public bool First { get; private set; }

        public bool Second { get; private set; }
    }
}

namespace QUADATO.Harness.Data
{
    /// <summary>
    /// Schema entities whose generated members carry user code (one per customized occurrence interface).
    /// </summary>
    public enum EntityCustomization
    {
        htOCCCAVITYPLUG,
        htOCCCAVITYSEAL,
        htOCCDESIGNERSURFACEPROTECTION,
        htOCCDRAWINGSURFACEPROTECTION,
        htOCCFUSE,
        htOCCLABEL,
        htOCCLIGHT,
        htOCCPIN,
        htOCCPINDESIGNATION,
        htOCCRESISTOR,
        htOCCSHRINKTUBING,
        htOCCSPECIALCOMPONENT,
        htOCCTERMINAL,
        htOCCTIE,
    }
}
