/*
 * A list of Composition objects whose lookups gather parts, non-graphic parts and connection
 * points into collections keyed by GUID, taking the first occurrence of each key. Renumber gives
 * parts and connection points fresh GUIDs in one pass. It keeps shared GUIDs shared and rewrites
 * pin mappings to the new part GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.LibEntities
{
    [SerializedClass("complst")]
    public class CompositionList : List<Composition>
    {
        /// <summary>
        /// Linear search by name; returns the first composition with that name, or null when none
        /// matches.
        /// </summary>
        public Composition this[string name]
        {
            get
            {
                foreach (Composition comp in this)
                {
                    if (comp.Name == name)
                        return comp;
                }
                return null;
            }
        }

        public Dictionary<string, Name_Part> GetAllParts(ILibraryProviderRead std)
        {
            // Keyed by R_GUID. When several parts share one, the first keeps its entry, although
            // GetPart is still called for every part.
            var map = new Dictionary<string, Name_Part>();
            foreach (var comp in this)
            {
                foreach (var c in comp.Parts)
                {
                    var p = c.GetPart(std);
                    if (!map.ContainsKey(c.R_GUID))
                        map.Add(c.R_GUID, new Name_Part(c.Name, p));
                }
            }//foreach (Composition comp in this)
            return map; 
        }
        
        /// <summary>
        /// Vrati uz prevedene na inventar => Dictionary<P_GUID, GenericPart>
        /// </summary>
        public Dictionary<string, GenericPart> GetUniqueLibParts(ILibraryProviderRead std)
        {
            // Keyed by P_GUID, so GetPart runs only for the first part with each P_GUID and later
            // ones are skipped.
            var reval = new Dictionary<string, GenericPart>();
            foreach (var comp in this)
            {
                foreach (var c in comp.Parts)
                {
                    if (!reval.ContainsKey(c.P_GUID))
                    {
                        var p = c.GetPart(std);
                        reval.Add(c.P_GUID, p);
                    }
                }
            }//foreach (Composition comp in this)

            return reval;
        }//public Dictionary<string, GenericPart> GetUniqueLibParts(ILibraryProviderRead std)

        public Dictionary<string, Name_Part> GetAllNonGrParts(ILibraryProviderRead std)
        {
            var map = new Dictionary<string, Name_Part>();
            foreach (var comp in this)
            {
                foreach (var c in comp.NonGraphicParts)
                {
                    var p = c.GetPart(std);
                    if (!map.ContainsKey(c.R_GUID))
                        map.Add(c.R_GUID, new Name_Part(c.Name, p));
                }
            }
            return map; 
        }


        public List<string> GetAllConnPoints()
        {
            // Used as a set, so a GUID shared by several compositions appears once in the returned
            // list.
            var cps = new Dictionary<string, bool>();
            foreach (var comp in this)
            {
                foreach (var c in comp.ConnPoints)
                {
                    cps[c.GUID] = true;
                }
            }
            return new List<string>(cps.Keys);
        }

        /// <summary>
        /// Renumbers all GUIDs contained in the Compositions.
        /// </summary>
        public void Renumber()
        {
            // Parts and non-graphic parts share one mapping, so every occurrence of an old R_GUID
            // receives the same new GUID.
            AsmInfoPart[] parts = this
              .SelectMany(composition => composition.Parts.Concat(composition.NonGraphicParts))
              .ToArray();
            Dictionary<string, string> partDict = parts.Distinct(aip => aip.R_GUID)
              .ToDictionary(aip => aip.R_GUID, aip => GuidUtils.GenerateGUID());
            parts.ForEach(p => p.R_GUID = partDict[p.R_GUID]);

            AsmInfoCP[] cpis = this
              .SelectMany(comp => comp.ConnPoints)
              .ToArray();
            Dictionary<string, string> cPinDict = cpis
                .Distinct(cp => cp.GUID)
                .ToDictionary(cp => cp.GUID, cp => GuidUtils.GenerateGUID());
            cpis.ForEach(cpi => cpi.GUID = cPinDict[cpi.GUID]);
            cpis.ForEach(cp => 
            {
                // Pin mappings are translated through partDict, which still maps old GUIDs to new
                // ones. A mapping whose CnnGUID is not an old part GUID of this list is left out
                // of the new AsmMpList.
                AsmMappingInfo[] mappingsWithKnownCnnGUID = cp.PinMapping
                    .Select(map =>
                    {
                        string cnnGUID;
                        partDict.TryGetValue(map.CnnGUID, out cnnGUID);
                        return Tuple.Create(map, cnnGUID);
                    })
                    .WhereNot(t => t.Item2.IsNullOrWhiteSpace())
                    .BeforeEach(t => t.Item1.CnnGUID = t.Item2)
                    .Select(t => t.Item1)
                    .ToArray();
                cp.PinMapping = new AsmMpList(mappingsWithKnownCnnGUID);
            });
        }//public void Renumber()

        /// <summary>
        /// The new list holds the same Composition instances, so changes to a composition show
        /// through both lists.
        /// </summary>
        public CompositionList Clone()
        {
            CompositionList cl = new CompositionList();
            foreach (Composition comp in this)
            {
                cl.Add(comp);
            }
            return cl;
        }
    }
}
