// Interfaces that the data-model classes declare. Nothing calls a member through them, so they
// hold none.
namespace Quadato.DorvaLix.DataModel
{
    /// <summary>An object that uses articles (parts): functions, connections, projects, planning segments.</summary>
    public interface IArticleUser
    {
    }

    /// <summary>An object that can be write-protected: pages, functions, locations, connections.</summary>
    public interface IWriteProtection
    {
    }

    /// <summary>A function in the schematic or in 3D.</summary>
    public interface IFunctionBase
    {
    }

    /// <summary>Information about an article (part).</summary>
    public interface IArticleInfo
    {
    }

    /// <summary>A placeholder object, in the schematic or in 3D.</summary>
    public interface IPlaceHolder
    {
    }
}
