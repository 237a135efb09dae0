/*
 * String keys naming data requests. The key is the string value, which often differs from the
 * member name, so a text search for a request must use the value.
 */
namespace QUADATO.Harness.Core.Commands
{
    public static class NamedRequests
    {
        public const string Abort = "Abort";
        public const string Camera = "Camera";
        public const string Name = "Name";
        /// <summary>
        /// The value is PartGuidVer, not the member name.
        /// </summary>
        public const string LibPartGV = "PartGuidVer";
        /// <summary>
        /// The value is ImportedDxf, although the member speaks of vector graphics.
        /// </summary>
        public const string ImportedVectorGraphics = "ImportedDxf";
        /// <summary>
        /// Here and in the next member, the value reverses the word order: OccurrenceMaster and
        /// OccurrenceSlave.
        /// </summary>
        public const string MasterOccurrence = "OccurrenceMaster";
        public const string SlaveOccurrence = "OccurrenceSlave";
        public const string Occurrence = "Occurrence";
        public const string SourceOccurrence = "SourceOccurrence";
        public const string CableUnit = "CableUnit";
        public const string AsmComposition = "Composition";
        /// <summary>
        /// These two values begin with a digit, 2DDerivation, unlike the member names.
        /// </summary>
        public const string Derivation2DParams = "2DDerivationParams";
        public const string Derivation2DCompute = "2DDerivationCompute";
        /// <summary>
        /// The value is ExchangeFile, not FilePath.
        /// </summary>
        public const string FilePath = "ExchangeFile";
        public const string CoordinateSystemSource = "CSSource";
        public const string CoordinateSystemTarget = "CSTarget";
        public const string EdgeSource = "EdgeSource";
        public const string EdgeTarget = "EdgeTarget";
        public const string SurfaceSource = "SurfaceSource";
        public const string SurfaceTarget = "SurfaceTarget";
        public const string KeypointSource = "KeypointSource";
        public const string KeypointTarget = "KeypointTarget";
        public const string RapidPartDefinition = "RPDef";
        public const string Position = "Position";
        /// <summary>
        /// Start and End map to StartPos and EndPos.
        /// </summary>
        public const string Start = "StartPos";
        public const string End = "EndPos";
        public const string Distance = "Distance";
        /// <summary>
        /// The spelling Dimennsion appears in both the names and the values of these three keys;
        /// any match must use the string exactly as written.
        /// </summary>
        public const string DimennsionPoint1 = "DimennsionPoint1";
        public const string DimennsionPoint2 = "DimennsionPoint2";
        public const string DimennsionDistance = "DimennsionDistance";
        public const string MainLabelGV = "MainLabelGV";
        public const string SupplementaryLabelGV = "SupplementaryLabelGV";
    }
}
