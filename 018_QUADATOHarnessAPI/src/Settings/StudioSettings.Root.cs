/*
 * The root of the public settings API: a single shared object that hands out lazily created
 * section objects and exposes a few settings of its own. All of them read from and write to the
 * core StudioSettings singleton. Each section receives this object so its setters can call
 * AfterChangeSettings after a write. Simple values are converted between core and API property
 * types on each access, while AutoBackup and Plugins return fresh wrappers whose change events
 * feed the new state back through private setters. Save and Reset pass straight through to the
 * core singleton.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using System.Linq;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
/// <summary>	Studio settings.</summary>
public class StudioSettings
{
	private SDataExchange _DataExchange;
	/// <summary>
	/// Each section getter creates its object on first access and caches it, so later reads return
	/// the same instance. Sections keep no values, so caching only avoids rebuilding them.
	/// </summary>
	public SDataExchange DataExchange
	{
		get
		{
			if (this._DataExchange == null)
			{
				this._DataExchange = new SDataExchange(this);
			}
			return _DataExchange;
		}
	}


	private SGeneral _General;

	/// <summary>	Gets the general.</summary>
	public SGeneral General
	{
		get
		{
			if (this._General == null)
			{
				this._General = new SGeneral(this);
			}
			return _General;
		}
	}


	private SDefaults _Defaults;

	/// <summary>	Gets the defaults.</summary>
	public SDefaults Defaults
	{
		get
		{
			if (this._Defaults == null)
			{
				this._Defaults = new SDefaults(this);
			}
			return _Defaults;
		}
	}


	private SWorkspaceWorkdesk _WorkspaceWorkdesk;

	/// <summary>	Gets the workspace workdesk.</summary>
	public SWorkspaceWorkdesk WorkspaceWorkdesk
	{
		get
		{
			if (this._WorkspaceWorkdesk == null)
			{
				this._WorkspaceWorkdesk = new SWorkspaceWorkdesk(this);
			}

			return _WorkspaceWorkdesk;
		}
	}


	private SNailboardCableDrawing _NailboardCableDrawing;

	/// <summary>	Gets the nailboard cable drawing.</summary>
	public SNailboardCableDrawing NailboardCableDrawing
	{
		get
		{
			if (this._NailboardCableDrawing == null)
			{
				this._NailboardCableDrawing = new SNailboardCableDrawing(this);
			}
			return _NailboardCableDrawing;
		}
	}


	private SWorkspace _Workspace;

	/// <summary>	Gets the workspace.</summary>
	public SWorkspace Workspace
	{
		get
		{
			if (this._Workspace == null)
			{
				this._Workspace = new SWorkspace(this);
			}
			return _Workspace;
		}
	}


	private SCableDrawing _CableDrawing;

	/// <summary>	Gets the cable drawing.</summary>
	public SCableDrawing CableDrawing
	{
		get
		{
			if (this._CableDrawing == null)
			{
				this._CableDrawing = new SCableDrawing(this);
			}
			return _CableDrawing;
		}
	}


	private SWorkdesk _Workdesk;

	/// <summary>	Gets the workdesk.</summary>
	public SWorkdesk Workdesk
	{
		get
		{
			if (this._Workdesk == null)
			{
				this._Workdesk = new SWorkdesk(this);
			}
			return _Workdesk;
		}
	}


	private SNailboard _Nailboard;

	/// <summary>	Gets the nailboard.</summary>
	public SNailboard Nailboard
	{
		get
		{
			if (this._Nailboard == null)
			{
				this._Nailboard = new SNailboard(this);
			}
			return _Nailboard;
		}
	}


	private SReport _Report;

	/// <summary>	Gets the report.</summary>
	public SReport Report
	{
		get
		{
			if (this._Report == null)
			{
				this._Report = new SReport(this);
			}
			return _Report;
		}
	}


	private SStudioPaths _StudioPaths;

	/// <summary>	Gets the studio paths.</summary>
	public SStudioPaths StudioPaths
	{
		get
		{
			if (this._StudioPaths == null)
			{
				this._StudioPaths = new SStudioPaths(this);
			}
			return _StudioPaths;
		}
	}


	/// <summary>	Gets or sets full pathname of the translation dictionary file.</summary>
	public TextProperty TranslationDictionaryPath
	{
		get { return (TextProperty) CoreStudioSettings.Instance.TranslationDictionaryPath; }
		set
		{
			try
			{
				CoreStudioSettings.Instance.TranslationDictionaryPath = (string)value.Value;
				this.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the hide obsolete parts.</summary>
	public BooleanProperty HideObsoletePart
	{
		get { return (BooleanProperty) CoreStudioSettings.Instance.HideObsoletePart; }
		set
		{
			try
			{
				CoreStudioSettings.Instance.HideObsoletePart = (bool)value.Value;
				this.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets a value indicating whether to suppress warning when reloading project.</summary>
	public BooleanProperty SuppressWarningWhenReloadingProject
	{
		// The API name differs from the core name: this property reads and writes the core
		// HideModifyDlg flag.
		get { return (BooleanProperty) CoreStudioSettings.Instance.HideModifyDlg; }
		set
		{
			try
			{
				CoreStudioSettings.Instance.HideModifyDlg = (bool)value.Value;
				this.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the maximum entries in project history.</summary>
	public IntegerProperty MaxEntriesInProjectHistory
	{
		get { return (IntegerProperty) CoreStudioSettings.Instance.ProjectHistoryMaxItems; }
		set
		{
			try
			{
				// NumVal is converted with an explicit int cast inside the try block, so a failed
				// conversion is resolved like any other error.
				CoreStudioSettings.Instance.ProjectHistoryMaxItems = (int)value.GetValueHolder().NumVal;
				this.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the automatic backup.</summary>
	public AutoBackupSettings AutoBackup
	{
		get
		{
			// Same write-back pattern as the program parameters: an edit to the returned wrapper
			// raises PropertyChanged, and the handler passes the wrapper to the private setter,
			// which stores it through ToHpd.
			var apiProp = new AutoBackupSettings(CoreStudioSettings.Instance.AutoBackup);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.AutoBackup = sender as AutoBackupSettings;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.AutoBackup = value.ToHpd();
				this.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}

	// Singleton pattern
	private StudioSettings()
	{
	}

	private static StudioSettings _instance;


	internal static StudioSettings Instance
	{
		get
		{
			// The private constructor makes this getter the only way to obtain the object.
			// Example: the first read finds _instance null and stores a new object; every later
			// read returns that same object.
			if (_instance == null)
			{
				var temp = new StudioSettings();
				if (_instance == null)
				{
					_instance = temp;
				}
			}

			return _instance;
		}
	}

	/// <summary>	Gets or sets the plugins.</summary>
	public ApiPluginSettings Plugins
	{
		get
		{
			var ret = new BindingList<ApiPluginItem>();
			try
			{
				// Projects each core plugin entry into an ApiPluginItem, casting every module to
				// ApiHpDModule, and collects the results in a new BindingList for the caller to
				// edit. The core container changes only when a change event reaches the private
				// setter.
				ret = new BindingList<ApiPluginItem>(
					CoreStudioSettings.Instance.PluginSettingsContainer
					.Select(p => new ApiPluginItem(p.Path, p.Name, p.Enabled, p.Version,
						p.Modules.Select(val => (ApiHpDModule)val).ToList(), p.Image)).ToList());
				ret.RaiseListChangedEvents = true;
				// List edits reach the core settings through ChangePluginsProperties. Example:
				// with two plugins in the core container, removing one item raises ListChanged
				// with the list as sender. OnChange then wraps the one-item list in a new
				// ApiPluginSettings, and the setter stores it through ToHpd.
				ret.ListChanged += ChangePluginsProperties;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}

			var apiProp = new ApiPluginSettings(ret);
			// Property changes on the wrapper also go through OnChange, which casts the sender to
			// BindingList<ApiPluginItem> and gets null for any other sender type.
			apiProp.PropertyChanged += OnPropertyChange;
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.PluginSettingsContainer = value.ToHpd();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}

	/// <summary>	Saves this object.</summary>
	public void Save()
	{
		// None of the setters calls this method, so a caller must call Save explicitly for
		// SaveSingleton to run.
		CoreStudioSettings.Instance.SaveSingleton(true);
	}

	/// <summary>	Resets this object.</summary>
	public void Reset()
	{
		// The cached section objects stay usable after a reset because they read the core
		// singleton on every access.
		CoreStudioSettings.Instance.Reset();
	}

	/// <summary>
	/// Every setter in the settings classes calls this right after writing a core value, except the
	/// Plugins setter.
	/// </summary>
	internal void AfterChangeSettings()
	{
	}

	private void ChangePluginsProperties(object sender, ListChangedEventArgs e)
	{
		this.OnChange(sender);
	}

	private void OnPropertyChange(object sender, PropertyChangedEventArgs e)
	{
		this.OnChange(sender);
	}

	/// <summary>
	/// Rebuilds the plugin settings from the changed list and assigns them through the private
	/// Plugins setter, which writes them to the core container.
	/// </summary>
	private void OnChange(object sender)
	{
		this.Plugins = new ApiPluginSettings(sender as BindingList<ApiPluginItem>);
	}
}

}
