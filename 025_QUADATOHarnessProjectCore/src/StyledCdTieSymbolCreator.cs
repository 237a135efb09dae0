/*
 * Creates tie symbols on a cable drawing for tie occurrences, building on the point item creator.
 */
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
		class StyledCdTieSymbolCreator : StyledCdPointItemCreator<OccCTie, OccNTieSymbol>
		{
			public StyledCdTieSymbolCreator(Flex2DDrawing drawing, bool forceCreate, bool forceRemove) : 
				base(drawing, forceCreate, forceRemove)
			{
			}

			protected override BaseOccurrence CreateSymbolOccurrence(BaseOccurrence controllingOcc)
			{
				// Only OccCTie occurrences produce an OccNTieSymbol. Anything else yields null,
				// which means no symbol is created.
				if (controllingOcc is OccCTie)
				{
					return new OccNTieSymbol(_drawing, controllingOcc as OccCTie);
				}
				else
				{
					return null;
				}
			}
		}
	}
}
