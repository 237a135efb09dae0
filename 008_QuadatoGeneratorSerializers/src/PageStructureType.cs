/*
 * Plain holder for eight page-location strings attached to instructions. It has no XML attributes,
 * so XmlSerializer writes each property as a child element named after that property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class PageStructureType
    {
        public PageStructureType()
        {
            // All eight strings start empty instead of null, so consumers can compare them without
            // null checks, and a fresh instance writes every element instead of skipping null
            // ones.
            FunctionalAssignment = string.Empty;
            HigherLevelFunction = string.Empty;
            InstallationSite = string.Empty;
            MountingLocation = string.Empty;
            HigherLevelFunctionNumber = string.Empty;
            DocumentType = string.Empty;
            UserDefined = string.Empty;
            PageName = string.Empty;
        }
        public string FunctionalAssignment { get; set; }
        public string HigherLevelFunction { get; set; }
        public string InstallationSite { get; set; }
        /// <summary>
        /// Расположение монтажа
        /// </summary>
        public string MountingLocation { get; set; }
        public string HigherLevelFunctionNumber { get; set; }
        public string DocumentType { get; set; }
        public string UserDefined { get; set; }
        public string PageName { get; set; }
    }
}
