using System;
using System.ComponentModel;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="ReportTexts" />-Class is intended to manage report part settings.
	/// </summary>
	public class ReportTexts
	{
		/// <summary>
		/// The owner here is ReportSettings, not ProjectSettings, so the commit goes through the
		/// report settings.
		/// </summary>
		private readonly ReportSettings _mainClass;

		internal ReportTexts(ReportSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the translation dictionary <see cref="ApiTransDictionarySetting" />.
		/// </summary>
		/// <value>The translation dictionary</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiTransDictionarySetting TranslationDictionary
		{
			get
			{
				// Edits to the returned dictionary setting are written back through
				// PropertyChanged and then committed.
				var apiTransDictionarySetting = new ApiTransDictionarySetting(_mainClass.HpdSettings.TranslationDictionary);
				apiTransDictionarySetting.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					TranslationDictionary = sender as ApiTransDictionarySetting;
				};
				return apiTransDictionarySetting;
			}
			private set
			{
				try
				{
					_mainClass.HpdSettings.TranslationDictionary = value.ToHpd();
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
	}
}
