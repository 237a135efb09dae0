// The one-file step of CmdD3DImportMultiGraphicsR when
// the import makes parts (onlyGraphics false, e.g. 018 Designer.Import3DPart, 019's drop of files on the
// designer). The file becomes a project part through 025's OccFactory.CreateOccurenceFrom3DModel (the library
// pool's import of a 3D model), set up as CmdD3DPlacePart sets up a part; undo and redo come from the base.
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Imports one 3D model file as a part of the designer.
    /// </summary>
    public class CmdD3DImport3DModelDynamic : CmdD3DBaseCreateOccDynamic
    {
        private readonly string _path;
        private readonly bool _nonTrackingImport;

        public CmdD3DImport3DModelDynamic(FlexDesigner designer, string path, bool nonTrackingImport)
            : base(designer)
        {
            _path = path;
            _nonTrackingImport = nonTrackingImport;
        }

        /// <summary>The part made from the file with its sub occurrences (null until executed or when the import failed).</summary>
        public SortedOccurrences Sorted { get; private set; }

        protected override SortedOccurrences CreateOccurrences()
        {
            var sorted = Designer.OccurrenceFactory.CreateOccurenceFrom3DModel(_path, Designer, _nonTrackingImport, out bool cancelled);
            if (cancelled || !(sorted is SortedOccsPart sortedPart))
            {
                return null;
            }

            RelationsContructor.SetupPart(Designer, sortedPart, true);
            (sortedPart.Occurrence as OccPart)?.LoadGraphics();
            Sorted = sorted;
            return sorted;
        }

        public override object Clone() => new CmdD3DImport3DModelDynamic(Designer, _path, _nonTrackingImport);
    }
}
