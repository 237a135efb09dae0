using System;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.MathLib.Styling;
using FlexColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using Color = System.Drawing.Color;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="NailboardCableDrawingPDimensions" />-Class is intended to
	/// adjust the custom dimensions which may be used in the diagram.
	/// </summary>
	public class NailboardCableDrawingPDimensions
	{
		private readonly ProjectSettings _mainClass;

		internal NailboardCableDrawingPDimensions(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the dimension pattern <see cref="ApiLPattern" />.
		/// </summary>
		/// <value>The dimension pattern</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiLPattern Pattern
		{
			get
			{
				// The stored pattern is returned and assigned as is, with no wrapper in between.
				return (QUADATO.Harness.API.Common.Enums.ApiLPattern)_mainClass.HpdSettings.CustomDimensionPattern;
			}
			set
			{
				try
				{
					_mainClass.HpdSettings.CustomDimensionPattern = (QUADATO.Harness.MathLib.Styling.LPattern)value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the dimension color as an instance of the <see cref="ColorProperty" />-Class.
		/// And allows to adjust the dimension color in the diagram.
		/// </summary>
		/// <value>The dimension color</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ColorProperty Color
		{
			get
			{
				// A fresh ColorProperty is built on each read. Changing it does not write back, so
				// a new value has to be assigned to Color.
				return new ColorProperty(_mainClass.HpdSettings.CustomDimensionColor);
			}
			set
			{
				try
				{
					// The System.Drawing.Color inside the property is converted to the store's
					// FlexColor before it is written.
					_mainClass.HpdSettings.CustomDimensionColor = new FlexColor((Color)value.Value);
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the dimension font as an instance of the <see cref="ApiFont" />-Class.
		/// And allows to adjust the dimension font used in the diagram.
		/// </summary>
		/// <value>The dimension font</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiFont Font
		{
			get
			{
				// As with the text font, edits to the returned font wrapper are pushed back
				// through PropertyChanged, and each push commits the settings.
				var apiFont = new ApiFont(_mainClass.HpdSettings.CustomDimensionFont);
				apiFont.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					Font = sender as ApiFont;
				};
				return apiFont;
			}
			private set
			{
				try
				{
					_mainClass.HpdSettings.CustomDimensionFont = value.ToHpd();
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the dimension width as an instance of the <see cref="LengthProperty" />-Class.
		/// Allows to adjust the dimension width in the diagram.
		/// </summary>
		/// <value>The dimension width</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public LengthProperty Width
		{
			get
			{
				// There is no change hook here, unlike Font, so only assigning Width stores a new
				// value.
				return new LengthProperty(_mainClass.HpdSettings.CustomDimensionWidth);
			}
			set
			{
				try
				{
					// The value holder of the length is stored, not the wrapper itself.
					_mainClass.HpdSettings.CustomDimensionWidth = value.GetValueHolder();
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
