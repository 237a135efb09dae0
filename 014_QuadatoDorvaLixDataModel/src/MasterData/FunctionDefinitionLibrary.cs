/*
 * Wraps a function definition library as a StorableObject tied to a project, and enumerates its
 * definitions through FunctionDefinitionEnumerator. The Project constructor stores the project and
 * then calls Initialize; if Initialize throws, the base is disposed before the exception leaves
 * the constructor. The generic and non-generic enumerations each build a new enumerator over this
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.DataModel.MasterData
{
	public partial class FunctionDefinitionLibrary : StorableObject, IEnumerable<FunctionDefinition>, IEnumerable
	{
		protected internal enum DMClassId
		{
			InternalTypeId = 62
		}

		private Project m_pProject;

		/// <summary>
		/// Returns the project stored by the constructor; it stays null when the parameterless or
		/// handle constructor was used.
		/// </summary>
		public override Project Project => m_pProject;

		public FunctionDefinitionLibraryPropertyList Properties => (FunctionDefinitionLibraryPropertyList)(properties ?? createPropertyList());

		private protected unsafe FunctionDefinitionLibrary(FunctionDefinitionLibraryHandle* handle)
			: base((BaseHandle*)handle)
		{
		}

		public unsafe FunctionDefinitionLibrary(Project project)
			: base(null)
		{
			m_pProject = project;
			// initialized stays false if Initialize throws, so finally disposes the half-built
			// object; on success nothing is disposed.
			bool initialized = false;
			try
			{
				Initialize(project);
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe FunctionDefinitionLibrary()
			: base(null)
		{
			m_pProject = null;
		}

		public virtual IEnumerator<FunctionDefinition> GetEnumerator2()
		{
			return new FunctionDefinitionEnumerator(this);
		}

		IEnumerator<FunctionDefinition> IEnumerable<FunctionDefinition>.GetEnumerator()
		{
			return GetEnumerator2();
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new FunctionDefinitionEnumerator(this);
		}

		internal override unsafe void setHandle(BaseHandle* handle)
		{
			useHandle(Module1.rlp(handle, 144u));
		}

		internal static ushort getStaticTypeId()
		{
			return Module1.upc();
		}

		private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.yle(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			return properties = new FunctionDefinitionLibraryPropertyList(this);
		}
	}
}
