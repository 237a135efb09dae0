/*
 * Builds nailboard occurrences from a designer's work occurrences, then copies the work's
 * relations between them onto the nailboard. Generation fills a dictionary of nailboard
 * occurrences keyed by work identifier, creating path-based occurrences before point-based ones.
 * Restoring relations reads that dictionary to map each work occurrence to its counterpart and
 * mirror its slave and master relations. Finally it links the nailboard occurrences to the derived
 * nailboard harness through derivation root relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Settings.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.ProjectCore
{
    public partial class FlexNailboard : Flex2DDrawing, IFlexStudioDocumentWithDataSource
    {
        /// <summary>
        /// Relations are copied only between work occurrences that have a counterpart in noccs. A
        /// work relation with an unmapped end is dropped rather than reported.
        /// </summary>
        private void RestoreRelationsByWorkOccs(FlexDesigner work, List<BaseOccurrence> hoccs, Dictionary<string, OccBaseNailWork> noccs, OccHarness harness)
        {
            // Returns null when the ID is missing from noccs or maps to a nailboard occurrence
            // that is not an OccNHarness.
            OccNHarness GetHarnessFromDerivedOccs(string harnessIDW)
            {
                if (noccs.TryGetValue(harnessIDW, out OccBaseNailWork derivedOcc))
                {
                    if (derivedOcc is OccNHarness derivedH)
                    {
                        return derivedH;
                    }
                }
                return null;
            }

            foreach (BaseOccurrence occ in hoccs)
            {
                // The work occurrence ID is used as the dictionary key, so a counterpart stored
                // under a Guid-suffixed key is never found here.
                if (noccs.ContainsKey(occ.ID))
                {
                    OccBaseNailWork masterOcc = noccs[occ.ID];

                    // Slave relations are not copied for an occurrence whose exact type is
                    // OccHarness. Its master relations are still handled below.
                    if (occ.GetType() != typeof(OccHarness))
                    {
                        foreach (var rel in work.GetSlaveRelationsOcc(occ.ID, false))
                        {
                            if (!(rel.GetObject() is BaseOccurrence dependentOcc))
                                continue;

                            // Relations between two virtual wires are not carried over to the
                            // nailboard.
                            if (dependentOcc.GetType() == typeof(OccVirtualWire) && occ.GetType() == typeof(OccVirtualWire))
                                continue;

                            if (!noccs.ContainsKey(dependentOcc.ID))
                                continue;

                            OccBaseNailWork slaveOcc = noccs[dependentOcc.ID];
                            // Only dimension relations receive actions from GetRelActs; every
                            // other relation type gets an empty action list.
                            if (rel.Type == RelationType.Dimension)
                            {
                                AddOccOccRelation(masterOcc, slaveOcc, rel.Type, rel.Order,
                                    GetRelActs(rel.Type), rel.TreeViewVisible);
                            }
                            else
                            {
                                AddOccOccRelation(masterOcc, slaveOcc, rel.Type, rel.Order,
                                    new List<RelationAction>(), rel.TreeViewVisible);
                            }
                        }
                    }

                    // The related object here is the master in the work. Although it is stored in
                    // a variable named slaveOcc, it is passed first, so the nailboard relation
                    // keeps the work's direction.
                    foreach (var rel in work.GetMasterRelationsOcc(occ.ID, false))
                    {
                        BaseOccurrence masterOccInWork = rel.GetObject() as BaseOccurrence;
                        // Relations whose master is the harness itself are skipped, since the
                        // harness link is rebuilt as a derivation root below.
                        if (masterOccInWork == null || masterOccInWork.GetType() == typeof(OccHarness))
                            continue;

                        if (masterOccInWork.GetType() == typeof(OccVirtualWire) && occ.GetType() == typeof(OccVirtualWire))
                            continue;

                        if (!noccs.ContainsKey(masterOccInWork.ID))
                            continue;

                        OccBaseNailWork slaveOcc = noccs[masterOccInWork.ID];
                        if (rel.Type == RelationType.Dimension)
                        {
                            AddOccOccRelation(slaveOcc, masterOcc, rel.Type, rel.Order,
                                GetRelActs(rel.Type), rel.TreeViewVisible);
                        }
                        else
                        {
                            AddOccOccRelation(slaveOcc, masterOcc, rel.Type, rel.Order,
                                new List<RelationAction>(), rel.TreeViewVisible);
                        }
                    }
                }
            }

            // The derived harness is looked up by the 3D harness ID first, falling back to the
            // first work occurrence's ID. With no match in either, no root relations are added.
            OccNHarness derivedHarness = null;
            if (harness != null)
            {
                derivedHarness = GetHarnessFromDerivedOccs(harness.ID);
            }
            if (derivedHarness == null && hoccs.Count > 0)
            {
                derivedHarness = GetHarnessFromDerivedOccs(hoccs[0].ID);
            }

            if (derivedHarness != null)
            {
                foreach (OccBaseNailWork masterOcc in noccs.Values)
                {
                    // Only the exact type OccNHarness is excluded, so a subclass of it would still
                    // be linked to the harness.
                    if (masterOcc.GetType() == typeof(OccNHarness))
                        continue;

                    var businessObj = work.GetOccurrenceByID(masterOcc.IDW);
                    // A missing business object, or one that is not an accessory of the harness,
                    // yields a non-accessory root relation.
                    bool isAccessory = (businessObj != null) && businessObj.IsAccessoryOf(harness);
                    AddDrawingDerivationRootRelation(derivedHarness, masterOcc, null, isAccessory);
                }
            }
        }

        /// <summary>
        /// Each generated occurrence is added to the drawing and to noccs, so later generation
        /// steps can see earlier results.
        /// </summary>
        private void GenerateNailOccsFromWorkOccs(List<BaseOccurrence> hoccs, Dictionary<string, OccBaseNailWork> noccs, FlexDesigner designer, Flex2DDrawingInputs nailInps, OccHarness harness3D)
        {
            // Appends a fresh Guid to the key, for example "W1" becomes "W1" followed by 36 Guid
            // characters, so Dictionary.Add never throws on duplicates.
            string CreateNewKey(string usedKey)
            {
                return $"{usedKey}{Guid.NewGuid()}";
            }

            foreach (BaseOccurrence hocc in hoccs)
            {
                List<OccBaseNailWork> pathNailOccs = GenerateNailboardOccsByPaths(hocc, noccs, nailInps);
                foreach (var pathOcc in pathNailOccs)
                {
                    AddOccurrence(pathOcc);
                    // On collision the first occurrence keeps the plain IDW key. Later ones stay
                    // reachable through noccs.Values but not by IDW lookup.
                    string addKey = noccs.ContainsKey(pathOcc.IDW) ? CreateNewKey(pathOcc.IDW) : pathOcc.IDW;
                    noccs.Add(addKey, pathOcc);
                }
            }

            // Point-based generation runs as a second full pass, so every hocc's path-based
            // occurrences are already in noccs when points are generated.
            foreach (BaseOccurrence hocc in hoccs)
            {
                List<OccBaseNailWork> pointNailOccs = GenerateNailboardOccsByPoints(hocc, noccs, designer, nailInps, harness3D);
                foreach (var pointOcc in pointNailOccs)
                {
                    AddOccurrence(pointOcc);
                    string addKey = noccs.ContainsKey(pointOcc.IDW) ? CreateNewKey(pointOcc.IDW) : pointOcc.IDW;
                    noccs.Add(addKey, pointOcc);
                }
            }
        }
    }
}
