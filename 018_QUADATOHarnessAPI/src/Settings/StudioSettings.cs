using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using CoreStudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="SDataExchange" />-Class is intended to manage Data-Exchange settings on the Studio.
	/// </summary>
	public class SDataExchange
	{
		private readonly StudioSettings _mainClass;

		internal SDataExchange(StudioSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Created lazily. Import and Export share the same StudioSettings owner.
		/// </summary>
		private SImport _Import;
		/// <summary>
		/// Gets an instance of the <see cref="SImport" />-Class with settings for 2D- and 3D-CAD data imports.
		/// </summary>
		/// <value>An instance of the <see cref="SImport" />-Class</value>
		public SImport Import
		{
			get
			{
				if(_Import == null)
				{
					_Import = new SImport(_mainClass);
				}
				return _Import;
			}
		}

		private SExport _Export;
		/// <summary>
		/// Gets an instance of the <see cref="SExport" />-Class with settings for 2D- and 3D-CAD data exports.
		/// </summary>
		/// <value>An instance of the <see cref="SExport" />-Class</value>
		public SExport Export
		{
			get
			{
				if(_Export == null)
				{
					_Export = new SExport(_mainClass);
				}
				return _Export;
			}
		}
	}

	/// <summary>
	/// An instance of <see cref="SImport" />-Class is intended to manage
	/// Data-Exchange Import settings on the Studio.
	/// </summary>
	public class SImport
	{
		private readonly StudioSettings _mainClass;

		internal SImport(StudioSettings mainClass)
		{
			_mainClass = mainClass;
		}

	    /// <summary>
	    /// Gets and sets parameter that defines whether colors are inverted during import of the DXF files
	    /// </summary>
	    /// <value>parameter that defines whether colors are inverted during import of the DXF files</value>
	    public BooleanProperty InvertGrayScaleColors
		{
            // The value lives on the global CoreStudioSettings singleton, cast to CommonSettings,
            // and not on _mainClass. _mainClass is used only to commit.
            get => (BooleanProperty)((CommonSettings)CoreStudioSettings.Instance).DXFUseColorInversionIm;
            set
			{
				try
				{
                    ((CommonSettings)CoreStudioSettings.Instance).DXFUseColorInversionIm = (bool)value.Value;
					// The singleton is updated first and the commit follows. If the cast or the
					// write throws, nothing is committed.
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets tessellation quality.
		/// </summary>
		/// <value>The tessellation quality</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiQuality TessellationQuality
        {
            // The stored quality is returned and assigned directly, with no conversion.
            get => (QUADATO.Harness.API.Common.Enums.ApiQuality)(CoreStudioSettings.Instance.ImportQuality);
			set
			{
				try
				{
					CoreStudioSettings.Instance.ImportQuality = (QUADATO.Harness.Core.Quality)value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets parameter that defines whether surfaces are imported.
		/// </summary>
		/// <value>The parameter that defines whether surfaces are imported</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public BooleanProperty ImportSurfaces
		{
            get => (BooleanProperty)CoreStudioSettings.Instance.ImportSurfaces;
            set
			{
				try
				{
                    CoreStudioSettings.Instance.ImportSurfaces = (bool)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the parameter that defines whether a multi-body solid-model is recognized as multi-body solid-model or as more than one single solid-model.
		/// </summary>
		/// <value>The parameter that defines whether a multi-body solid-model is recognized as multi-body solid-model or as more than one single solid-model</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public BooleanProperty RecognizeMultiBodySolid
		{
            get => (BooleanProperty)CoreStudioSettings.Instance.RecognizeMultiBodySolid;
            set
			{
				try
				{
                    CoreStudioSettings.Instance.RecognizeMultiBodySolid = (bool)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets default name for solid.
		/// </summary>
		/// <value>The default name for solid</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty DefaultNameSolid
		{
            get => (TextProperty)CoreStudioSettings.Instance.DefaultNameSolid;
            set
			{
				try
				{
                    CoreStudioSettings.Instance.DefaultNameSolid = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets default name for surface.
		/// </summary>
		/// <value>The default name for surface</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty DefaultNameSurface
		{
            get => (TextProperty)CoreStudioSettings.Instance.DefaultNameSurface;
            set
			{
				try
				{
                    CoreStudioSettings.Instance.DefaultNameSurface = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets default name for product.
		/// </summary>
		/// <value>The default name for product</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public TextProperty DefaultNameProduct
		{
            get => (TextProperty)CoreStudioSettings.Instance.DefaultNameProduct;
            set
			{
				try
				{
                    CoreStudioSettings.Instance.DefaultNameProduct = (string)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the parameter that defines whether the original electrical model is preserved in QUADATO electric P8 at import of existing HED installation space.
		/// </summary>
		/// <value>The parameter that defines whether the original electrical model is preserved in QUADATO electric P8 at import of existing HED installation space</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public BooleanProperty PreserveOriginalModel
		{
            // This one is read from CoreStudioSettings directly, without the CommonSettings cast
            // used by the other members.
            get => (BooleanProperty)CoreStudioSettings.Instance.PreserveOriginalModel;
            set
			{
				try
				{
                    CoreStudioSettings.Instance.PreserveOriginalModel = (bool)value.Value;
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the IgesInputUnit for Iges data import.
		/// </summary>
		/// <value>The unit used for the entity coordinates. Dependent on the unit the following may be scaled during import: Curve constructions, Instance roots, Conceptual deviations, Solid constructions. If the IgesInputUnit is undefined then object are scaled to Mm.</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiImportUnit ImportUnit
		{
			get
			{
				try
				{
                    // The stored value is an int and is cast to the enum. Unlike the other
                    // getters, this getter wraps failures through ExceptionResolver.
                    return (ApiImportUnit)CoreStudioSettings.Instance.ImportUnit;
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
			set
			{
				try
				{
                    CoreStudioSettings.Instance.ImportUnit = (int)value;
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
