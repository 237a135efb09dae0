/*
 * Exposes the core studio settings' external report program parameters to API callers as
 * ApiProgramPar objects. Every property follows the same round trip: the getter wraps the current
 * core value in a new ApiProgramPar and subscribes to its PropertyChanged event. When that wrapper
 * reports a change, the handler passes it to the private setter. The setter converts it back with
 * ToHpd, stores it on the core StudioSettings singleton, and then calls AfterChangeSettings on the
 * owning API settings object. Any error during the write is rethrown through ExceptionResolver.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
/// <summary>
/// A section of the API settings tree that holds no setting values of its own. It reads and writes
/// CoreStudioSettings.Instance on every access, so any two instances see the same data.
/// </summary>
public class ReportSReportExternally
{
	/// <summary>
	/// The owning API settings object, used here only to call AfterChangeSettings after each write.
	/// </summary>
	private readonly StudioSettings _mainClass;

	/// <summary>
	/// Internal, so callers get this section from the settings tree instead of creating one. A null
	/// owner makes every setter fail at the AfterChangeSettings call, after the core value has
	/// already been stored.
	/// </summary>
	internal ReportSReportExternally(StudioSettings mainClass)
	{
		this._mainClass = mainClass;
	}

	/// <summary>	Gets or sets the report externally accessory.</summary>
	public ApiProgramPar ReportExternallyAccessory
	{
		get
		{
			// A new wrapper is built on every read, so two reads return distinct objects. Each
			// wrapper carries its own write-back handler, so edits made through an older wrapper
			// still reach the core settings.
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyAccessory);
			// This handler is the only way a change gets written, because the setter is private.
			// Example: read the property, change a field on the returned object, and the wrapper's
			// PropertyChanged event carries the change to the core settings without any
			// assignment.
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				// The as cast gives null when the sender is not an ApiProgramPar, and that null is
				// passed on to the setter unchanged.
				this.ReportExternallyAccessory = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				// The core value is assigned before AfterChangeSettings runs, so if that call
				// throws, the new value is already stored.
				CoreStudioSettings.Instance.ReportExternallyAccessory = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				// The exception returned by ExceptionResolver is thrown in place of the original,
				// for conversion and assignment failures alike.
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally assembly.</summary>
	public ApiProgramPar ReportExternallyAssembly
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyAssembly);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyAssembly = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallyAssembly = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally aggregated bom.</summary>
	public ApiProgramPar ReportExternallyAggregatedBom
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyAggregatedBom);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyAggregatedBom = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallyAggregatedBom = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally ribbon bom.</summary>
	public ApiProgramPar ReportExternallyRibbonBom
	{
		get
		{
			// Named RibbonBom in the API, but this property reads the core ReportExternallyFlatBom
			// setting, so both names refer to one stored value.
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyFlatBom);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyRibbonBom = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				// Writes the same core ReportExternallyFlatBom setting that the getter reads.
				CoreStudioSettings.Instance.ReportExternallyFlatBom = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally wire list.</summary>
	public ApiProgramPar ReportExternallyWireList
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyWireList);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyWireList = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallyWireList = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally special component.</summary>
	public ApiProgramPar ReportExternallySpecialComponent
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallySpecialComponent);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallySpecialComponent = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallySpecialComponent = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally connector.</summary>
	public ApiProgramPar ReportExternallyConnector
	{
		get
		{
			// Follows the same read, wrap and write-back pattern as every other property in this
			// section; only the core setting differs.
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyConnector);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyConnector = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallyConnector = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally surface protection.</summary>
	public ApiProgramPar ReportExternallySurfProt
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallySurfProt);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallySurfProt = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallySurfProt = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally cables.</summary>
	public ApiProgramPar ReportExternallyCables
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyCables);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyCables = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallyCables = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally cable unit.</summary>
	public ApiProgramPar ReportExternallyCableUnit
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyCableUnit);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyCableUnit = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				CoreStudioSettings.Instance.ReportExternallyCableUnit = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the report externally wire harness.</summary>
	public ApiProgramPar ReportExternallyWireHarness
	{
		get
		{
			var apiProp = new ApiProgramPar(CoreStudioSettings.Instance.ReportExternallyWireHarness);
			apiProp.PropertyChanged += delegate(object sender, PropertyChangedEventArgs arg)
			{
				this.ReportExternallyWireHarness = sender as ApiProgramPar;
			};
			return apiProp;
		}
		private set
		{
			try
			{
				// With a private setter, values arrive here only from the PropertyChanged handler
				// in the getter above.
				CoreStudioSettings.Instance.ReportExternallyWireHarness = value.ToHpd();
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}
}

}
