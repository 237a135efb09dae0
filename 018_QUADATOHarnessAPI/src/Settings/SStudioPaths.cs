/*
 * Exposes three path settings of the core StudioSettings singleton as TextProperty values. Getters
 * convert the stored core value to TextProperty on each read. Setters take the property's Value as
 * a string, write it to the core singleton, and then call AfterChangeSettings on the owning API
 * settings object, rethrowing any failure through ExceptionResolver.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
public class SStudioPaths
{
	private readonly StudioSettings _mainClass;

	internal SStudioPaths(StudioSettings mainClass)
	{
		this._mainClass = mainClass;
	}

	/// <summary>	Gets or sets the default template path.</summary>
	public TextProperty DefaultTemplatePath
	{
		// Unlike the report sections, these setters are public, so callers assign a TextProperty
		// directly instead of editing a returned object.
		get { return (TextProperty)CoreStudioSettings.Instance.DefaultTemplatePath; }
		set
		{
			try
			{
				// The string cast runs inside the try block, so a failed conversion also goes
				// through ExceptionResolver.
				CoreStudioSettings.Instance.DefaultTemplatePath = (string)value.Value;
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets the root directory of the deafult projects.</summary>
	public TextProperty DeafultProjectsRoot
	{
		get { return (TextProperty) CoreStudioSettings.Instance.DeafultProjectsRoot; }
		set
		{
			try
			{
				CoreStudioSettings.Instance.DeafultProjectsRoot = (string)value.Value;
				this._mainClass.AfterChangeSettings();
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex, null);
			}
		}
	}


	/// <summary>	Gets or sets full pathname of the default display configuration root.</summary>
	public TextProperty DefaultDisplayConfigurationRootPath
	{
		get { return (TextProperty) CoreStudioSettings.Instance.DefaultDisplayConfigurationRootPath; }
		set
		{
			try
			{
				CoreStudioSettings.Instance.DefaultDisplayConfigurationRootPath = (string)value.Value;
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
