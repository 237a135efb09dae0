/*
 * Supplies write-only setters for the many properties of a plot frame, built on
 * DocumentBasePropertyList. Every property is offered twice: an assignable property calls the
 * two-argument setProp with its AnyPropertyId member, and a set_ method calls the three-argument
 * setProp with an index as well. The class keeps no fields, so all state lives wherever the
 * inherited setProp puts it, and the only call order is the one the caller chooses. An indexer
 * adds a short form for one property, and Dispose just hands off to the base class.
 */
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.MasterData
{
	public class PlotFramePropertyList : DocumentBasePropertyList
	{
		/// <summary>
		/// Wraps an existing StorableObject, passing it unchanged to DocumentBasePropertyList. This
		/// class adds no setup of its own.
		/// </summary>
		public PlotFramePropertyList(StorableObject obj) : base(obj)
		{
		}

		/// <summary>
		/// Creates a list without an object. It runs only the base parameterless constructor, so
		/// later setProp calls depend on what that base leaves in place.
		/// </summary>
		public PlotFramePropertyList()
		{
		}

		/// <summary>
		/// Each set_ method takes the index first and the value second, the same order it passes
		/// them to setProp. The pair can't be swapped by accident because the types differ (int
		/// versus PropertyValue).
		/// </summary>
		public void set_FRAME_POSITIONSIZE(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_POSITIONSIZE, index, pv); }
		public PropertyValue FRAME_POSITIONSIZE { set { setProp(AnyPropertyId.FRAME_POSITIONSIZE, value); } }

		/// <summary>
		/// X and Y of the evaluation area start point are separate ids, so a caller sets them one
		/// at a time, for example FRAME_EVALUATION_AREA_START_POINT_X = x and then the Y property.
		/// Each assignment is its own setProp call.
		/// </summary>
		public void set_FRAME_EVALUATION_AREA_START_POINT_X(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_EVALUATION_AREA_START_POINT_X, index, pv); }
		public PropertyValue FRAME_EVALUATION_AREA_START_POINT_X { set { setProp(AnyPropertyId.FRAME_EVALUATION_AREA_START_POINT_X, value); } }

		public void set_FRAME_EVALUATION_AREA_START_POINT_Y(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_EVALUATION_AREA_START_POINT_Y, index, pv); }
		public PropertyValue FRAME_EVALUATION_AREA_START_POINT_Y { set { setProp(AnyPropertyId.FRAME_EVALUATION_AREA_START_POINT_Y, value); } }

		/// <summary>
		/// Rows, columns and ladders each have their own id. This class sends each count in a
		/// separate setProp call and never derives one from another.
		/// </summary>
		public void set_FRAME_NUMBER_OF_ROWS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_NUMBER_OF_ROWS, index, pv); }
		public PropertyValue FRAME_NUMBER_OF_ROWS { set { setProp(AnyPropertyId.FRAME_NUMBER_OF_ROWS, value); } }

		public void set_FRAME_NUMBER_OF_COLUMS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_NUMBER_OF_COLUMS, index, pv); }
		public PropertyValue FRAME_NUMBER_OF_COLUMS { set { setProp(AnyPropertyId.FRAME_NUMBER_OF_COLUMS, value); } }

		public void set_FRAME_NUMBER_OF_LADDERS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_NUMBER_OF_LADDERS, index, pv); }
		public PropertyValue FRAME_NUMBER_OF_LADDERS { set { setProp(AnyPropertyId.FRAME_NUMBER_OF_LADDERS, value); } }

		public void set_FRAME_FORMAT_OF_NUMBERING_POSITION(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_FORMAT_OF_NUMBERING_POSITION, index, pv); }
		public PropertyValue FRAME_FORMAT_OF_NUMBERING_POSITION { set { setProp(AnyPropertyId.FRAME_FORMAT_OF_NUMBERING_POSITION, value); } }

		public void set_FRAME_ROW_AND_POS_ALPHABETIC_ALLOCATION(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_ROW_AND_POS_ALPHABETIC_ALLOCATION, index, pv); }
		public PropertyValue FRAME_ROW_AND_POS_ALPHABETIC_ALLOCATION { set { setProp(AnyPropertyId.FRAME_ROW_AND_POS_ALPHABETIC_ALLOCATION, value); } }

		public void set_FRAME_FORMAT_OF_ROW_NUMBERS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_FORMAT_OF_ROW_NUMBERS, index, pv); }
		public PropertyValue FRAME_FORMAT_OF_ROW_NUMBERS { set { setProp(AnyPropertyId.FRAME_FORMAT_OF_ROW_NUMBERS, value); } }

		/// <summary>
		/// FRAME_ASYNCHRON_ROWS and FRAME_ASYNCHRON_POS are passed like the other values. The class
		/// attaches no meaning to them and sends whatever PropertyValue it is given.
		/// </summary>
		public void set_FRAME_ASYNCHRON_ROWS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_ASYNCHRON_ROWS, index, pv); }
		public PropertyValue FRAME_ASYNCHRON_ROWS { set { setProp(AnyPropertyId.FRAME_ASYNCHRON_ROWS, value); } }

		public void set_FRAME_ASYNCHRON_POS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_ASYNCHRON_POS, index, pv); }
		public PropertyValue FRAME_ASYNCHRON_POS { set { setProp(AnyPropertyId.FRAME_ASYNCHRON_POS, value); } }

		public void set_FRAME_ROW_DESC_OF_NON_LOGICAL_PAGES(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_ROW_DESC_OF_NON_LOGICAL_PAGES, index, pv); }
		public PropertyValue FRAME_ROW_DESC_OF_NON_LOGICAL_PAGES { set { setProp(AnyPropertyId.FRAME_ROW_DESC_OF_NON_LOGICAL_PAGES, value); } }

		public void set_FRAME_PAGE_ORIENTATION(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PAGE_ORIENTATION, index, pv); }
		public PropertyValue FRAME_PAGE_ORIENTATION { set { setProp(AnyPropertyId.FRAME_PAGE_ORIENTATION, value); } }

		/// <summary>
		/// The start ids, alphasets and minimum digit count for path and position are separate ids
		/// too. Nothing in this class checks that the path and position settings agree.
		/// </summary>
		public void set_FRAME_PATH_STARTID(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PATH_STARTID, index, pv); }
		public PropertyValue FRAME_PATH_STARTID { set { setProp(AnyPropertyId.FRAME_PATH_STARTID, value); } }

		public void set_FRAME_POS_STARTID(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_POS_STARTID, index, pv); }
		public PropertyValue FRAME_POS_STARTID { set { setProp(AnyPropertyId.FRAME_POS_STARTID, value); } }

		public void set_FRAME_PATH_ALPHASET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PATH_ALPHASET, index, pv); }
		public PropertyValue FRAME_PATH_ALPHASET { set { setProp(AnyPropertyId.FRAME_PATH_ALPHASET, value); } }

		public void set_FRAME_POS_ALPHASET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_POS_ALPHASET, index, pv); }
		public PropertyValue FRAME_POS_ALPHASET { set { setProp(AnyPropertyId.FRAME_POS_ALPHASET, value); } }

		public void set_FRAME_PATHPOS_MINDIGITS(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PATHPOS_MINDIGITS, index, pv); }
		public PropertyValue FRAME_PATHPOS_MINDIGITS { set { setProp(AnyPropertyId.FRAME_PATHPOS_MINDIGITS, value); } }

		public void set_FRAME_ADD_PAGENAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_ADD_PAGENAME, index, pv); }
		public PropertyValue FRAME_ADD_PAGENAME { set { setProp(AnyPropertyId.FRAME_ADD_PAGENAME, value); } }

		public void set_FRAME_CONT_LADDER_DESCR(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_CONT_LADDER_DESCR, index, pv); }
		public PropertyValue FRAME_CONT_LADDER_DESCR { set { setProp(AnyPropertyId.FRAME_CONT_LADDER_DESCR, value); } }

		public void set_FRAME_DEFAULT_ALPHASET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_DEFAULT_ALPHASET, index, pv); }
		public PropertyValue FRAME_DEFAULT_ALPHASET { set { setProp(AnyPropertyId.FRAME_DEFAULT_ALPHASET, value); } }

		/// <summary>
		/// FRAME_AREA_X and FRAME_AREA_Y are split the same way as the start points. For example,
		/// set_FRAME_AREA_Y(2, v) reaches setProp as (FRAME_AREA_Y, 2, v).
		/// </summary>
		public void set_FRAME_AREA_X(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_AREA_X, index, pv); }
		public PropertyValue FRAME_AREA_X { set { setProp(AnyPropertyId.FRAME_AREA_X, value); } }

		public void set_FRAME_AREA_Y(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_AREA_Y, index, pv); }
		public PropertyValue FRAME_AREA_Y { set { setProp(AnyPropertyId.FRAME_AREA_Y, value); } }

		public void set_FRAME_PATH_REVERSE_NUMBERING(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PATH_REVERSE_NUMBERING, index, pv); }
		public PropertyValue FRAME_PATH_REVERSE_NUMBERING { set { setProp(AnyPropertyId.FRAME_PATH_REVERSE_NUMBERING, value); } }

		public void set_FRAME_POS_REVERSE_NUMBERING(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_POS_REVERSE_NUMBERING, index, pv); }
		public PropertyValue FRAME_POS_REVERSE_NUMBERING { set { setProp(AnyPropertyId.FRAME_POS_REVERSE_NUMBERING, value); } }

		/// <summary>
		/// The DXF block name and its insert coordinates go through three unrelated setProp calls,
		/// so setting a block name does not by itself supply coordinates.
		/// </summary>
		public void set_FRAME_DXF_BLOCKNAME(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_DXF_BLOCKNAME, index, pv); }
		public PropertyValue FRAME_DXF_BLOCKNAME { set { setProp(AnyPropertyId.FRAME_DXF_BLOCKNAME, value); } }

		public void set_FRAME_DXF_INSERTXCOORD(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_DXF_INSERTXCOORD, index, pv); }
		public PropertyValue FRAME_DXF_INSERTXCOORD { set { setProp(AnyPropertyId.FRAME_DXF_INSERTXCOORD, value); } }

		public void set_FRAME_DXF_INSERTYCOORD(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_DXF_INSERTYCOORD, index, pv); }
		public PropertyValue FRAME_DXF_INSERTYCOORD { set { setProp(AnyPropertyId.FRAME_DXF_INSERTYCOORD, value); } }

		public void set_FRAME_MOTORSWITCH_OFFSET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_MOTORSWITCH_OFFSET, index, pv); }
		public PropertyValue FRAME_MOTORSWITCH_OFFSET { set { setProp(AnyPropertyId.FRAME_MOTORSWITCH_OFFSET, value); } }

		public void set_FRAME_CONTACTIMAGE_OFFSET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_CONTACTIMAGE_OFFSET, index, pv); }
		public PropertyValue FRAME_CONTACTIMAGE_OFFSET { set { setProp(AnyPropertyId.FRAME_CONTACTIMAGE_OFFSET, value); } }

		public void set_FRAME_CONTACTIMAGE_POSTPONEMENT(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_CONTACTIMAGE_POSTPONEMENT, index, pv); }
		public PropertyValue FRAME_CONTACTIMAGE_POSTPONEMENT { set { setProp(AnyPropertyId.FRAME_CONTACTIMAGE_POSTPONEMENT, value); } }

		public void set_FRAME_AUTOY_OFFSET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_AUTOY_OFFSET, index, pv); }
		public PropertyValue FRAME_AUTOY_OFFSET { set { setProp(AnyPropertyId.FRAME_AUTOY_OFFSET, value); } }

		public void set_FRAME_AUTOX_OFFSET(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_AUTOX_OFFSET, index, pv); }
		public PropertyValue FRAME_AUTOX_OFFSET { set { setProp(AnyPropertyId.FRAME_AUTOX_OFFSET, value); } }

		/// <summary>
		/// Error counters and flags are set the same way as the layout values. This class does not
		/// reset or accumulate them.
		/// </summary>
		public void set_FRAME_ERRORCOUNT(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_ERRORCOUNT, index, pv); }
		public PropertyValue FRAME_ERRORCOUNT { set { setProp(AnyPropertyId.FRAME_ERRORCOUNT, value); } }

		public void set_FRAME_GRAPHICERROR(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_GRAPHICERROR, index, pv); }
		public PropertyValue FRAME_GRAPHICERROR { set { setProp(AnyPropertyId.FRAME_GRAPHICERROR, value); } }

		public void set_FRAME_PLACEDPROPERROR(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PLACEDPROPERROR, index, pv); }
		public PropertyValue FRAME_PLACEDPROPERROR { set { setProp(AnyPropertyId.FRAME_PLACEDPROPERROR, value); } }

		public void set_FRAME_PATHSIZE(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_PATHSIZE, index, pv); }
		public PropertyValue FRAME_PATHSIZE { set { setProp(AnyPropertyId.FRAME_PATHSIZE, value); } }

		public void set_FRAME_EVALUATION_DIRECTION(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_EVALUATION_DIRECTION, index, pv); }
		public PropertyValue FRAME_EVALUATION_DIRECTION { set { setProp(AnyPropertyId.FRAME_EVALUATION_DIRECTION, value); } }

		public void set_FRAME_DEVTAGSEARCHDIR_FOR_GOST(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_DEVTAGSEARCHDIR_FOR_GOST, index, pv); }
		public PropertyValue FRAME_DEVTAGSEARCHDIR_FOR_GOST { set { setProp(AnyPropertyId.FRAME_DEVTAGSEARCHDIR_FOR_GOST, value); } }

		public void set_FRAME_DEVTAGSEARCHDIR_BOXESONLY(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_DEVTAGSEARCHDIR_BOXESONLY, index, pv); }
		public PropertyValue FRAME_DEVTAGSEARCHDIR_BOXESONLY { set { setProp(AnyPropertyId.FRAME_DEVTAGSEARCHDIR_BOXESONLY, value); } }

		/// <summary>
		/// FRAME_IMPORTERROR is the last id with its own set_ method. The indexer below is the only
		/// indexed path for FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC.
		/// </summary>
		public void set_FRAME_IMPORTERROR(int index, PropertyValue pv) { setProp(AnyPropertyId.FRAME_IMPORTERROR, index, pv); }
		public PropertyValue FRAME_IMPORTERROR { set { setProp(AnyPropertyId.FRAME_IMPORTERROR, value); } }

		/// <summary>
		/// Writing list[i] = v sets FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC at index i.
		/// </summary>
		public PropertyValue this[int index] { set { setProp(AnyPropertyId.FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC, index, value); } }
		/// <summary>
		/// This is the non-indexed form of the same id: FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC = v
		/// calls setProp with the id and value but no index, unlike list[i] = v.
		/// </summary>
		public PropertyValue FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC { set { setProp(AnyPropertyId.FORM_BEHAVIOUR_PROPERTY_VAL_GRAPHIC, value); } }

		#region IDisposable Support
		/// <summary>
		/// Forwards the disposing flag unchanged to DocumentBasePropertyList.Dispose. Since the
		/// class holds no fields, it has nothing of its own to release.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// In the standard pattern, true comes from an explicit Dispose() call and false from a
			// finalizer. Both cases end in the same base call with that flag.
			if (disposing)
			{
				// Anything released here would run before base.Dispose(true), and the finally
				// keeps the base call from being skipped if that release throws.
				try {
				} finally {
					base.Dispose(true);
				}
			}
			else
			{
				// The false path mirrors the true one, with the same try/finally, so
				// base.Dispose(false) runs even if code added to the try fails.
				try {
				} finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
