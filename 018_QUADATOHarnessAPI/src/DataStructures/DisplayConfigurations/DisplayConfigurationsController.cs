using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core = QUADATO.Harness.Core;
using CoreEnums = QUADATO.Harness.API.Common.Enums;
using Hpd = QUADATO.Harness.ProjectCore;
using HarnessIO = QUADATO.Harness.IO;
using IO = System.IO;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
	/// <summary>
	/// A base part of a display configuration controller
	/// </summary>
	/// <typeparam name="T">Instance of a <see cref="DisplayConfiguration"/></typeparam>
	public abstract class DisplayConfigurationsController<T> where T : DisplayConfiguration
	{
		//*******************BASE CLASS*******************

		/// <summary>
		/// Gets the type of the display configuration.
		/// </summary>
		/// <returns>Type of the display configuration</returns>
		internal abstract ApiDisplayConfigurationType DisplayConfigurationType { get; }

		/// <summary>
		/// Extension of the file with the import display configuration, for example: ".wiring_aco" for drawings or ".aco" for nailboards.
		/// </summary>
		internal abstract string ImportDisplayConfigurationFileExt { get; }

		/// <summary>
		/// Gets the display configurations.
		/// </summary>
		/// <returns>Display configuration</returns>
		internal abstract List<T> GetDisplayConfigurations();

		/// <summary>
		/// Gets the display configuration set.
		/// </summary>
		/// <returns> Display configuration</returns>
		internal abstract Hpd.DisplayConfigurationSet GetDisplayConfigurationSet();

		/// <summary>
		/// Gets the harness display configuration from the specified id.
		/// </summary>
		/// <param name="id">id of the display configuration</param>
		/// <returns>Harness display configuration</returns>
		internal abstract Hpd.DisplayConfiguration GetHarnessDisplayConfiguration(string id);

		internal DisplayConfigurationsController()
		{
		}

		/// <summary>
		/// Gets the list of all available display configurations.
		/// </summary>
		public IReadOnlyList<T> DisplayConfigurations => new ReadOnlyCollection<T>(GetDisplayConfigurations());

		/// <summary>
		/// Gets or sets the default display configuration from the project.
		/// </summary>
		public T DefaultDisplayConfiguration { get => GetDefaultDisplayConfiguration(); set => SetDefaultDisplayConfiguration(value); }

		/// <summary>
		/// Creates display configuration with default settings and the specified name.
		/// </summary>
		/// <param name="name">Name of the new display configuration</param>
		/// <returns>Created display configuration</returns>
		public T CreateDisplayConfiguration(string name)
		{
			// arguments validation
			Validations.ValidateNonNullOrEmptyArguments(() => new[] { name });

			// Names are compared with ordinal, case-sensitive equality, so "Default" and "default"
			// can both exist.
			if (DisplayConfigurations.Any(c => c.Name == name))
				throw new Exceptions.ArgumentException($"Display configuration with name '{name}' already exists.");

			try
			{
				// Any exception from the project layer is rethrown as an API exception, so callers
				// only ever see API exception types.
				GetDisplayConfigurationSet().Create(name);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}

			// The new entry is looked up again by name because Create returns nothing; names are
			// unique by the check above, so this finds the created one.
			return GetDisplayConfigurations().FirstOrDefault(c => c.Name == name);
		}

		/// <summary>
		/// Clones display configuration with all settings from pattern and with the specified name.
		/// </summary>
		/// <param name="name">Name of the new display configuration</param>
		/// <param name="patternDisplayConfiguration">DisplayConfiguration from which settings fill be copied</param>
		/// <returns>Created display configuration</returns>
		public T CloneDisplayConfiguration(string name, T patternDisplayConfiguration)
		{
			// arguments validation
			Validations.ValidateNonNullOrEmptyArguments(() => new[] { name });
			Validations.ValidateNonNullArguments(() => new[] { patternDisplayConfiguration });

			if (DisplayConfigurations.Any(c => c.Name == name))
				throw new Exceptions.ArgumentException($"Display configuration with name '{name}' already exists.");

			try
			{
				// The clone is made from the project-side object found by ID, not from the API
				// wrapper, so every stored setting is carried over.
				var newConfig = GetHarnessDisplayConfiguration(patternDisplayConfiguration.ID).Clone() as Hpd.DisplayConfiguration;
				// Without a new ID the clone would share the pattern's identity, and lookups or
				// deletion by ID could hit the wrong configuration.
				newConfig.CreateNewID();
				newConfig.Name = name;

				GetDisplayConfigurationSet().AddDisplayConfiguration(newConfig);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}

			return GetDisplayConfigurations().FirstOrDefault(c => c.Name == name);
		}

		/// <summary>
		/// Deletes the specified display configuration from project.
		/// </summary>
		/// <param name="displayConfiguration">DisplayConfiguration to delete</param>
		/// <returns>True, if display configuration was sucessfully deleted</returns>
		/// <exception cref="Exceptions.InternalErrorException">Display configuration not found.</exception>
		public bool DeleteDisplayConfiguration(T displayConfiguration)
		{
			// arguments validation
			Validations.ValidateNonNullArgument(() => new[] { displayConfiguration });

			// At least one configuration of this type must always remain; the check runs before
			// the lookup, so even an unknown configuration is refused when only one is left.
			if (DisplayConfigurations.Count() <= 1)
				throw new OperationFailedException("Cannot delete the last display configuration. Project must contain at least one display configuration for each type of drawing.");

			var hpdDisplayConfiguration = GetHarnessDisplayConfiguration(displayConfiguration.ID);

			// A configuration that was already deleted or belongs to another project gives null
			// here and is reported as an internal error.
			if (hpdDisplayConfiguration == null)
				throw new InternalErrorException("Display configuration (ID=" + displayConfiguration.ID + ") not found.");

			bool successfullyDeleted = false;
			try
			{
				// A false result from the set is passed on to the caller unchanged, rather than
				// thrown.
				successfullyDeleted = GetDisplayConfigurationSet().RemoveStyle(hpdDisplayConfiguration);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}

			return successfullyDeleted;
		}

		/// <summary>
		/// Imports the display configuration from the specified file to current project.
		/// </summary>
		/// <param name="path">Full path to the import display configuration file</param>
		/// <returns>Imported display configuration</returns>
		public T ImportDisplayConfiguration(string path)
		{
			// arguments validation
			Validations.ValidateNonNullOrEmptyArguments(() => new[] { path });

			if (!System.IO.File.Exists(path))
				throw new Exceptions.FileNotFoundException($"Import display configuration file not found. Path: '{path}'");

			// The extension must equal the type-specific one exactly, so a file made for the other
			// configuration type is refused before parsing.
			if (HarnessIO.FlexIOBase.GetExtension(path) != ImportDisplayConfigurationFileExt)
				throw new Exceptions.FileExtensionException($"Import display configuration file has wrong extension. Use file with '*.{ImportDisplayConfigurationFileExt}' extension.");

			Hpd.DisplayConfiguration config = null;

			try
			{
				config = Hpd.DisplayConfiguration.ImportFromFile(path, (QUADATO.Harness.ProjectCore.DisplayConfigurationTypes)DisplayConfigurationType);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}

			// A failed parse may return null without throwing; that case gets its own error.
			if (config == null)
				throw new OperationFailedException($"Import display configuration failed. File: {path}");

			try
			{
				// A fresh ID stops an import of an exported copy from clashing with the
				// configuration it came from.
				config.CreateNewID();

				// modify the configuration name and find a unique name
				config.Name = FindImportedConfigName(config.Name);

				GetDisplayConfigurationSet().AddDisplayConfiguration(config);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}

			// The config's name was made unique above, so this lookup returns the imported entry.
			return GetDisplayConfigurations().FirstOrDefault(c => c.Name == config.Name);
		}

		/// <summary>
		/// Exports the display configuration to the specified folder.
		/// </summary>
		/// <param name="displayConfiguration">Display configuration to export</param>
		/// <param name="directoryPath">Full path to the output directory</param>
		/// <param name="customFileName">The user file name</param>
		/// <returns>Full path to the export file</returns>
		public string ExportDisplayConfiguration(T displayConfiguration, string directoryPath, string customFileName = null)
		{
			// arguments validation
			Validations.ValidateNonNullArguments(() => new[] { displayConfiguration });
			Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });

			// With no custom file name the configuration's name is used, so the file normally
			// matches what the user sees.
			string filePath = GetExportFilePath(directoryPath, customFileName ?? displayConfiguration.Name);
			var config = GetHarnessDisplayConfiguration(displayConfiguration.ID);

			bool successfullyExported = false;

			try
			{
				// An existing file at the same path is passed straight to SaveToFile with no check
				// for overwriting.
				successfullyExported = Hpd.DisplayConfiguration.SaveToFile(filePath, config);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}

			if (successfullyExported == false)
				throw new OperationFailedException($"Export display configuration '{displayConfiguration.Name}' failed.");

			return filePath;
		}

		internal Hpd.FlexProject CurrentProject
		{
			get
			{
				// Read on every access, so a project closed after this controller was built makes
				// the access throw rather than give a stale project.
				var project = Hpd.FlexProject.CurrentProject;
				if (project == null)
					throw new ProjectClosedException("Project is closed.");
				return project;
			}
		}

		private T GetDefaultDisplayConfiguration()
		{
			var defaultConfiguration = GetDisplayConfigurationSet().DefaultDisplayConfiguration;

			if (defaultConfiguration == null)
				return null;

			// The set stores a GUID-based ID while wrappers expose a string, so the ID is
			// converted to text before comparing.
			return DisplayConfigurations.FirstOrDefault(c => c.ID == defaultConfiguration.ID.ToString());
		}

		private void SetDefaultDisplayConfiguration(T displayConfiguration)
		{
			Validations.ValidateNonNullArgument(() => new[] { displayConfiguration });

			// A fresh GUIDVer is built from the wrapper's GUID and version, so the set never holds
			// the wrapper's own object.
			var propDefaultDisplayConfigurationSetId = new Core.Common.GUIDVer(displayConfiguration.GuidVer.GUID, displayConfiguration.GuidVer.Version);

			GetDisplayConfigurationSet().DefaultDisplayConfigurationId = propDefaultDisplayConfigurationSetId;
		}

		/// <summary>
		/// Gives the first free name as name, name_1, name_2 and so on; with "A" and "A_1" taken it
		/// returns "A_2".
		/// </summary>
		private string FindImportedConfigName(string importedConfigName)
		{
			var sugName = importedConfigName;
			var counter = 0;

			do
			{
				// The list is fetched again on each pass, so every try is checked against the
				// current set.
				if (GetDisplayConfigurations().Any(c => c.Name == sugName) == false)
					break;

				counter++;
				sugName = importedConfigName + "_" + counter;
			} while (true);

			return sugName;
		}

		private string GetExportFilePath(string directoryPath, string fileName)
		{
			if (!HarnessIO.FlexIOBase.DirExists(directoryPath))
				throw new DirectoryNotFoundException(directoryPath);

			string filePath;
			// Any extension the user gave is replaced: "cfg.txt" becomes "cfg" plus the type
			// extension, while "cfg" has it added.
			if (!string.IsNullOrEmpty(HarnessIO.FlexIOBase.GetExtension(fileName)))
				filePath = HarnessIO.FlexIOBase.ChangeExtension(fileName, ImportDisplayConfigurationFileExt);
			else
				filePath = HarnessIO.FlexIOBase.AddExtension(fileName, ImportDisplayConfigurationFileExt);

			return HarnessIO.FlexIOBase.BuildPath(directoryPath, filePath);
		}
	}
}
