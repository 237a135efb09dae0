// The workers of the services in Backup.win.cs: the checks run by the host over a project, its
// pages, installation spaces or parts-database items; devices interconnected; device list items created; terminal
// strips corrected; the change-information operation mode restored.
using System.Collections;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.MasterData;

namespace Quadato.DorvaLix.HEServices
{
  public partial class ChangeInfoService
  {
    public partial class ChangeInfoServiceHelper
    {
      /// <summary>Sets the host's change-information operation mode back to the one the helper kept.</summary>
      internal unsafe void RestoreOperationMode()
      {
        NativeHEServices.RestoreChangeInfoMode(m_pHelper);
      }
    }
  }

  public partial class Check
  {
    public void VerifyProject(string strFullLinkFileName, string strVerificationScheme)
    {
      NativeEServices.RunInspection(HostObjects.ProjectId(strFullLinkFileName), false);
    }

    public void VerifyProject(Project oProject, string strVerificationScheme)
    {
      NativeEServices.RunInspection(HostObjects.ProjectId(oProject), false);
    }

    /// <summary>Runs the checks over the pages and the objects placed on them.</summary>
    public unsafe void VerifyPages(ArrayList colPages, string strVerificationScheme)
    {
      if (colPages.Count == 0)
        return;
      verifyWithin(HostObjects.ProjectId(((Page)colPages[0]).Project), colPages);
    }

    /// <summary>Runs the checks over the installation spaces and the objects placed in them.</summary>
    public void VerifyInstallationSpace(IEnumerable<Quadato.DorvaLix.DataModel.E3D.InstallationSpace> colInstallationSpaces, string strVerificationScheme)
    {
      List<Quadato.DorvaLix.DataModel.E3D.InstallationSpace> spaces = new List<Quadato.DorvaLix.DataModel.E3D.InstallationSpace>(colInstallationSpaces);
      if (spaces.Count == 0)
        return;
      verifyWithin(HostObjects.ProjectId(spaces[0].Project), spaces);
    }

    /// <summary>The inspection over the containers and the objects they hold (at any depth).</summary>
    private unsafe void verifyWithin(ushort nProjectId, IEnumerable containers)
    {
      HashSet<ObjectState> within = new HashSet<ObjectState>();
      foreach (StorableObject container in containers)
        within.Add(NativeDataModel.Object(Handle.Fetch(container)));
      NativeEServices.RunInspection(nProjectId, false, obj =>
      {
        for (ObjectState current = obj; current != null; current = current.Parent)
          if (within.Contains(current))
            return true;
        return false;
      });
    }

    /// <summary>Runs the parts checks over the items; their messages go to the project.</summary>
    private void internalVerifyMDPartsDatabaseItems(Project oProject, IEnumerable<MDPartsDatabaseItem> oItems, string strVerificationScheme, bool bVerifyCompletedMessagesOnly)
    {
      NativeEServices.RunPartInspection(HostObjects.ProjectId(oProject), oItems, bVerifyCompletedMessagesOnly);
    }

    /// <summary>Runs the parts checks over the parts selected in the parts management.</summary>
    public void VerifyMDPartsDatabaseItems(Project oProject, string strVerificationScheme, bool bVerifyCompletedMessagesOnly)
    {
      internalVerifyMDPartsDatabaseItems(oProject, new MDPartsManagement().GetSelectedPartDatabaseItems(true), strVerificationScheme, bVerifyCompletedMessagesOnly);
    }
  }

  public partial class ConnectionService
  {
    /// <summary>
    /// Connects each source pin with the target pin at the same place in the lists (the connections name the
    /// connection definition, when one is given). The new connections.
    /// </summary>
    public unsafe Connection[] InterconnectDevices(ArrayList arrPinsSource, ArrayList arrPinsTarget, Function oConnectionDefinition)
    {
      List<Connection> connections = new List<Connection>();
      for (int i = 0; i < arrPinsSource.Count && i < arrPinsTarget.Count; i++)
      {
        Pin start = (Pin)arrPinsSource[i];
        Connection connection = (Connection)HostObjects.Create(HostObjects.ProjectId(start.ParentFunction.Project), InternalTypeIds.TypeIds.Connection,
          "Start", start, "End", arrPinsTarget[i], "Definition", oConnectionDefinition);
        connections.Add(connection);
      }
      return connections.ToArray();
    }
  }

  public partial class DeviceService
  {
    /// <summary>Creates an item of the part (and variant, when one is given) in the project's device list.</summary>
    public DeviceListEntry CreateDeviceListItem(Project oProject, string strPartNumber, string strVariant)
    {
      DeviceListEntry entry = (DeviceListEntry)HostObjects.Create(HostObjects.ProjectId(oProject), InternalTypeIds.TypeIds.DeviceListEntry);
      entry.Properties.DEVICELISTENTRY_PARTNR = strPartNumber;
      if (!string.IsNullOrEmpty(strVariant))
        entry.Properties.DEVICELISTENTRY_VARIANT = strVariant;
      return entry;
    }

    public void CorrectTerminalStrips(Quadato.DorvaLix.DataModel.EObjects.Terminal[] arrTerminals, bool bAllowMultiDesignations, bool bAddMissingStripDefs,
                                      bool bSwapNumberOftargets, bool bRemoveUnusedStripDefs)
    {
      if (arrTerminals.Length == 0)
        return;
      NativeHEServices.RunJob("CorrectTerminalStrips", HostObjects.ProjectId(arrTerminals[0].Project), HostObjects.ObjectIds(arrTerminals),
        bAllowMultiDesignations, bAddMissingStripDefs, bSwapNumberOftargets, bRemoveUnusedStripDefs);
    }

    public void CorrectTerminalStrips(Project oProject, bool bAllowMultiDesignations, bool bAddMissingStripDefs, bool bSwapNumberOftargets, bool bRemoveUnusedStripDefs)
    {
      NativeHEServices.RunJob("CorrectTerminalStrips", HostObjects.ProjectId(oProject), null,
        bAllowMultiDesignations, bAddMissingStripDefs, bSwapNumberOftargets, bRemoveUnusedStripDefs);
    }
  }
}
