// Members of the macros: the macro a wrapper holds, its release, and the
// saving and opening of window macros through the native-core stand-in (which keeps saved macros for the run).
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The native macro service.</summary>
    internal static unsafe class DMMacroService
    {
        internal static bool isValid(MacroHandle* pMacro) => MacroHandle.isValid(pMacro);
    }

    internal static unsafe partial class Module1
    {
        /// <summary>A new native string (this assembly's EString) holding the text.</summary>
        internal static EString* NewEString(string strText)
        {
            EString* p = (EString*)NativeDataModel.Allocate((ulong)sizeof(EString));
            NativeHandle.Attach(p, strText ?? string.Empty);
            return p;
        }

        internal static string GetEStringText(EString* p) => NativeHandle.Get<string>(p) ?? string.Empty;

        internal static void DeleteEString(EString* p)
        {
            NativeHandle.Detach(p);
            NativeDataModel.Free(p);
        }
    }
}

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class Macro
    {
        /// <summary>The native macro the wrapper holds; null for none.</summary>
        private protected unsafe MacroHandle* MacroHandle => this.m_pMacro == null ? null : this.m_pMacro.Macro;

        /// <summary>The pages the macro holds.</summary>
        private protected virtual unsafe Page[] Pages
        {
            get
            {
                if (this.m_pMacro == null)
                {
                    return new Page[0];
                }
                return Module1.GetChildren<Page>((BaseHandle*)this.m_pMacro.Macro, (uint)Internal.InternalTypeIds.TypeIds.Page);
            }
        }

        /// <summary>Releases the native macro.</summary>
        private void disposeMacro()
        {
            if (this.m_pMacro != null)
            {
                MemoryManagement.Instance.removeObject(this.m_pMacro);
                this.m_pMacro = null;
            }
        }
    }

    public partial class PrePlanningMacro
    {
        /// <summary>Releases the native macro.</summary>
        private void disposeMacro()
        {
            if (this.m_pMacro != null)
            {
                MemoryManagement.Instance.removeObject(this.m_pMacro);
                this.m_pMacro = null;
            }
        }
    }

    public partial class WindowMacro
    {
        /// <summary>
        /// Opens the macro of the name in the representation type (Default: any) and variant (below 0: the first).
        /// </summary>
        public unsafe void Open(string macroFileName, Project oProject, Enums.RepresentationType nRepresentationType, int nVariant, bool bFromCache)
        {
            EString* esFilename = Module1.NewEString(macroFileName);
            try
            {
                this.OpenInternal(esFilename, Module1.GetProjectId(oProject.getHandle()), nRepresentationType, nVariant, bFromCache);
            }
            finally
            {
                Module1.DeleteEString(esFilename);
            }
        }

        /// <summary>
        /// Opens the saved macro (the stand-in keeps no cache apart from its saved macros, so useFromCache changes
        /// nothing). A name never saved is a missing macro; a saved name without the variant, a missing variant.
        /// </summary>
        private unsafe void OpenInternal(EString* esFilename, ushort dbId, Enums.RepresentationType nRepType, int nVariant, bool useFromCache)
        {
            string strFileName = Module1.GetEStringText(esFilename);
            MacroHandle* pMacro = (MacroHandle*)NativeDataModel.OpenMacro(strFileName, (int)nRepType, nVariant);
            if (pMacro == null)
            {
                if (!NativeDataModel.MacroExists(strFileName))
                {
                    throw new MacroMissingException(strFileName);
                }
                throw new MacroVariantNotFoundException(nVariant);
            }
            try
            {
                this.setMacro(pMacro);
                this.m_nRepresentationType = (Enums.RepresentationType)Module1.GetAttribute((BaseHandle*)pMacro, "RepresentationType", -1);
                this.m_nVariant = Module1.GetAttribute((BaseHandle*)pMacro, "Variant", 0);
            }
            finally
            {
                Module1.DeleteHandle((BaseHandle*)pMacro);
            }
        }

        /// <summary>The 3D placements the macro holds at its top level.</summary>
        public unsafe Placement3D[] TopLevelObjects3D
        {
            get
            {
                MacroHandle* pMacro = this.MacroHandle;
                return pMacro == null ? new Placement3D[0] : Module1.GetChildren<Placement3D>((BaseHandle*)pMacro, 0u);
            }
        }

        /// <summary>Saves the 3D placements (with what they hold when bAddChildren) as the macro's variant and opens it.</summary>
        public unsafe void Create(string macroFileName, int nVariant, Placement3D[] pPlacements, bool bAddChildren, MultiLangString strDescription, ref ValueType oRef, List<Tuple<string, string>> listCustomHeaderItems)
        {
            Dictionary<string, object> header = new Dictionary<string, object>();
            header["Description"] = strDescription;
            header["ReferencePoint"] = oRef;
            header["CustomHeaderItems"] = listCustomHeaderItems;
            this.save(macroFileName, Enums.RepresentationType.ArticlePlacement3D, nVariant, pPlacements, bAddChildren, header);
        }

        /// <summary>Saves the placements (with what they hold) as the macro's representation and variant and opens it.</summary>
        public unsafe void Create(string macroFileName, Enums.RepresentationType nRepresentationType, int nVariant, Placement[] pPlacements, MultiLangString strDescription, ref ValueType oRef)
        {
            Dictionary<string, object> header = new Dictionary<string, object>();
            header["Description"] = strDescription;
            header["ReferencePoint"] = oRef;
            this.save(macroFileName, nRepresentationType, nVariant, pPlacements, true, header);
        }

        private unsafe void save(string macroFileName, Enums.RepresentationType nRepresentationType, int nVariant, StorableObject[] objects, bool bWithChildren, Dictionary<string, object> header)
        {
            IntPtr[] handles = new IntPtr[objects == null ? 0 : objects.Length];
            for (int i = 0; i < handles.Length; i++)
            {
                handles[i] = new IntPtr(objects[i].getHandle());
            }
            header["FileType"] = this.m_nFileType;
            MacroHandle* pMacro = (MacroHandle*)NativeDataModel.SaveMacro(macroFileName, (int)nRepresentationType, nVariant, handles, bWithChildren, header);
            try
            {
                this.setMacro(pMacro);
                this.m_nRepresentationType = nRepresentationType;
                this.m_nVariant = nVariant;
            }
            finally
            {
                Module1.DeleteHandle((BaseHandle*)pMacro);
            }
        }

        /// <summary>Releases the window macro service.</summary>
        private void Implementation_notDisposing()
        {
            if (this.m_ppWindowMacroService != null)
            {
                MemoryManagement.Instance.removeObject(this.m_ppWindowMacroService);
                this.m_ppWindowMacroService = null;
            }
        }
    }
}

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3D
    {
        /// <summary>The transformation of the placement relative to what it is placed in.</summary>
        public virtual unsafe Matrix3D RelativeTransformation
        {
            get { return Module1.GetAttribute(this.getHandle(), "RelativeTransformation", Matrix3D.Identity); }
            set { Module1.SetAttribute(this.getHandle(), "RelativeTransformation", value); }
        }
    }
}
