/*
 * Loads platform project data from an exchange file and turns it into sorted panel view models
 * held on a FlexDesigner. GetPlatformProjectLoaderInstance checks the path and picks a loader for
 * the chosen exchange type. LoadDataForPanel can reload from disk first: it stores the new
 * imported objects, then rebuilds the panel data models by merging the old models with the old and
 * new object lists. It then filters, trims and links those models before adapting and sorting
 * them. Imported objects and panel models live on org.PlatformData and are replaced as whole
 * lists, not edited in place.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;
using System.Collections.Generic;
using System;
using System.Linq;
using QUADATO.Harness.PlatformCore.ImportParser;
using QUADATO.Harness.PlatformCore.PlatformApi;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel
  {
  /// <summary>
  /// 파일 import에 대한 data의 sourcing 작화 PlatformProjectLoader
  /// </summary>
  public static class PlatformProjectLoader
    {
    /// <summary>
    /// Returns null when the path fails validation or the exchange type has no loader.
    /// </summary>
    public static PlatformObjects LoadProjectData(string projectPath, P8ExchangeFileType selectedExchangeFileType )
      {
      IPlatformProject platformProjectLoader = GetPlatformProjectLoaderInstance(projectPath, null, selectedExchangeFileType);
      return platformProjectLoader?.LoadPlatformProjectData(projectPath);
      }
    /// <summary>
    /// quadatoBinaryPath is only used for ELK_ELL, where it is set on the shared bridge instance.
    /// </summary>
    public static ProjectImportFilter LoadDataForFiltering(string projectPath, string quadatoBinaryPath, P8ExchangeFileType selectedExchangeFileType)
      {
      IPlatformProject platformProjectLoader = GetPlatformProjectLoaderInstance(projectPath, quadatoBinaryPath, selectedExchangeFileType);
      return platformProjectLoader?.LoadImportFilter(projectPath);
      }
    /// <summary>
    /// Yields null for any organizer that is not a FlexDesigner; the setter below silently does
    /// nothing in that case.
    /// </summary>
    public static ProjectImportSettings GetProjectImportSettings(this FlexBaseOrganizer org) => (org as FlexDesigner)?.PlatformData.P8ProjectImportSettings;
    public static void SetProjectImportSettings(this FlexBaseOrganizer org, ProjectImportSettings projectImport)
      {
      var designer = org as FlexDesigner;
      if (designer != null)
        designer.PlatformData.P8ProjectImportSettings = projectImport;
      }
    /// <summary>
    /// A null or empty path is rejected before the type is resolved. Otherwise the file must exist
    /// and its resolved type must equal the selected one.
    /// </summary>
    public static bool IsProjectPathValid(string projectPath, P8ExchangeFileType selectedExchangeFileType)
      {
      if (projectPath.IsNullOrEmpty())
        return false;
      P8ExchangeFileType exchangeFileType = P8ExchangeTypeResolver.GetType(projectPath);
      return IOTools.Exists(projectPath) && exchangeFileType == selectedExchangeFileType;
      }
    public static void SaveProjectData(FlexDesigner org, PlatformObjects platformData)
      {
      // A failed or skipped load clears the imported objects to an empty list instead of leaving
      // null.
      org.PlatformData.P8ImportedObjects = platformData != null
        ? platformData.GetAllSupportedFunctionsAndConnections()
        : new P8ObjectBaseList();
      }
    public static void SaveDataModel(FlexDesigner org, List<DeviceGridViewModelBase> viewModels)
      {
      // View models without a data model are dropped.
      SaveDataModel(org, viewModels.Select((DeviceGridViewModelBase vm) => vm.DataModel)
                                   .Where((BaseLine data) => data != null)
                                   .ToList());
      }
    public static void SaveDataModel(FlexDesigner org, List<BaseLine> dataModels)
      {
      org.PlatformData.P8PanelDataModels = new P8DataModelList(dataModels);
      }
    /// <summary>
    /// With reloadPlatformData false, the stored panel models are reused as they are.
    /// importSettings must be non-null either way, because its filter is read below.
    /// </summary>
    public static List<DeviceGridViewModelBase> LoadDataForPanel(FlexDesigner org, ProjectImportSettings importSettings, bool reloadPlatformData)
      {
      var data = org.PlatformData;
      if (reloadPlatformData)
        {
        // Both lists are captured before SaveProjectData and SaveDataModel replace them, so the
        // updater can compare old against new.
        P8ObjectBaseList oldData = data.P8ImportedObjects;
        P8DataModelList oldDataModels = data.P8PanelDataModels;

        PlatformObjects newData = LoadProjectData(importSettings.ImportPath, importSettings.ExchangeFileType);
        SaveProjectData(org, newData);

        P8ObjectBaseList savedData = data.P8ImportedObjects;
        var searcher = new PlatformDataSearcher(org);
        SaveDataModel(org, GetUpdatedDataModels(searcher, oldData, savedData, oldDataModels, importSettings));
        }

      // Flags must be set before filtering, since FilterDataModelsByFilterFlag selects by those
      // flags.
      DataFilter.SetupFilterFlag(data.P8PanelDataModels, importSettings.ImportFilter);
      List<BaseLine> dataModels = DataFilter.FilterDataModelsByFilterFlag(data.P8PanelDataModels).ToList();
      // Main-article models keep every child line except other MainArticleLine entries.
      dataModels.Where(b => b.ImportType == ImportType.MainArticle).ForEach(b => b.SetChildrenLines(b.GetChildrenLines().WhereNot(line => line is MainArticleLine)));
      DataModelRelationExtender.ExtendRelations(dataModels);

      var adaptor = new ViewModelAdaptor();
      var sorter = new ViewModelSorter(true);
      IEnumerable<DeviceGridViewModelBase> viewModels = adaptor.Adapt(dataModels);
      return new List<DeviceGridViewModelBase>(sorter.SortViewModels(viewModels));
      }

    /// <summary>
    /// Each ELK_ELL call returns the same singleton, so the last binary path set wins. Each
    /// ELE_HPDEX call gets a fresh parser.
    /// </summary>
    private static IPlatformProject GetPlatformProjectLoaderInstance(string projectPath, string quadatoBinaryPath, P8ExchangeFileType selectedExchangeFileType)
      {
      if (!IsProjectPathValid(projectPath, selectedExchangeFileType))
        return null;

      if (selectedExchangeFileType == P8ExchangeFileType.ELK_ELL)
        {
        Singleton<PlatformBridgeApi>.Instance.SetQuadatoBinPath(quadatoBinaryPath);
        return Singleton<PlatformBridgeApi>.Instance;
        }

      if (selectedExchangeFileType == P8ExchangeFileType.ELE_HPDEX)
        {
        return new P8ImportParser();
        }

      return null;
      }

    private static List<BaseLine> GetUpdatedDataModels(
      PlatformDataSearcher searcher, 
      P8ObjectBaseList oldData,
      P8ObjectBaseList newData, 
      P8DataModelList olDataModels,
      ProjectImportSettings importSettings)
      {
      // Gives a null ID when the searcher finds no occurrence for a line.
      Func<BaseLine, string> lineIdGetter = line => searcher.FindOccurrence(line)?.ID;
      var updater = new DataModelUpdater(olDataModels, oldData, newData, lineIdGetter, importSettings);
      return new List<BaseLine>(updater.Update());
      }
    }
  }
