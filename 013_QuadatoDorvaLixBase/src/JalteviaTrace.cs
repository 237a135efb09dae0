using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.Win32;
using System.Reflection;


namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Conditional tracing for the assemblies registered in the registry.
	/// </summary>
	public partial class JalteviaTrace
	{
		static ArrayList m_TracingAssemblies = null;
		
		public JalteviaTrace()
		{
		}

		/*! 
		Function:	JalteviaTrace.Trace
		Class:		JalteviaTrace
		Description: Conditional Trace function playing back the assemblies registry settings
					 for tracing
					 
		Parameters:	[in]	Assembly	trace is sent from this assembly 
					[in]	String		message to trace 
			
		Returns:	nothing	
		*/
		public virtual void Trace(Assembly assembly, string strMessage)
		{
			if (assembly != null)
			{
				AssemblyName assemblyName = assembly.GetName();
				if (this.DoTrace(assemblyName))
				{
					TraceInternal(strMessage, false);
				}
			}
		}

		public virtual void Trace(string strMessage)
		{
			TraceInternal(strMessage, true);
		}

		/*! 
		Function:	JalteviaTrace.InitTracingAssemblies
		Class:		JalteviaTrace
		Description: Executed once - only very first Trace() call
					 Reads the names of the assemblies to trace from the registry
					 
		Parameters:	none
			
		Returns:	nothing	
		*/
		protected void InitTracingAssemblies()
		{
			int loop;
			string [] names;
			RegistryKey currentUser=null;
			RegistryKey key=null;
			string strValue = null;
			bool bTrace;
			names = null;
			
			// The list is built once; registry changes after the first trace are ignored.
			if (m_TracingAssemblies == null)
			{
				m_TracingAssemblies = new ArrayList();
				// read assemblies from registry
				try
				{
					currentUser = Registry.CurrentUser;
					if (currentUser != null)
					{
						string strConstPath = "SOFTWARE\\QUADATO\\QUADATO W3\\Trace";
						key = currentUser.OpenSubKey(strConstPath);
						
						if (key != null)
						{
							names = key.GetValueNames();
							
							for (loop = 0; loop < names.Length; loop++)
							{
								// A value that is neither a bool nor an integer still enables
								// tracing for that name.
								bTrace = true;
								// evaluate assemlby traceable or not assemblies
								try
								{
									strValue = key.GetValue(names[loop]).ToString();

									bool bTmp = false;
									int iTmp = 0;

									// the registry value is a string: it may hold a bool or an integer
									if(Boolean.TryParse(strValue, out bTmp))
									{
										bTrace = bTmp;
									}
									else if(Int32.TryParse(strValue, out iTmp))
									{
										// Any integer other than 1 turns tracing off for that
										// assembly.
										bTrace = (iTmp == 1 ? true : false);
									}
								}
								catch ( Exception )
								{
								}
								if (bTrace)
								{
									m_TracingAssemblies.Add(names[loop]);
								}
							}
						}
					}
				}
				catch ( Exception )
				{
				}
			}
		}

		/*! 
		Function:	JalteviaTrace.DoTrace
		Class:		JalteviaTrace
		Description: Called from JalteviaTrace::Trace
					 checks if assembly is registered in Registry
					 only these assemlies are traced
					 
		Parameters:[in]	Assembly assemlby

		Returns:	true if conditions are met, false otherwise
		*/
		private bool DoTrace(AssemblyName assemblyName)
		{
			if (assemblyName == null)
			{
				return false;
			}
			string name = assemblyName.Name;

			// "u" means unmanaged-Wrapper
			if (name.EndsWith("u"))
			{
				name = name.Remove(name.Length-1, 1);
			}

			this.InitTracingAssemblies();
			
			IEnumerator enumerator=m_TracingAssemblies.GetEnumerator();

			while (enumerator.MoveNext())
			{
				// Names are compared case-insensitively in the invariant culture.
				if (String.Equals(enumerator.Current.ToString(), name, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
