using QUADATO.Harness.API.Settings.Common;
using System;
using System.ComponentModel;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Settings
{
	/// <summary>
	/// An instance of <see cref="PWorkspace" />-Class is intended to manage workspace specific project settings.
	/// </summary>
	public class PWorkspace
	{
		private readonly ProjectSettings _mainClass;

		internal PWorkspace(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Created on first access and then reused.
		/// </summary>
		private WSPTreeNameTemplates _TreeNameTemplates;
		/// <summary>
		/// Gets an instance of the <see cref="WSPTreeNameTemplates" />-Class.
		/// </summary>
		/// <value>An instance of the <see cref="WSPTreeNameTemplates" />-Class</value>
		public WSPTreeNameTemplates TreeNameTemplates
		{
			get
			{
				if(_TreeNameTemplates == null)
				{
					_TreeNameTemplates = new WSPTreeNameTemplates(_mainClass);
				}
				return _TreeNameTemplates;
			}
		}
	}

	/// <summary>
	/// An instance of <see cref="WSPTreeNameTemplates" />-Class is intended to manage
	/// settings for the schematic tree structure naming of the workspace and its elements.
	/// </summary>
	public class WSPTreeNameTemplates
	{
		private readonly ProjectSettings _mainClass;

		internal WSPTreeNameTemplates(ProjectSettings mainClass)
		{
			_mainClass = mainClass;
		}

		/// <summary>
		/// Gets and sets the name of the tree structure var with defined workspace name as an instance of the <see cref="ApiTreeNameTemplates" />-Class.
		/// </summary>
		/// <value>The name of the tree structure var with defined workspace name</value>
		/// <exception cref="AuthenticationFailureException">AuthenticationFailureException is thrown if the user does not have a valid license to work with this part of the API.</exception>
		/// <exception cref="InnerException">InnerException is thrown if an internal exception occur.</exception>
		public ApiTreeNameTemplates TreeNamesWorkspace
		{
			get
			{
				// "Workspace" labels this wrapper. Edits to it are written back and committed
				// through the private setter.
				var apiTreeNameTemplates = new ApiTreeNameTemplates(_mainClass.HpdSettings.TreeNamesWorkspace, "Workspace");
				apiTreeNameTemplates.PropertyChanged += delegate (object sender, PropertyChangedEventArgs arg)
				{
					TreeNamesWorkspace = sender as ApiTreeNameTemplates;
				};
				return apiTreeNameTemplates;
			}
			private set
			{
				try
				{
					_mainClass.HpdSettings.TreeNamesWorkspace = value.ToHpd();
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
