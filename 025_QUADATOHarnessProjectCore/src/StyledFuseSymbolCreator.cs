/*
 * Creates fuse symbols for nailboard fuse occurrences, using the nailboard's 2D view as the view
 * for each fuse.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore
{
	namespace DisplayConfigurations.Nailboard.ItemCreators
	{
		class StyledFuseSymbolCreator : StyledPointSymbolCreator<OccNFuse, OccNFuseSymbol>
		{
			public StyledFuseSymbolCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove) : 
				base(nailboard, forceCreate, forceRemove)
			{
			}

			protected override OccNFuseSymbol CreateSymbolInstance(OccNFuse nbOcc)
			{
				return new OccNFuseSymbol(_drawing, nbOcc);
			}

			/// <summary>
			/// The view is taken from the nailboard for the given occurrence.
			/// </summary>
			protected override View GetFirst2DView(IOccurrence cPoint) => GetNailboard2DView(cPoint);
		}
	}

}
