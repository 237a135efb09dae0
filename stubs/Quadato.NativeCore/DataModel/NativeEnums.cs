// Stand-in for the platform's native core: native enumerations the data model converts from and to. Their values
// are the managed enumerations' (the managed code casts between them); members are the ones the callers name.
namespace Quadato.DorvaLix.DataModel.Enums
{
    /// <summary>Native placeholder texts: their group and type codes.</summary>
    public static class DMPlaceHolderText
    {
        public enum GroupType
        {
        }

        public enum PlaceHolderType
        {
        }
    }

    /// <summary>Native docking of a text (the bits of TextBase.TextDockingDirection).</summary>
    public enum DmgDockingStyle
    {
    }

    /// <summary>The native location service: where a new location is inserted.</summary>
    public static class EsLocationService
    {
        public enum ELocationInsertMode
        {
            LocationInsertMode_Default,
            LocationInsertMode_End,
            LocationInsertMode_NoOrder,
            LocationInsertMode_Alphabetical,
        }
    }
}

/// <summary>The native file-name utility: the kinds of files it tells apart.</summary>
public static class EFileNameUtility
{
    public enum EFileTypes
    {
        EFileType_Emacro,
        EFileType_Smacro,
        EFileType_ZippedEmacro,
        EFileType_PxfContourDefinition,
    }
}

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The modes a user has a project database open in.</summary>
    public enum DbPtOpenMode
    {
        Standard,
        ReadOnly,
        Export,
        Exclusive,
        LocalPlanning,
    }
}
