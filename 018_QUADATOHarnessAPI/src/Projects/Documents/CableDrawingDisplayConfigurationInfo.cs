/*
 * Id-and-name entity record that only this assembly can construct.
 */
namespace QUADATO.Harness.API.Projects.Documents
{
    public class CableDrawingDisplayConfigurationInfo : EntityInfo
    {
        internal CableDrawingDisplayConfigurationInfo(string id, string name) : base(id, name) { }
    }
}
