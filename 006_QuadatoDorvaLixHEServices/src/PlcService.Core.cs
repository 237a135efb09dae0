// The workers of the PLC service: the export and import of PLC data and assignment lists through
// the host's PLC converters, each handed to the host as a job with what it was asked. Writing the designations back
// needs the connected terminals, which the native-core stand-in does not hold: it refuses.
using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
  public partial class PlcService
  {
    /// <summary>Has the host export the PLC data of the configuration project through the converter into the file.</summary>
    public void ExportData(Project oProject, string strConfigurationProject, string strConverterID, string strLanguage, string strOutputFileName,
      [MarshalAs(UnmanagedType.U1)] bool bOption)
    {
      NativeHEServices.RunJob("PlcExportData", HostObjects.ProjectId(oProject), strConfigurationProject, strConverterID, strLanguage, strOutputFileName, bOption);
    }

    /// <summary>Has the host export the PLC data of the configuration project into the file; converter and language come with the file name's suffix.</summary>
    public void ExportData(Project oProject, string strConfigurationProject, string strOutputFileName, [MarshalAs(UnmanagedType.U1)] bool bOption)
    {
      NativeHEServices.RunJob("PlcExportData", HostObjects.ProjectId(oProject), strConfigurationProject, null, null, strOutputFileName, bOption);
    }

    /// <summary>Has the host import the PLC data of the file through the converter into the project.</summary>
    public void ImportData(Project oProject, string strConverterID, string strLanguage, string strInputFileName, ImportMatch eImportMatch,
      [MarshalAs(UnmanagedType.U1)] bool bOption)
    {
      NativeHEServices.RunJob("PlcImportData", HostObjects.ProjectId(oProject), strConverterID, strLanguage, strInputFileName, eImportMatch, bOption);
    }

    /// <summary>Has the host export the PLC addresses of the CPU and their assigned connection designations.</summary>
    public void ExportAssignmentList(Project oProject, string strConfigurationProject, string strStation, string strCPU, string strLanguage, string strFileName)
    {
      NativeHEServices.RunJob("PlcExportAssignmentList", HostObjects.ProjectId(oProject), strConfigurationProject, strStation, strCPU, strLanguage, strFileName,
        EsFunctionPlacementTools.removeSchemeUsage);
    }

    /// <summary>Has the host import the PLC addresses of the CPU and assign them to connection designations.</summary>
    public void ImportAssignmentList(Project oProject, string strConfigurationProject, string strStation, string strCPU, string strLanguage, string strFileName,
      [MarshalAs(UnmanagedType.U1)] bool bCompByAddress, [MarshalAs(UnmanagedType.U1)] bool bAcceptInvAddr)
    {
      NativeHEServices.RunJob("PlcImportAssignmentList", HostObjects.ProjectId(oProject), strConfigurationProject, strStation, strCPU, strLanguage, strFileName,
        bCompByAddress, bAcceptInvAddr, EsFunctionPlacementTools.removeSchemeUsage);
    }

    /// <summary>Writes the designations of the CPU's connection definition points back to the connected terminals: the stand-in holds no connections and refuses.</summary>
    public Function[] WriteBackConnPointDesignations(Project prj, string strConfigurationProject, string strStation, string sCPUName,
      [MarshalAs(UnmanagedType.U1)] bool bAlsoToConnectedPlugsAndTerminals)
    {
      throw new NotSupportedException("The host's write-back of connection point designations is not available.");
    }
  }
}
