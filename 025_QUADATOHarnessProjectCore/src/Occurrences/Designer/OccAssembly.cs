/*
 * Defines two occurrence kinds, assembly and device, which share BaseAssemblyOcc and differ only
 * in the OCC_TYPE their constructors store. Every constructor marks the occurrence independent and
 * sets its type. The organizer-only overloads pass an empty library ID and version 0 to the full
 * constructor, which hands the organizer and library reference to the base class. The attributes
 * register each class under one API name per document kind, and under its own serialization tag.
 */
using System;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrences
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName="OccWsAssembly")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName="OccWdAssembly")]
    [SerializedClass("o3_asm")]
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[]{"P8Exportable", "ExpandPartNr", "HarnessIDSeparation", "UseDrawingInNBCD"})]
    public class OccAssembly : BaseAssemblyOcc, QUADATO.Harness.ProjectCore.IUVPDOccAssembly
    {
        // Sets the same two fields as the other constructors, but without passing any organizer or
        // library reference to the base class.
        public OccAssembly()
        {
            // by default, an assembly is independent
            _independent = true;
            _type = OCC_TYPE.wASSEMBLY;
        }

        // Passes an empty library ID and version 0 to the three-argument constructor.
        public OccAssembly(FlexBaseOrganizer organizer)
            : this(organizer, "", 0)
        { }

        public OccAssembly(FlexBaseOrganizer organizer, string libID, int libVersion) :
            base(organizer, libID, libVersion)
        {
            // Runs after the base constructor, so these two values replace whatever the base class
            // assigned to the same fields.
            _independent = true;
            _type = OCC_TYPE.wASSEMBLY;
        }
    }



    /// <summary>
    /// Occurrences
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName="OccWsDevice")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName="OccWdDevice")]
    [SerializedClass("o3_dev")]
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[]{"P8Exportable", "ExpandPartNr", "HarnessIDSeparation", "UseDrawingInNBCD"})]
    public class OccDevice : BaseAssemblyOcc, QUADATO.Harness.ProjectCore.IUVPDOccDevice
    {
        // Like the assembly constructors, except that the type is wDEVICE; no organizer or library
        // reference is passed on.
        public OccDevice()
        {
            _independent = true;
            _type = OCC_TYPE.wDEVICE;
        }

        // Passes an empty library ID and version 0 to the three-argument constructor.
        public OccDevice(FlexBaseOrganizer organizer)
            : this(organizer, "", 0)
        { }

        public OccDevice(FlexBaseOrganizer organizer, string libID, int libVersion) :
            base(organizer, libID, libVersion)
        {
            // Runs after the base constructor, so independence and the device type replace any
            // values the base class assigned.
            _independent = true;
            _type = OCC_TYPE.wDEVICE;
        }
    }


}
