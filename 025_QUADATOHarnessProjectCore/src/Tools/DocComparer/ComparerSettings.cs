/*
 * Pairs the source and target document names with the object and property filters; the constructor
 * creates both filters, so they start at their defaults.
 */
namespace QUADATO.Harness.ProjectCore.Tools.DocComparer {
    public class ComparerSettings {
        public string SourceDocumentName  { get; set; }
        public string TargetDocumentName  { get; set; }
        public CompareObjects ObjectToCompare { get; set; }
        public CompareProperties PropertiesToCompare{ get; set; }

        public ComparerSettings(){
            ObjectToCompare      = new CompareObjects();
            PropertiesToCompare  = new CompareProperties();
        }
    }
}
