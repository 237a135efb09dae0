using System;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="NailboardCableDrawingPTexts" />-Class is intended to manage text sizes and fonts
	/// in nailboard area.
	/// </summary>
	public class NailboardCableDrawingPTexts
	{
		/// <summary>
		/// Each wrapper holds only a reference to the owning settings object, and every read goes
		/// back to its HpdSettings, so nothing is cached here.
		/// </summary>
		private readonly ProjectSettings _mainClass;

		internal NailboardCableDrawingPTexts(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets default 2D text font.
		/// </summary>
		/// <value>The default 2D text font</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiFont DefaultTextFont2D
		{
			get
			{
				// Each read returns a new wrapper around the current font. Edits to that wrapper
				// raise PropertyChanged, and the handler writes the whole font back through the
				// private setter, so a change made on the returned object is stored and committed.
				var apiFont = new ApiFont(_mainClass.HpdSettings.DefaultTextFont2D);
				apiFont.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					DefaultTextFont2D = sender as ApiFont;
				};
				return apiFont;
			}
			// Private because outside callers change the font by editing the returned wrapper, not
			// by assigning a new one.
			private set
			{
				try
				{
					_mainClass.HpdSettings.DefaultTextFont2D = value.ToHpd();
					// The value is stored first and the commit runs after it, so the commit sees
					// the new value. If storing throws, the commit is skipped.
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					// Any failure, including from the commit, is rethrown as the API's own
					// exception type.
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
	}
}
