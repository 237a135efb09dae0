/*
 * Flags selecting kinds of change to compare; P8IdChange and CustomPropertiesChange default to
 * false, the rest to true.
 */
namespace QUADATO.Harness.ProjectCore.Tools.DocComparer {
    public class CompareProperties {
        public bool AddRemoveChange    { get; set; } = true;
        public bool RoutingChange      { get; set; } = true;
        public bool ConnectionChange   { get; set; } = true;
        public bool PropertiesChange   { get; set; } = true;
        public bool P8IdChange         { get; set; }
        public bool CustomPropertiesChange {get; set;}
    }
}
