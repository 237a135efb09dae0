using QUADATO.Harness.API.ApiProperties;
using System;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="PReport" />-Class is intended to manage project report settings.
	/// </summary>
	public class PReport
	{
		private readonly ProjectSettings _mainClass;

		internal PReport(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Created lazily. Each style-sheet property reads its value from the store when it is
		/// called.
		/// </summary>
		private ReportPStyleSheets _StyleSheets;
		/// <summary>
		/// Gets an instance of the <see cref="ReportPStyleSheets" />-Class.
		/// </summary>
		/// <value>An instance of the <see cref="ReportPStyleSheets" />-Class</value>
		public ReportPStyleSheets StyleSheets
		{
			get
			{
				if(_StyleSheets == null)
				{
					_StyleSheets = new ReportPStyleSheets(_mainClass);
				}
				return _StyleSheets;
			}
		}
	}

	/// <summary>
	/// An instance of <see cref="ReportPStyleSheets" />-Class is intended to manage
	/// style sheets settings applicable for the project report.
	/// </summary>
	public class ReportPStyleSheets
	{
		private readonly ProjectSettings _mainClass;

		internal ReportPStyleSheets(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the style sheet for schematic cable representation in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty Wire
		{
			// The stored string is converted to a TextProperty on each read. Editing that object
			// does not write back.
			get => (TextProperty)_mainClass.HpdSettings.StylesheetWire;
			set
			{
				try
				{
					// The setter expects value.Value to hold a string. A null value casts to a
					// null string and is stored as null.
					_mainClass.HpdSettings.StylesheetWire = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet for assemblies and components on nailboard vizualization in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty Assembly
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetAssembly;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetAssembly = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet selection for agregated BOM in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty AggregatedBOM
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetAggregatedBOM;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetAggregatedBOM = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet selection for RibbonBOM in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty RibbonBOM
		{
			// RibbonBOM maps to StylesheetFlatBOM in the store, so that is the name to search for.
			get => (TextProperty)_mainClass.HpdSettings.StylesheetFlatBOM;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetFlatBOM = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet for special components (splices/breakpoints, clamps, cut points, generic branches) in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty SpecialComponents
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetSpecialComponents;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetSpecialComponents = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet for connectors in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty Connector
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetConnector;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetConnector = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet for surface peocessing components in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty SurfaceProtection
		{
			// SurfaceProtection maps to StylesheetSurfProt.
			get => (TextProperty)_mainClass.HpdSettings.StylesheetSurfProt;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetSurfProt = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet selection for schematic cable representation of cable bundle segments in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty Cable
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetCable;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetCable = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet for schematic cable representation of cable bundle segments as subset in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty CableUnit
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetCableUnit;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetCableUnit = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the style sheet for schematic cable representation of cable bundle segments as harness in report.
		/// </summary>
		/// <value>The style sheet name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty WireHarness
		{
			get => (TextProperty)_mainClass.HpdSettings.StylesheetWireHarness;
			set
			{
				try
				{
					_mainClass.HpdSettings.StylesheetWireHarness = (string)value.Value;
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
