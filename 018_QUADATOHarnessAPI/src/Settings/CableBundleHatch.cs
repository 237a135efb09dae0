using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="CableBundleHatch" />-Class is intended to manage hatch settings for the cable bundle.
	/// </summary>
	public class CableBundleHatch
	{
		private readonly ProjectSettings _mainClass;

		internal CableBundleHatch(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the AdaptHatchColor. This parameter changes hatch color dynamically from 2D-symbol color.
		/// </summary>
		/// <value>The AdaptHatchColor</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public BooleanProperty AdaptHatchColor
		{
			// The getter converts the stored bool directly and has no try block, so a failure here
			// is not translated the way setter failures are.
			get => (BooleanProperty)_mainClass.HpdSettings.Obsolete_AdaptHatchColor;
			set
			{
				try
				{
					// The setter casts value.Value to bool, so it expects a property that holds a
					// boolean value.
					_mainClass.HpdSettings.Obsolete_AdaptHatchColor = (bool)value.Value;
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
