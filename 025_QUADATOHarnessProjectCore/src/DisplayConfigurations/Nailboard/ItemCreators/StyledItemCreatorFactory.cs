/*
 * Picks the object that creates, places or removes a styled item for one display-configuration
 * definition. It chooses by the definition's exact runtime type and by whether the drawing is a
 * FlexNailboard or another Flex2DDrawing. Symbol settings map directly to a creator. Table
 * settings are recognised as TableSettingsPlace and resolved through the occurrence type they
 * decorate. The second extension method starts from a styleable occurrence, collects the
 * definitions that the nailboard's current display configuration holds for it, and returns the
 * first creator the first method can build.
 */
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
	internal static class StyledItemCreatorFactory
	{
		/// <summary>
		/// Returns null for a null drawing or definition. Every branch has the same shape: a
		/// FlexNailboard gets the plain creator, and any other drawing gets the Cd variant.
		/// </summary>
		public static StyledItemCreatorBase GetStyledItemCreatorFor(this Flex2DDrawing drawing, IStylePlaceableDefinition definition, bool styleForced, IFanPointMissingConnSymbolsTables missingSymbolsTables)
		{
			if (drawing == null)
				return null;
			if (definition == null)
				return null;

			var place = definition.Place;
			// remove is true only when the definition is not placed and styling is forced. For
			// example, Place false with styleForced true gives place false and remove true, while
			// Place true always gives remove false. The non-short-circuit & yields the same value
			// as && here.
			var remove = !definition.Place & styleForced;


			// Types are compared exactly with ==, so a subclass of one of these settings classes
			// matches none of the branches and ends in the failure report below.
			var itemType = definition.GetType();

			if (itemType == typeof(CableTieSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledCableTieSymbolCreator(drawing, place, remove);
				}
				return new StyledCdTieSymbolCreator(drawing, place, remove);
			}

		    if (itemType == typeof(LabelSymbolSettings))
		    {
                if (drawing is FlexNailboard)
                {
                    return new StyledLabelSymbolCreator(drawing, place, remove);
                }
                return new StyledCdLabelSymbolCreator(drawing, place, remove);
		    }
            
			if (itemType == typeof(SpliceSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledSpliceSymbolCreator(drawing, place, remove);
				}
				return new StyledCdSpliceSymbolCreator(drawing, place, remove);
			}

			if (itemType == typeof(FuseSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledFuseSymbolCreator(drawing, place, remove);
				}
				return new StyledCdFuseSymbolCreator(drawing, place, remove);
			}

			if (itemType == typeof(ResistorSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledResistorSymbolCreator(drawing, place, remove);
				}
				return new StyledCdResistorSymbolCreator(drawing, place, remove);
			}

			if (itemType == typeof(CapacitorSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledCapacitorSymbolCreator(drawing, place, remove);
				}
				return new StyledCdCapacitorSymbolCreator(drawing, place, remove);
			}
			
			if (itemType == typeof(LightSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledLightSymbolCreator(drawing, place, remove);
				}
				return new StyledCdLightSymbolCreator(drawing, place, remove);
			}

			if (itemType == typeof(SpiderDiagramSettings))
			{
				if (drawing is FlexNailboard)
				{
					return new StyledSpliceSpiderCreator(drawing, place, remove);
				}			
				return new StyledCdSpiderDiagramCreator(drawing, place, remove);
			}

			if(itemType == typeof(ConnectorSymbolSettings))
			{
				if (drawing is FlexNailboard)
				{
					// Only the nailboard connector creators receive the missing-symbol tables; the
					// Cd connector creators are built without them.
					return new StyledConnectorSymbolCreator(drawing, place, remove, missingSymbolsTables);
				}
				return new StyledCdConnObjectSymbolCreator(drawing, place, remove);
			}

			// Table settings are told apart by DecorationContextType rather than by their own
			// class. A TableSettingsPlace whose decorated type is not listed falls through to the
			// failure report.
			var t = definition as TableSettingsPlace;
			if (t != null)
			{
				var decoratedType = t.DecorationContextType;
				if (decoratedType == typeof(OccNConnectorTable))
				{
					if (drawing is FlexNailboard)
					{
						return new StyledConnectorTableCreator(drawing, place, remove, missingSymbolsTables);
					}						
					return new StyledCdConnObjectTableCreator(drawing, place, remove);
				}

				if (decoratedType == typeof(OccNSpliceTable))
				{
					if (drawing is FlexNailboard)
					{
						return new StyledNbSpliceTableCreator(drawing, place, remove);
					}
					return new StyledCdSpliceTableCreator(drawing, place, remove);
				}

				if (decoratedType == typeof(OccNResistorTable))
				{
					if (drawing is FlexNailboard)
					{
						return new StyledNbResistorTableCreator(drawing, place, remove);
					}
					return new StyledCdResistorTableCreator(drawing, place, remove);
				}

				if (decoratedType == typeof(OccNCapacitorTable))
				{
					if (drawing is FlexNailboard)
					{
						return new StyledNbCapacitorTableCreator(drawing, place, remove);
					}
					return new StyledCdCapacitorTableCreator(drawing, place, remove);
				}
					
				if (decoratedType == typeof(OccNFuseTable))
				{
					if (drawing is FlexNailboard)
					{
						return new StyledNbFuseTableCreator(drawing, place, remove);
					}
					return new StyledCdFuseTableCreator(drawing, place, remove);
				}

				if (decoratedType == typeof(OccNLightTable))
				{
					if (drawing is FlexNailboard)
					{
						return new StyledNbLightTableCreator(drawing, place, remove);
					}
					return new StyledCdLightTableCreator(drawing, place, remove);
				}
			}
			// Passes the name of the unmatched definition type to RedPillMod.FailByPET; if control
			// returns, the caller gets null.
			RedPillMod.FailByPET("StyledItemCreatorFactory: unknown definition '{0}'".FormatMe(definition.GetType().Name));
			return null;
		}

		/// <summary>
		/// Works only for occurrences whose parent organizer is a FlexNailboard and returns null
		/// otherwise. styleForced defaults to true.
		/// </summary>
		public static StyledItemCreatorBase GetStyleItemCreatorFor(this IStyleableOccurrence styleableOcc, bool styleForced = true)
		{
			if (styleableOcc == null)
				return null;
			var nb = styleableOcc.ParentOrganizer as FlexNailboard;
			if (nb == null)
				return null;

			// Select is lazy, so FirstOrDefault stops at the first definition that yields a
			// creator, and later definitions are never passed to the factory. The shared
			// EmptyFanPointMissingConnSymbolsTable instance is passed as the missing-symbols
			// tables. The occurrence is cast with as, so one that is not an OccBaseNailboard
			// reaches GetDefinitionFor as null.
			var result =
				nb.CurrentDisplayConfiguration.GetDefinitionFor(styleableOcc as OccBaseNailboard)
					.OfType<IStylePlaceableDefinition>()
					.Select(d => nb.GetStyledItemCreatorFor(d, styleForced, Singleton<EmptyFanPointMissingConnSymbolsTable>.Instance))
					.WhereNotNull()
					.FirstOrDefault();

			return result;
		}
	}
}
