// The other half of SubProjectsCollection and SubProject: the sub-projects of the project as the
// core holds them (the path of each one's scheme and its number).
using System.Collections.Generic;
using System.IO;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.EServices
{
    public partial class SubProjectsCollection
    {
        IEnumerator<SubProject> IEnumerable<SubProject>.GetEnumerator()
        {
            return this.GetEnumerator2();
        }

        public virtual unsafe IEnumerator<SubProject> GetEnumerator2()
        {
            List<SubProject> subProjects = new List<SubProject>();
            foreach (KeyValuePair<string, int> subProject in NativeEServices.GetSubProjects(NativeDataModel.GetProjectId(Handle.Fetch(this.m_pProject))))
            {
                EString* esSchemePath = NativeHandle.New<EString>(subProject.Key);
                try
                {
                    subProjects.Add(this.getSubProjectObject(esSchemePath, subProject.Value));
                }
                finally
                {
                    NativeHandle.Delete(esSchemePath);
                }
            }
            return subProjects.GetEnumerator();
        }
    }

    public partial class SubProject
    {
        /// <summary>The sub-project of the collection with the scheme of that path (its name: the file name without extension).</summary>
        internal unsafe SubProject(SubProjectsCollection oCollection, EString* esSchemePath, short nSubProjectNumber)
        {
            this.m_oCollection = oCollection;
            this.m_strSchemaPath = NativeHandle.Get<string>(esSchemePath);
            this.m_strSchemaName = Path.GetFileNameWithoutExtension(this.m_strSchemaPath);
            this.m_nSubProjectNumber = nSubProjectNumber;
        }
    }
}
