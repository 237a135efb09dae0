using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="PCableDrawing" />-Class is intended to manage cable-drawing specific project settings.
	/// </summary>
	public class PCableDrawing
	{
		private readonly ProjectSettings _mainClass;

		internal PCableDrawing(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Created on first access and then reused.
		/// </summary>
		private CDPTreeNameTemplates _TreeNameTemplates;
		/// <summary>
		/// Gets an instance of the <see cref="CDPTreeNameTemplates" />-Class.
		/// </summary>
		/// <value>An instance of the <see cref="CDPTreeNameTemplates" />-Class</value>
		public CDPTreeNameTemplates TreeNameTemplates
		{
			get
			{
				if(_TreeNameTemplates == null)
				{
					_TreeNameTemplates = new CDPTreeNameTemplates(_mainClass);
				}
				return _TreeNameTemplates;
			}
		}
	}

	/// <summary>
	/// An instance of <see cref="CDPTreeNameTemplates" />-Class is intended to manage
	/// settings for the schematic tree structure naming of the cable-drawings and its elements.
	/// </summary>
	public class CDPTreeNameTemplates
	{
		private readonly ProjectSettings _mainClass;

		internal CDPTreeNameTemplates(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the name of the tree structure var with defined cable-drawing name as an instance of the <see cref="ApiTreeNameTemplates" />-Class.
		/// </summary>
		/// <value>The name of the tree structure var with defined cable-drawing name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiTreeNameTemplates TreeNamesCableDrawing
		{
			get
			{
				// "CableDrawing" labels this wrapper. Edits to it are written back and committed
				// through the private setter.
				var apiTreeNameTemplates = new ApiTreeNameTemplates(_mainClass.HpdSettings.TreeNamesCableDrawing, "CableDrawing");
				apiTreeNameTemplates.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					TreeNamesCableDrawing = sender as ApiTreeNameTemplates;
				};
				return apiTreeNameTemplates;
			}
			private set
			{
				try
				{
					_mainClass.HpdSettings.TreeNamesCableDrawing = value.ToHpd();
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
