/*
 * Builds splice tables for splice points. It reuses the special component table creator, so
 * positioning, drawing and relations come from there.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using System.Xml.Serialization;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore
{
	namespace DisplayConfigurations.Nailboard.ItemCreators
	{
		class StyledCdSpliceTableCreator : StyledCdSpecialComponentTableCreator
		{
			public StyledCdSpliceTableCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : 
				base(nailboard, forceCreate, forceRemove)
			{
			}

			/// <summary>
			/// The master is cast to OccCSplicePoint with as. A special component of any other kind
			/// therefore reaches the table constructor as null.
			/// </summary>
			protected override OccNBaseComponentTable CreateMyTable(OccCSpecialComponentBase specialCompMaster)
			{
				return new OccNSpliceTable(_drawing, specialCompMaster as OccCSplicePoint);
			}

			/// <summary>
			/// Only splice points control a table here. Other special components get none from this
			/// creator.
			/// </summary>
			protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
			{
				return occs.OfType<OccCSplicePoint>();
			}
		}
	}
}
