/*
 * Lays out the wire ends of a nailboard's fan points. First every common table is fitted and every
 * fan special component fans its pins, then each fan point is arranged. For a fan point, pins are
 * fanned again, the farthest pin distance becomes the radius, and connector symbols are optionally
 * arranged. Each connector table is put on that radius along the axis of its widest-spread pin
 * pair, then pushed aside by its size plus the largest symbol size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers
{


    public class WireEndArranger
    {
        public WireEndArranger(FlexNailboard nailboard)
        {
            _nailboard = nailboard;
        }

        public void Arrange()
        {
            _nailboard.GetOrganizerOccurrencesIs<OccNCommonTable, OccNCommonTable>().ForEach(tbl => tbl.FitTable());
            _nailboard.GetOrganizerOccurrencesIs<IOccFanSpecialComponent, IOccFanSpecialComponent>().ForEach(fanSplicePoint => fanSplicePoint.FanSupp.FanPins(fanSplicePoint));
            _nailboard.GetOrganizerOccurrencesIs<IFanPointBase, IFanPointBase>().ForEach(fanControlPoint => ArrangeFanPoint(fanControlPoint));
        }

        public void ArrangeFanPoint(IFanPointBase fanPointBase, bool arrangeSymbols = true)
        {
            var maxWireDist = 0f;

            var maxSymbolWidth = 0f;
            var maxSymbolHeight = 0f;
            float dAB = 0f;

            var fanPoint = fanPointBase as IFanPoint;

            if (fanPoint != null)
            {
                // Visibility info is saved before FanPins and loaded afterwards, so the saved
                // visibility state is what remains after this re-fanning.
                fanPoint.FanSupp.SaveVisibilityInfo();
                fanPoint.FanSupp.FanPins(fanPoint, false);
                fanPoint.FanSupp.LoadVisibilityInfo();

                maxWireDist = GetMaxWireDistance(fanPoint);
            }

            GetMaxSymbolSize(fanPointBase, out maxSymbolWidth, out maxSymbolHeight);

            // dAB equals d0A equals maxWireDist, so addRadius below is just the maximum wire
            // distance. It stays 0 for fan point bases that are not IFanPoint.
            var d0A = maxWireDist; // radius of pins circule
   
            // radius of components
            dAB = d0A;

            if (arrangeSymbols)
                fanPointBase.FanSupport.ArrangeFanConnectorSymbols(fanPointBase, _nailboard);
            
            var addRadius = maxWireDist > dAB ? maxWireDist : dAB;

            if (fanPoint != null)
            {

                // Each entry maps a connector table ID to the pins of its connector or assembly.
                foreach (var kvp in this.GetTableToPin(fanPoint))
                {
                    var tbl = SelfControler<BaseOccurrence>.FindInstance(kvp.Key) as OccNConnectorTable;
                    var tblTm = tbl.TranslationP3;
                    OccNFanInPin p1 = null, p2 = null;
                    float prevAngle = 0;

                    // Every ordered pair is tried, including a pin with itself, and >= lets later
                    // equal pairs win; a single pin ends up paired with itself.
                    foreach (var firstPin in kvp.Value)
                    {
                        foreach (var secondPin in kvp.Value)
                        {
                            var angle = Math3D.GetAngleFrom3Points(fanPointBase.Center, firstPin.Center, secondPin.Center);

                            if (angle >= prevAngle)
                            {
                                p1 = firstPin;
                                p2 = secondPin;
                                prevAngle = angle;
                            }
                        }
                    }

                    if (p1 != null && p2 != null)
                    {
                        var ang = Math2D.GetAngleAcuteAxis(fanPointBase.Center, p1.Center, p2.Center);

                        // Moves the table onto the fan radius along the acute axis of the widest
                        // pin pair.
                        tblTm = Math2D.GetRelativePoint(fanPointBase.Center, addRadius, ang);

                        tbl.TranslationP3 = tblTm;
                    }

                    float moveX = 0;
                    float moveY = 0;

                    // Angle from x axis
                    float degreeAngleX = 0;

                    // Angle from y axis
                    float degreeAngleY = 0;

                    // degreeAngleY measures how far the table's direction from the centre lies
                    // from the vertical axis. It is compared with π/2 when the table has the
                    // larger Y and with 3π/2 otherwise.
                    if (fanPointBase.Center.Y < tbl.TranslationP3.Y)
                    {
                        degreeAngleY = Math.Abs((float)System.Math.PI / 2 - Math2D.GetAngleFromXAxis(fanPointBase.Center, tblTm));
                    }
                    else
                    {
                        degreeAngleY = Math.Abs(3 * (float)System.Math.PI / 2 - Math2D.GetAngleFromXAxis(fanPointBase.Center, tblTm));
                    }

                    // The largest symbol width and height plus a 0.02 margin form the gap kept
                    // beside the table.
                    var additionalWidth = maxSymbolWidth + 0.02f;
                    var additionalHeight = maxSymbolHeight + 0.02f;


                    // 20 degree and less angle will preposed 

                    if (degreeAngleY < 20 * Math.PI / 180)
                    {
                        // Within 20 degrees of vertical, the table is centred horizontally by
                        // shifting it half its width left. Otherwise it shifts its full width plus
                        // the gap to the left when it lies left of the centre, or right by the
                        // gap. Example: a table straight above the centre has degreeAngleY 0, so
                        // moveX is minus half its width.
                        moveX = tbl.Width / 2 * -1;
                    }
                    else
                    {
                        // if point x is equals x or greater than table  x
                        if (fanPointBase.Center.X >= tbl.TranslationP3.X)
                        {
                            moveX = (tbl.Width + additionalWidth) * -1;
                        }
                        else
                        {
                            moveX = additionalWidth;
                        }
                    }


                    degreeAngleX = 0f;

                    // degreeAngleX measures the distance from the horizontal axis. It is compared
                    // with 0 when the table lies to the right of the centre and with π otherwise.
                    if (fanPointBase.Center.X < tbl.TranslationP3.X)
                    {
                        degreeAngleX = Math.Abs(Math2D.GetAngleFromXAxis(fanPointBase.Center, tblTm));
                    }
                    else
                    {
                        degreeAngleX = Math.Abs((float)System.Math.PI - Math2D.GetAngleFromXAxis(fanPointBase.Center, tblTm));
                    }

                    if (degreeAngleX < 20 * Math.PI / 180)
                    {
                        // Near-horizontal tables move up by half their height; others move up by
                        // height plus gap when above the centre, or down by the gap. Example: a
                        // table straight above the centre has degreeAngleX π/2, so moveY is its
                        // height plus the gap.
                        moveY = tbl.Height / 2;
                    }
                    else
                    {
                        if (fanPointBase.Center.y < tbl.TranslationP3.y)
                            moveY = tbl.Height + additionalHeight;
                        else
                            moveY = additionalHeight * -1;
                    }

                    var vecMove = new Vector3(moveX, moveY, 0);

                    // A zero offset is skipped; otherwise the table moves the full length of
                    // vecMove along its direction.
                    if(!vecMove.IsZero())
                        tbl.TranslationP3 = Math2D.GetRelativePoint(tbl.TranslationP3, vecMove, vecMove.Length);
                }
            }
        }

        /// <summary>
        /// Maps table IDs to pins, considering only tables slaved to the fan point. A pin joins a
        /// table when both share a master connector, or else when the pin connector's parent
        /// assembly is the table's master assembly. A pin can be listed under several tables, and
        /// tables without pins are absent.
        /// </summary>
        private Dictionary<string, List<OccNFanInPin>> GetTableToPin(IFanPoint fanPoint)
        {
            var res = new Dictionary<string, List<OccNFanInPin>>();

            var pins = fanPoint.FanSupp.GetFPinItems();


            foreach (var pin in pins)
            {

                var connector = pin.ParentOrganizer.GetMasterOccsFirstIs<OccNConnector>(pin) as OccNConnector;
                // The assembly is reached only through the connector, so pins without a master
                // connector are never assigned.
                var assembly = connector != null ? connector.Parents.SingleOrDefaultSafe(occ => occ is OccNAssembly) : null;

                if (connector != null || assembly != null)
                {
                    foreach (var tbl in fanPoint.ParentOrganizer.GetSlavedOccs<OccNConnectorTable, OccNConnectorTable>((OccNControlPoint)fanPoint))
                    {
                        var tblCon = tbl.ParentOrganizer.GetMasterOccsFirstIs<OccNConnector>(tbl) as OccNConnector;

                        if (tblCon != null && connector.ID == tblCon.ID)
                        {
                            if (!res.ContainsKey(tbl.ID))
                                res.Add(tbl.ID, new List<OccNFanInPin>());

                            res[tbl.ID].Add(pin);
                        }
                        else
                        {
                            if (assembly != null)
                            {
                                var tblAssembly = tbl.ParentOrganizer.GetMasterOccsFirstIs<OccNAssembly>(tbl) as OccNAssembly;

                                if (tblAssembly != null && assembly.ID == tblAssembly.ID)
                                {
                                    if (!res.ContainsKey(tbl.ID))
                                        res.Add(tbl.ID, new List<OccNFanInPin>());

                                    res[tbl.ID].Add(pin);
                                }
                            }

                        }
                    }
                }
            }


     
            return res;
        }

        /// <summary>
        /// Width and height maxima are taken independently, so they can come from different
        /// symbols; both stay 0 when there are no symbols.
        /// </summary>
        private void GetMaxSymbolSize(IFanPointBase fanPointBase, out float maxSymbolWidth, out float maxSymbolHeight)
        {
            maxSymbolWidth = maxSymbolHeight = 0;
            var symbols = fanPointBase.FanSupport.GetConnectorSymbols(_nailboard);

            foreach (var symbol in symbols)
            {
                if (symbol.Width > maxSymbolWidth)
                    maxSymbolWidth = symbol.Width;

                if (symbol.Height > maxSymbolHeight)
                    maxSymbolHeight = symbol.Height;
            }
        }

        /// <summary>
        /// Returns the largest pin distance, or 0 when there are no pins. With notes shown, the
        /// distance is the node length times its note ratio plus 0.002 per unit of font size.
        /// Otherwise it is the straight distance from the fan centre to the node centre.
        /// </summary>
        private float GetMaxWireDistance(IFanPoint fanPoint)
        {
            var res = 0f;

            foreach (var node in fanPoint.FanSupp.GetPinItems())
            {
                float cDist = 0f;

                if (node != null)
                {
                    if (fanPoint.FanShowNotesUI)
                        cDist = node.Length * node.NoteRatio + node.NoteFont.Size * 0.002f;
                    else
                        cDist = Math3D.Distance(fanPoint.Center, node.Center);
                }
                else
                {
                    cDist = Math3D.Distance(fanPoint.Center, node.Center);
                }
                
                if (cDist > res)
                    res = cDist;
            }

            return res;
        }

        private FlexNailboard _nailboard;
    }
}
