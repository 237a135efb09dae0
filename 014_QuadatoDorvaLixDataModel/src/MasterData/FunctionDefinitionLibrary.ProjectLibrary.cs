// Members of the function definition library and its enumerator: a project has
// one library (made on first use); it holds the project's function definitions.
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class FunctionDefinitionLibrary
    {
        /// <summary>Wraps the library of the project, made when the project has none yet.</summary>
        private unsafe void Initialize(Project project)
        {
            ushort nId = Module1.GetProjectId(project.getHandle());
            System.IntPtr[] libraries = NativeDataModel.GetProjectObjectHandles(nId, (uint)InternalTypeIds.TypeIds.FunctionDefinitionLibrary);
            if (libraries.Length == 0)
            {
                this.createInternal(nId);
            }
            else
            {
                this.setHandle((BaseHandle*)libraries[0].ToPointer());
            }
            foreach (System.IntPtr h in libraries)
            {
                NativeDataModel.DeleteHandle(h.ToPointer());
            }
        }

        /// <summary>The function definitions of the library's project.</summary>
        internal unsafe FunctionDefinition[] getFunctionDefinitions()
        {
            System.Collections.Generic.List<FunctionDefinition> result = new System.Collections.Generic.List<FunctionDefinition>();
            foreach (System.IntPtr h in NativeDataModel.GetProjectObjectHandles(Module1.GetProjectId(this.getHandle()), (uint)InternalTypeIds.TypeIds.FunctionDefinition))
            {
                try
                {
                    FunctionDefinition definition = InternalObjectFactory.CreateStorableObject((BaseHandle*)h.ToPointer()) as FunctionDefinition;
                    if (definition != null)
                    {
                        result.Add(definition);
                    }
                }
                finally
                {
                    NativeDataModel.DeleteHandle(h.ToPointer());
                }
            }
            return result.ToArray();
        }
    }

    public partial class FunctionDefinitionEnumerator
    {
        /// <summary>An enumerator over the function definitions of the library, before the first one.</summary>
        public FunctionDefinitionEnumerator(FunctionDefinitionLibrary library)
        {
            this.m_arrFunctionDefinitions = library.getFunctionDefinitions();
            this.m_iSize = this.m_arrFunctionDefinitions.Length;
            this.m_iCurrent = -1;
            this.m_pCurrent = null;
        }
    }
}
