// Members of the project, its manager and settings, and of the page. The
// project lives in the native-core stand-in; its settings are values the project object holds by path.
using System.Collections;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    public partial class ProjectManager
    {
        /// <summary>Opens the project of the link file in the mode; bUpgrade: an older project may be upgraded.</summary>
        public unsafe Project OpenProject(string linkFileName, ProjectManager.OpenMode wantedOpenMode, bool bUpgrade)
        {
            if (string.IsNullOrEmpty(linkFileName))
            {
                throw new ProjectOpenException(linkFileName);
            }
            ProjectState state = NativeDataModel.OpenProject(linkFileName, (uint)InternalTypeIds.TypeIds.Project);
            BaseHandle* hProject = (BaseHandle*)NativeDataModel.NewProjectHandle(state.Id);
            try
            {
                Module1.SetAttribute(hProject, "OpenMode", wantedOpenMode);
                Module1.SetAttribute(hProject, "Locked", this.m_bLockProjectByDefault);
                return (Project)InternalObjectFactory.CreateStorableObject(hProject);
            }
            finally
            {
                Module1.DeleteHandle(hProject);
            }
        }

        public partial class DatabaseVersion
        {
            private unsafe void ReleaseVersion()
            {
                if (this.version != null)
                {
                    Module1.delete(this.version);
                    this.version = null;
                }
            }
        }
    }

    public partial class Project
    {
        /// <summary>Whether the project stands for a project object of the native core (an open project).</summary>
        public unsafe bool IsValid => NativeDataModel.IsValid(this.getHandle());

        /// <summary>Adds a reference to the article (part) of the number and variant to the project.</summary>
        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount, bool bClean)
        {
            return ArticleReference.AddArticleReference(this, strArticleNR, strVariantNR, nCount, bClean);
        }

        /// <summary>Keeps the articles with the project (bOverwrite: replaces the ones kept before).</summary>
        internal unsafe void StoreArticles(ArrayList arrArticles, bool bOverwrite)
        {
            ArrayList stored = Module1.GetAttribute<ArrayList>(this.getHandle(), "Articles", null);
            if (stored == null || bOverwrite)
            {
                stored = new ArrayList();
            }
            stored.AddRange(arrArticles);
            Module1.SetAttribute(this.getHandle(), "Articles", stored);
        }

        public partial class DeviceTagSettings
        {
            internal DeviceTagSettings(Project oProject)
            {
                this.settings = new ProjectSettings(oProject);
            }
        }
    }

    public partial class ProjectSettings
    {
        private Project m_project;

        /// <summary>The settings of the project.</summary>
        public ProjectSettings(Project oProject)
        {
            this.m_project = oProject;
        }

        private unsafe Dictionary<string, object> values()
        {
            Dictionary<string, object> values = Module1.GetAttribute<Dictionary<string, object>>(this.m_project.getHandle(), "Settings", null);
            if (values == null)
            {
                values = new Dictionary<string, object>();
                Module1.SetAttribute(this.m_project.getHandle(), "Settings", values);
            }
            return values;
        }

        private T get<T>(string strPath, int nIndex, T defaultValue)
        {
            object value;
            return this.values().TryGetValue(strPath + "#" + nIndex, out value) && value is T ? (T)value : defaultValue;
        }

        /// <summary>The bool setting of the dotted path at the index (false when not set).</summary>
        public bool GetBoolSetting(string strPath, int nIndex) => this.get(strPath, nIndex, false);

        public void SetBoolSetting(string strPath, bool bValue, int nIndex) => this.values()[strPath + "#" + nIndex] = bValue;

        /// <summary>The string setting of the dotted path at the index (empty when not set).</summary>
        public string GetStringSetting(string strPath, int nIndex) => this.get(strPath, nIndex, string.Empty);

        public void SetStringSetting(string strPath, string strValue, int nIndex) => this.values()[strPath + "#" + nIndex] = strValue ?? string.Empty;

        private unsafe void ReleaseNode()
        {
            if (this.m_phNode != null)
            {
                Module1.delete(this.m_phNode);
                this.m_phNode = null;
            }
        }
    }

    public partial class Page
    {
        /// <summary>The number of logical pages that stands for no limit.</summary>
        private const uint NumberLogicalPagesUnlimited = uint.MaxValue;

        /// <summary>The number of logical pages in the project of the id.</summary>
        private static uint getNumberOfLogicalPages(ushort nPrjId)
        {
            return (uint)NativeDataModel.CountObjects(nPrjId, (uint)InternalTypeIds.TypeIds.Page);
        }

        /// <summary>Creates the page of the type in the project, named by the name parts; the licence must allow one more page.</summary>
        public unsafe void Create(Project pProject, DocumentTypeManager.DocumentType nType, PagePropertyList pNameParts)
        {
            ushort nPrjId = Module1.GetProjectId(pProject.getHandle());
            if (!this.isNumberOfLogicalPagesLicenceConform(nPrjId, 1u))
            {
                throw new InsufficientLicenceException();
            }
            this.createInternal(nPrjId);
            Module1.SetParent(this.getHandle(), pProject.getHandle());
            Module1.SetAttribute(this.getHandle(), "DocumentType", nType);
            if (pNameParts != null)
            {
                pNameParts.CopyTo(this.Properties, true);
            }
        }
    }
}
