using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="PNailboard" />-Class is intended to manage nailboard specific project settings.
	/// </summary>
	public class PNailboard
	{
		private readonly ProjectSettings _mainClass;

		internal PNailboard(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Created on first access and then reused. The instance keeps no state of its own apart
		/// from the shared ProjectSettings.
		/// </summary>
		private NPGrids _Grids;
		/// <summary>
		/// Gets an instance of the <see cref="NPGrids" />-Class.
		/// </summary>
		/// <value>An instance of the <see cref="NPGrids" />-Class</value>
		public NPGrids Grids
		{
			get
			{
				if(_Grids == null)
				{
					_Grids = new NPGrids(_mainClass);
				}
				return _Grids;
			}
		}

		private NPTreeNameTemplates _TreeNameTemplates;
		/// <summary>
		/// Gets an instance of the <see cref="NPTreeNameTemplates" />-Class.
		/// </summary>
		/// <value>An instance of the <see cref="NPTreeNameTemplates" />-Class</value>
		public NPTreeNameTemplates TreeNameTemplates
		{
			get
			{
				if(_TreeNameTemplates == null)
				{
					_TreeNameTemplates = new NPTreeNameTemplates(_mainClass);
				}
				return _TreeNameTemplates;
			}
		}
	}

	/// <summary>
	/// An instance of <see cref="NPGrids" />-Class is intended to manage grids settings.
	/// </summary>
	public class NPGrids
	{
		private readonly ProjectSettings _mainClass;

		internal NPGrids(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the rotation angle for a segments rotation with lmb-drag as an instance of the <see cref="ApiLocalGridSpacing" />-Class.
		/// </summary>
		/// <value>The rotation angle for a segments rotation with lmb-drag</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiLocalGridSpacing RotateSegmentGrid
		{
			// This setter is public, yet edits to the returned wrapper also write back through
			// PropertyChanged, so both ways commit.
			get
			{
				var apiLocalGridSpacing = new ApiLocalGridSpacing(_mainClass.HpdSettings.LRotGridAngleSpacing2D);
				apiLocalGridSpacing.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					RotateSegmentGrid = sender as ApiLocalGridSpacing;
				};
				return apiLocalGridSpacing;
			}
			set
			{
				try
				{
					_mainClass.HpdSettings.LRotGridAngleSpacing2D = value.ToHpd();
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the Segment lengthening coefficient as an instance of the <see cref="ApiLocalGridSpacing" />-Class.
		/// </summary>
		/// <value>The Segment lengthening coefficient</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiLocalGridSpacing Segment
		{
			get
			{
				// Reads LShrGridAngleSpacing2D, which is a different store entry from the one
				// behind RotateSegmentGrid.
				var apiLocalGridSpacing = new ApiLocalGridSpacing(_mainClass.HpdSettings.LShrGridAngleSpacing2D);
				apiLocalGridSpacing.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					Segment = sender as ApiLocalGridSpacing;
				};
				return apiLocalGridSpacing;
			}
			set
			{
				try
				{
					_mainClass.HpdSettings.LShrGridAngleSpacing2D = value.ToHpd();
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}

		/// <summary>
		/// Gets and sets the component circle distance as an instance of the <see cref="ApiLocalGridDividing" />-Class.
		/// </summary>
		/// <value>The Component circle distance</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiLocalGridDividing CircleDistance
		{
			get
			{
				// Reads LShrGridPercentRatio2D and exposes it as a dividing grid.
				var apiLocalGridDividing = new ApiLocalGridDividing(_mainClass.HpdSettings.LShrGridPercentRatio2D);
				apiLocalGridDividing.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					CircleDistance = sender as ApiLocalGridDividing;
				};
				return apiLocalGridDividing;
			}
			set
			{
				try
				{
					_mainClass.HpdSettings.LShrGridPercentRatio2D = value.ToHpd();
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
		/// <summary>
		/// Gets and sets the maximum lengthening coefficient as an instance of the <see cref="ApiLengthCoefficient" />-Class.
		/// </summary>
		/// <value>The maximum lengthening coefficient</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiLengthCoefficient MaxLengtheningCoefficient
		{
			get
			{
				// Reads LShrGridMultipleRatio2D. The write-back pattern is the same as for the
				// other grid values.
				var apiLengthCoefficient = new ApiLengthCoefficient(_mainClass.HpdSettings.LShrGridMultipleRatio2D);
				apiLengthCoefficient.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					MaxLengtheningCoefficient = sender as ApiLengthCoefficient;
				};
				return apiLengthCoefficient;
			}
			set
			{
				try
				{
					_mainClass.HpdSettings.LShrGridMultipleRatio2D = value.ToHpd();
					_mainClass.AfterChangeSettings();
				}
				catch(Exception ex)
				{
					throw ExceptionResolver.ResolveAllExceptions(ex);
				}
			}
		}
	}

	/// <summary>
	/// An instance of <see cref="NPTreeNameTemplates" />-Class is intended to manage
	/// settings for the schematic tree structure naming of the nailboard and its elements.
	/// </summary>
	public class NPTreeNameTemplates
	{
		private readonly ProjectSettings _mainClass;

		internal NPTreeNameTemplates(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the name of the tree structure var with defined nailboard name as an instance of the <see cref="ApiTreeNameTemplates" />-Class.
		/// </summary>
		/// <value>The name of the tree structure var with defined nailboard name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiTreeNameTemplates TreeNamesNailboard
		{
			get
			{
				// The string "Nailboard" is passed along with the stored templates to label this
				// wrapper. It is a fixed value per class.
				var apiTreeNameTemplates = new ApiTreeNameTemplates(_mainClass.HpdSettings.TreeNamesNailboard, "Nailboard");
				apiTreeNameTemplates.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					TreeNamesNailboard = sender as ApiTreeNameTemplates;
				};
				return apiTreeNameTemplates;
			}
			private set
			{
				try
				{
					// Only the private setter stores templates, and it is reached through the
					// wrapper's PropertyChanged handler.
					_mainClass.HpdSettings.TreeNamesNailboard = value.ToHpd();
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
