/*
 * Maps named page properties onto fixed integer property ids and hands each write to the inherited
 * setProp, so the class itself keeps no state beyond what DocumentBasePropertyList holds. The
 * named properties come in pairs with set_NAME(index, pv) methods that use the same id. The
 * property form calls the two-argument setProp for an unindexed write, and the method form calls
 * the three-argument setProp to write at a caller-chosen index. Ids fall into blocks: 40101 to
 * 40200 for the custom supplementary fields, 1100 to 1850 for designation parts, and 3010 to 25101
 * for user, project, page, frame and editing-area data. A list is built either around a
 * StorableObject passed to the base or through the parameterless base constructor, and Dispose
 * runs two empty release hooks before forwarding the disposing flag to the base.
 */
namespace Quadato.DorvaLix.DataModel
{
	/// <summary>
	/// Declares no fields; every member only chooses which id, and optionally which index, to pass
	/// down. Each property and the indexer has only a set accessor, so this class offers no way to
	/// read a value back, and expressions such as list.PAGE_NAME += x do not compile because +=
	/// needs a getter.
	/// </summary>
	public class PagePropertyList : DocumentBasePropertyList
	{
		/// <summary>
		/// Hands obj unchanged to the base constructor and keeps no reference of its own, so what
		/// the list is bound to, and what happens when obj is null, is decided entirely in
		/// DocumentBasePropertyList.
		/// </summary>
		public PagePropertyList(StorableObject obj) : base(obj)
		{
		}

		/// <summary>
		/// Runs the parameterless base constructor implicitly. A list built this way gets no
		/// StorableObject from this class, so any later setProp call depends on how the base
		/// handles a list with nothing bound to it.
		/// </summary>
		public PagePropertyList()
		{
		}

		/// <summary>
		/// Custom supplementary field 100 uses id 40200, which is 40100 plus the field number, the
		/// same rule as fields 01 to 99 (field 01 → 40101, field 57 → 40157). It is declared ahead
		/// of field 01, so the members are not in id order; search by id rather than by position
		/// when changing one. Obsolete with false makes each use a compiler warning rather than an
		/// error, and EditorBrowsable Never hides the member from editor completion lists while
		/// leaving it fully callable.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD100
		{
			set
			{
				// Unindexed write of 40200. The indexer and set_PAGE_CUSTOM_SUPPLEMENTARYFIELD100
				// send the same 40200 together with an index, so all three routes lead to one id.
				setProp(40200, value);
			}
		}

		/// <summary>
		/// Field 01 starts the run of ids that counts upward from 40101. The two-digit suffix in
		/// each name is the offset from 40100, so renumbering a field means changing both this
		/// literal and the one in set_PAGE_CUSTOM_SUPPLEMENTARYFIELD01, or the two routes end up on
		/// different ids.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD01
		{
			set
			{
				// The value goes to setProp exactly as given; no null or type check happens in
				// this accessor, so a null PropertyValue reaches the base unchanged.
				setProp(40101, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD02
		{
			set
			{
				setProp(40102, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD03
		{
			set
			{
				setProp(40103, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD04
		{
			set
			{
				setProp(40104, value);
			}
		}

		/// <summary>
		/// Field 05 → 40105. Because only a setter exists, list.PAGE_CUSTOM_SUPPLEMENTARYFIELD05 =
		/// pv compiles, while reading the member, passing it as a ref argument or applying a
		/// compound operator to it does not.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD05
		{
			set
			{
				setProp(40105, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD06
		{
			set
			{
				setProp(40106, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD07
		{
			set
			{
				setProp(40107, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD08
		{
			set
			{
				setProp(40108, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD09
		{
			set
			{
				// The leading zero in the name does not change the arithmetic: field 09 is 40100 +
				// 9 = 40109.
				setProp(40109, value);
			}
		}

		/// <summary>
		/// Field 10 is the first with two significant digits: 40100 + 10 = 40110. From here up to
		/// field 99, the name's suffix and the last two digits of the id are the same, which makes
		/// a mistyped literal easy to spot by eye.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD10
		{
			set
			{
				setProp(40110, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD11
		{
			set
			{
				setProp(40111, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD12
		{
			set
			{
				setProp(40112, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD13
		{
			set
			{
				setProp(40113, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD14
		{
			set
			{
				setProp(40114, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD15
		{
			set
			{
				setProp(40115, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD16
		{
			set
			{
				setProp(40116, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD17
		{
			set
			{
				setProp(40117, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD18
		{
			set
			{
				setProp(40118, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD19
		{
			set
			{
				setProp(40119, value);
			}
		}

		/// <summary>
		/// Field 20 → 40120. The indexed twin set_PAGE_CUSTOM_SUPPLEMENTARYFIELD20 sends the same
		/// 40120 with a caller index, so a plain write here and an indexed write there address the
		/// same id and differ only in the index argument.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD20
		{
			set
			{
				setProp(40120, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD21
		{
			set
			{
				setProp(40121, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD22
		{
			set
			{
				setProp(40122, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD23
		{
			set
			{
				setProp(40123, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD24
		{
			set
			{
				setProp(40124, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD25
		{
			set
			{
				setProp(40125, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD26
		{
			set
			{
				setProp(40126, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD27
		{
			set
			{
				setProp(40127, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD28
		{
			set
			{
				setProp(40128, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD29
		{
			set
			{
				setProp(40129, value);
			}
		}

		/// <summary>
		/// Field 30 → 40130. The accessor has no try or catch, so any exception thrown inside
		/// setProp propagates straight to the code that assigned the property.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD30
		{
			set
			{
				setProp(40130, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD31
		{
			set
			{
				setProp(40131, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD32
		{
			set
			{
				setProp(40132, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD33
		{
			set
			{
				setProp(40133, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD34
		{
			set
			{
				setProp(40134, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD35
		{
			set
			{
				setProp(40135, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD36
		{
			set
			{
				setProp(40136, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD37
		{
			set
			{
				setProp(40137, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD38
		{
			set
			{
				setProp(40138, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD39
		{
			set
			{
				setProp(40139, value);
			}
		}

		/// <summary>
		/// Field 40 → 40140. The assignment expression list.PAGE_CUSTOM_SUPPLEMENTARYFIELD40 = pv
		/// still yields pv to the surrounding code, since C# assignment returns the assigned value
		/// whatever the setter does with it.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD40
		{
			set
			{
				setProp(40140, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD41
		{
			set
			{
				setProp(40141, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD42
		{
			set
			{
				setProp(40142, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD43
		{
			set
			{
				setProp(40143, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD44
		{
			set
			{
				setProp(40144, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD45
		{
			set
			{
				setProp(40145, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD46
		{
			set
			{
				setProp(40146, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD47
		{
			set
			{
				setProp(40147, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD48
		{
			set
			{
				setProp(40148, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD49
		{
			set
			{
				setProp(40149, value);
			}
		}

		/// <summary>
		/// Field 50 → 40150, the middle of the 40101 to 40200 band. The block holds exactly one
		/// hundred ids, one per field, with no gaps or duplicates among fields 01 to 100.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD50
		{
			set
			{
				setProp(40150, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD51
		{
			set
			{
				setProp(40151, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD52
		{
			set
			{
				setProp(40152, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD53
		{
			set
			{
				setProp(40153, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD54
		{
			set
			{
				setProp(40154, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD55
		{
			set
			{
				setProp(40155, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD56
		{
			set
			{
				setProp(40156, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD57
		{
			set
			{
				setProp(40157, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD58
		{
			set
			{
				setProp(40158, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD59
		{
			set
			{
				setProp(40159, value);
			}
		}

		/// <summary>
		/// Field 60 → 40160. Like every custom field property, it differs from its neighbours only
		/// in the name suffix and the id literal, so a copy-edit that updates one without the other
		/// sends the value to the wrong field.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD60
		{
			set
			{
				setProp(40160, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD61
		{
			set
			{
				setProp(40161, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD62
		{
			set
			{
				setProp(40162, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD63
		{
			set
			{
				setProp(40163, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD64
		{
			set
			{
				setProp(40164, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD65
		{
			set
			{
				setProp(40165, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD66
		{
			set
			{
				setProp(40166, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD67
		{
			set
			{
				setProp(40167, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD68
		{
			set
			{
				setProp(40168, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD69
		{
			set
			{
				setProp(40169, value);
			}
		}

		/// <summary>
		/// Field 70 → 40170. Marking the member obsolete changes nothing at run time; the setter
		/// still performs the same setProp call whether or not the caller's build treats warnings
		/// as errors.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD70
		{
			set
			{
				setProp(40170, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD71
		{
			set
			{
				setProp(40171, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD72
		{
			set
			{
				setProp(40172, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD73
		{
			set
			{
				setProp(40173, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD74
		{
			set
			{
				setProp(40174, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD75
		{
			set
			{
				setProp(40175, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD76
		{
			set
			{
				setProp(40176, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD77
		{
			set
			{
				setProp(40177, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD78
		{
			set
			{
				setProp(40178, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD79
		{
			set
			{
				setProp(40179, value);
			}
		}

		/// <summary>
		/// Field 80 → 40180. Hiding the member from completion lists does not stop reflection or
		/// late-bound callers from finding it by name and setting it.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD80
		{
			set
			{
				setProp(40180, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD81
		{
			set
			{
				setProp(40181, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD82
		{
			set
			{
				setProp(40182, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD83
		{
			set
			{
				setProp(40183, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD84
		{
			set
			{
				setProp(40184, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD85
		{
			set
			{
				setProp(40185, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD86
		{
			set
			{
				setProp(40186, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD87
		{
			set
			{
				setProp(40187, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD88
		{
			set
			{
				setProp(40188, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD89
		{
			set
			{
				setProp(40189, value);
			}
		}

		/// <summary>
		/// Field 90 → 40190, ten below the 40200 shared by field 100 and the indexer.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD90
		{
			set
			{
				setProp(40190, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD91
		{
			set
			{
				setProp(40191, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD92
		{
			set
			{
				setProp(40192, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD93
		{
			set
			{
				setProp(40193, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD94
		{
			set
			{
				setProp(40194, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD95
		{
			set
			{
				setProp(40195, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD96
		{
			set
			{
				setProp(40196, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD97
		{
			set
			{
				setProp(40197, value);
			}
		}

		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD98
		{
			set
			{
				setProp(40198, value);
			}
		}

		/// <summary>
		/// Field 99 → 40199, the last id before 40200. The next number is already taken by
		/// PAGE_CUSTOM_SUPPLEMENTARYFIELD100 and the indexer, so no further field can be added to
		/// this scheme without colliding with them.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_CUSTOM_SUPPLEMENTARYFIELD99
		{
			set
			{
				setProp(40199, value);
			}
		}

		/// <summary>
		/// Writes id 40200, the same id as PAGE_CUSTOM_SUPPLEMENTARYFIELD100, at position index;
		/// list[3] = pv becomes setProp(40200, 3, pv). The int is an index into that single
		/// property, not a field number, so list[57] = pv does not reach field 57 (40157). Being
		/// set-only, list[i] cannot be read, and it carries the same obsolete marking as the custom
		/// field properties.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue this[int index]
		{
			set
			{
				// The index is passed on without any range check here, so zero, negative or very
				// large values reach setProp unchanged and are accepted or rejected there.
				setProp(40200, index, value);
			}
		}

		/// <summary>
		/// Designation ids form one block of a hundred per aspect: plant 1100s, location 1200s,
		/// functional assignment 1300s, place of installation 1400s, document type 1500s,
		/// user-defined 1600s, installation number 1700s and product 1800s. The aspect itself takes
		/// the block base with offset +0, so plant is 1100 + 0.
		/// </summary>
		public PropertyValue DESIGNATION_PLANT
		{
			set
			{
				setProp(1100, value);
			}
		}

		/// <summary>
		/// Sub level n of the plant is 1100 + n, so SUBPLANT1 → 1101 and SUBPLANT9 → 1109. The
		/// members stop at level 9, so the +1 to +9 band is the whole sub-level range in every
		/// block that has sub levels.
		/// </summary>
		public PropertyValue DESIGNATION_SUBPLANT1
		{
			set
			{
				setProp(1101, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT2
		{
			set
			{
				setProp(1102, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT3
		{
			set
			{
				setProp(1103, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT4
		{
			set
			{
				setProp(1104, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT5
		{
			set
			{
				setProp(1105, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT6
		{
			set
			{
				setProp(1106, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT7
		{
			set
			{
				setProp(1107, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT8
		{
			set
			{
				setProp(1108, value);
			}
		}

		/// <summary>
		/// SUBPLANT9 → 1109 is the last sub-level id. The next plant member jumps to 1120, so no
		/// member of this class uses 1110 to 1119.
		/// </summary>
		public PropertyValue DESIGNATION_SUBPLANT9
		{
			set
			{
				setProp(1109, value);
			}
		}

		/// <summary>
		/// Full value at offset +20: 1100 + 20 = 1120. Every designation block uses the same +20
		/// for its FULL member, giving 1220, 1320, 1420, 1520, 1620, 1720 and 1820.
		/// </summary>
		public PropertyValue DESIGNATION_FULLPLANT
		{
			set
			{
				setProp(1120, value);
			}
		}

		/// <summary>
		/// Full sub value at offset +21 (1121), one past the full value; the other blocks follow
		/// with 1221, 1321, and so on up to 1821.
		/// </summary>
		public PropertyValue DESIGNATION_FULLSUBPLANT
		{
			set
			{
				setProp(1121, value);
			}
		}

		/// <summary>
		/// Leading parts at offset +22 (1122), the last of the three consecutive full-value ids in
		/// each block.
		/// </summary>
		public PropertyValue DESIGNATION_PLANT_LEADINGPARTS
		{
			set
			{
				setProp(1122, value);
			}
		}

		/// <summary>
		/// Description at offset +30: 1100 → 1130. Each sub level keeps that same distance from its
		/// own id, so SUBPLANT3 1103 pairs with SUBPLANT3_DESCR 1133.
		/// </summary>
		public PropertyValue DESIGNATION_PLANT_DESCR
		{
			set
			{
				setProp(1130, value);
			}
		}

		/// <summary>
		/// SUBPLANT1_DESCR → 1131 = 1101 + 30. Swapping a sub level and its description would cross
		/// the 1100s and 1130s bands, so keep the +30 pairing when editing.
		/// </summary>
		public PropertyValue DESIGNATION_SUBPLANT1_DESCR
		{
			set
			{
				setProp(1131, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT2_DESCR
		{
			set
			{
				setProp(1132, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT3_DESCR
		{
			set
			{
				setProp(1133, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT4_DESCR
		{
			set
			{
				setProp(1134, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT5_DESCR
		{
			set
			{
				setProp(1135, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT6_DESCR
		{
			set
			{
				setProp(1136, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT7_DESCR
		{
			set
			{
				setProp(1137, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLANT8_DESCR
		{
			set
			{
				setProp(1138, value);
			}
		}

		/// <summary>
		/// 1139 = 1100 + 30 + 9 closes the plant description band; the next plant id skips to 1140.
		/// </summary>
		public PropertyValue DESIGNATION_SUBPLANT9_DESCR
		{
			set
			{
				setProp(1139, value);
			}
		}

		/// <summary>
		/// Full value with prefix at offset +40 (1140), a separate id from the +20 full value, so
		/// setting one does not pass anything for the other.
		/// </summary>
		public PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX
		{
			set
			{
				setProp(1140, value);
			}
		}

		/// <summary>
		/// Full description at offset +50 (1150), the highest offset used in any designation block;
		/// the location block starts right after at 1200.
		/// </summary>
		public PropertyValue DESIGNATION_FULLPLANT_DESCR
		{
			set
			{
				setProp(1150, value);
			}
		}

		/// <summary>
		/// The location block starts at 1200 and copies the plant block's offsets exactly, so each
		/// location member is its plant counterpart plus 100: SUBPLANT4 1104 ↔ SUBLOCATION4 1204,
		/// PLANT_DESCR 1130 ↔ LOCATION_DESCR 1230.
		/// </summary>
		public PropertyValue DESIGNATION_LOCATION
		{
			set
			{
				setProp(1200, value);
			}
		}

		/// <summary>
		/// SUBLOCATION1 → 1200 + 1 = 1201; levels 1 to 9 run to 1209.
		/// </summary>
		public PropertyValue DESIGNATION_SUBLOCATION1
		{
			set
			{
				setProp(1201, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION2
		{
			set
			{
				setProp(1202, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION3
		{
			set
			{
				setProp(1203, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION4
		{
			set
			{
				setProp(1204, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION5
		{
			set
			{
				setProp(1205, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION6
		{
			set
			{
				setProp(1206, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION7
		{
			set
			{
				setProp(1207, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION8
		{
			set
			{
				setProp(1208, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION9
		{
			set
			{
				setProp(1209, value);
			}
		}

		/// <summary>
		/// FULLLOCATION = 1200 + 20 = 1220; FULLSUBLOCATION and LOCATION_LEADINGPARTS follow at
		/// 1221 and 1222.
		/// </summary>
		public PropertyValue DESIGNATION_FULLLOCATION
		{
			set
			{
				setProp(1220, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBLOCATION
		{
			set
			{
				setProp(1221, value);
			}
		}

		public PropertyValue DESIGNATION_LOCATION_LEADINGPARTS
		{
			set
			{
				setProp(1222, value);
			}
		}

		/// <summary>
		/// LOCATION_DESCR = 1200 + 30 = 1230, and each SUBLOCATIONn_DESCR is 1230 + n, so
		/// SUBLOCATION7_DESCR → 1237.
		/// </summary>
		public PropertyValue DESIGNATION_LOCATION_DESCR
		{
			set
			{
				setProp(1230, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION1_DESCR
		{
			set
			{
				setProp(1231, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION2_DESCR
		{
			set
			{
				setProp(1232, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION3_DESCR
		{
			set
			{
				setProp(1233, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION4_DESCR
		{
			set
			{
				setProp(1234, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION5_DESCR
		{
			set
			{
				setProp(1235, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION6_DESCR
		{
			set
			{
				setProp(1236, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION7_DESCR
		{
			set
			{
				setProp(1237, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION8_DESCR
		{
			set
			{
				setProp(1238, value);
			}
		}

		public PropertyValue DESIGNATION_SUBLOCATION9_DESCR
		{
			set
			{
				setProp(1239, value);
			}
		}

		/// <summary>
		/// FULLLOCATION_WITHPREFIX = 1200 + 40 = 1240, and FULLLOCATION_DESCR follows at 1250 to
		/// close the block.
		/// </summary>
		public PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX
		{
			set
			{
				setProp(1240, value);
			}
		}

		public PropertyValue DESIGNATION_FULLLOCATION_DESCR
		{
			set
			{
				setProp(1250, value);
			}
		}

		/// <summary>
		/// The functional assignment block is the plant block plus 200, so FUNCTIONALASSIGNMENT →
		/// 1300 and SUBFUNCTIONALASSIGNMENTn → 1300 + n.
		/// </summary>
		public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT
		{
			set
			{
				setProp(1300, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1
		{
			set
			{
				setProp(1301, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2
		{
			set
			{
				setProp(1302, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3
		{
			set
			{
				setProp(1303, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4
		{
			set
			{
				setProp(1304, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5
		{
			set
			{
				setProp(1305, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6
		{
			set
			{
				setProp(1306, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7
		{
			set
			{
				setProp(1307, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8
		{
			set
			{
				setProp(1308, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9
		{
			set
			{
				setProp(1309, value);
			}
		}

		/// <summary>
		/// FULLFUNCTIONALASSIGNMENT = 1300 + 20 = 1320; its FULLSUB and LEADINGPARTS members take
		/// 1321 and 1322.
		/// </summary>
		public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT
		{
			set
			{
				setProp(1320, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT
		{
			set
			{
				setProp(1321, value);
			}
		}

		public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS
		{
			set
			{
				setProp(1322, value);
			}
		}

		/// <summary>
		/// FUNCTIONALASSIGNMENT_DESCR = 1330, and SUBFUNCTIONALASSIGNMENTn_DESCR = 1330 + n, for
		/// example level 5 → 1335.
		/// </summary>
		public PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR
		{
			set
			{
				setProp(1330, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR
		{
			set
			{
				setProp(1331, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR
		{
			set
			{
				setProp(1332, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR
		{
			set
			{
				setProp(1333, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR
		{
			set
			{
				setProp(1334, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR
		{
			set
			{
				setProp(1335, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR
		{
			set
			{
				setProp(1336, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR
		{
			set
			{
				setProp(1337, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR
		{
			set
			{
				setProp(1338, value);
			}
		}

		public PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR
		{
			set
			{
				setProp(1339, value);
			}
		}

		/// <summary>
		/// FULLFUNCTIONALASSIGNMENT_WITHPREFIX = 1340, then FULLFUNCTIONALASSIGNMENT_DESCR = 1350
		/// ends the 1300 block.
		/// </summary>
		public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX
		{
			set
			{
				setProp(1340, value);
			}
		}

		public PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR
		{
			set
			{
				setProp(1350, value);
			}
		}

		/// <summary>
		/// The place of installation block is the plant block plus 300: PLACEOFINSTALLATION → 1400,
		/// SUBPLACEOFINSTALLATIONn → 1400 + n.
		/// </summary>
		public PropertyValue DESIGNATION_PLACEOFINSTALLATION
		{
			set
			{
				setProp(1400, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1
		{
			set
			{
				setProp(1401, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2
		{
			set
			{
				setProp(1402, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3
		{
			set
			{
				setProp(1403, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4
		{
			set
			{
				setProp(1404, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5
		{
			set
			{
				setProp(1405, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6
		{
			set
			{
				setProp(1406, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7
		{
			set
			{
				setProp(1407, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8
		{
			set
			{
				setProp(1408, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9
		{
			set
			{
				setProp(1409, value);
			}
		}

		/// <summary>
		/// FULLPLACEOFINSTALLATION = 1420; FULLSUB and LEADINGPARTS follow at 1421 and 1422.
		/// </summary>
		public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION
		{
			set
			{
				setProp(1420, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION
		{
			set
			{
				setProp(1421, value);
			}
		}

		public PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS
		{
			set
			{
				setProp(1422, value);
			}
		}

		/// <summary>
		/// PLACEOFINSTALLATION_DESCR = 1430, with sub-level descriptions at 1431 to 1439.
		/// </summary>
		public PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR
		{
			set
			{
				setProp(1430, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR
		{
			set
			{
				setProp(1431, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR
		{
			set
			{
				setProp(1432, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR
		{
			set
			{
				setProp(1433, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR
		{
			set
			{
				setProp(1434, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR
		{
			set
			{
				setProp(1435, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR
		{
			set
			{
				setProp(1436, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR
		{
			set
			{
				setProp(1437, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR
		{
			set
			{
				setProp(1438, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR
		{
			set
			{
				setProp(1439, value);
			}
		}

		public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX
		{
			set
			{
				setProp(1440, value);
			}
		}

		/// <summary>
		/// FULLPLACEOFINSTALLATION_DESCR = 1450 closes the 1400 block;
		/// FULLPLACEOFINSTALLATION_WITHPREFIX just before it is 1440.
		/// </summary>
		public PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR
		{
			set
			{
				setProp(1450, value);
			}
		}

		/// <summary>
		/// The document type block has no sub levels: after 1500 it jumps straight to 1520, and
		/// neither 1501 to 1509 nor 1531 to 1539 appear. Its remaining offsets match the other
		/// blocks: 1520, 1521, 1522, 1530, 1540, 1550.
		/// </summary>
		public PropertyValue DESIGNATION_DOCTYPE
		{
			set
			{
				setProp(1500, value);
			}
		}

		public PropertyValue DESIGNATION_FULLDOCTYPE
		{
			set
			{
				setProp(1520, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBDOCTYPE
		{
			set
			{
				setProp(1521, value);
			}
		}

		public PropertyValue DESIGNATION_DOCTYPE_LEADINGPARTS
		{
			set
			{
				setProp(1522, value);
			}
		}

		/// <summary>
		/// DOCTYPE_DESCR = 1500 + 30 = 1530; with no sub levels there are no 1531 to 1539
		/// companions.
		/// </summary>
		public PropertyValue DESIGNATION_DOCTYPE_DESCR
		{
			set
			{
				setProp(1530, value);
			}
		}

		public PropertyValue DESIGNATION_FULLDOCTYPE_WITHPREFIX
		{
			set
			{
				setProp(1540, value);
			}
		}

		public PropertyValue DESIGNATION_FULLDOCTYPE_DESCR
		{
			set
			{
				setProp(1550, value);
			}
		}

		/// <summary>
		/// The user-defined block at 1600 has the full set of offsets, but its sub levels are named
		/// USERDEFINED_SUBn rather than SUBUSERDEFINEDn; the ids still follow the +n rule, so
		/// USERDEFINED_SUB1 → 1601.
		/// </summary>
		public PropertyValue DESIGNATION_USERDEFINED
		{
			set
			{
				setProp(1600, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB1
		{
			set
			{
				setProp(1601, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB2
		{
			set
			{
				setProp(1602, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB3
		{
			set
			{
				setProp(1603, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB4
		{
			set
			{
				setProp(1604, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB5
		{
			set
			{
				setProp(1605, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB6
		{
			set
			{
				setProp(1606, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB7
		{
			set
			{
				setProp(1607, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB8
		{
			set
			{
				setProp(1608, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB9
		{
			set
			{
				setProp(1609, value);
			}
		}

		/// <summary>
		/// FULLUSERDEFINED = 1620 and FULLSUBUSERDEFINED = 1621 keep the FULL/FULLSUB naming of the
		/// other blocks even though the sub levels are named differently.
		/// </summary>
		public PropertyValue DESIGNATION_FULLUSERDEFINED
		{
			set
			{
				setProp(1620, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBUSERDEFINED
		{
			set
			{
				setProp(1621, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS
		{
			set
			{
				setProp(1622, value);
			}
		}

		/// <summary>
		/// USERDEFINED_DESCR = 1630, and USERDEFINED_SUBn_DESCR = 1630 + n, so
		/// USERDEFINED_SUB9_DESCR → 1639.
		/// </summary>
		public PropertyValue DESIGNATION_USERDEFINED_DESCR
		{
			set
			{
				setProp(1630, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR
		{
			set
			{
				setProp(1631, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR
		{
			set
			{
				setProp(1632, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR
		{
			set
			{
				setProp(1633, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR
		{
			set
			{
				setProp(1634, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR
		{
			set
			{
				setProp(1635, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR
		{
			set
			{
				setProp(1636, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR
		{
			set
			{
				setProp(1637, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR
		{
			set
			{
				setProp(1638, value);
			}
		}

		public PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR
		{
			set
			{
				setProp(1639, value);
			}
		}

		public PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX
		{
			set
			{
				setProp(1640, value);
			}
		}

		public PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR
		{
			set
			{
				setProp(1650, value);
			}
		}

		/// <summary>
		/// The installation number block has the same shape as document type, with no sub levels:
		/// 1700, then 1720, 1721, 1722, 1730, 1740 and 1750.
		/// </summary>
		public PropertyValue DESIGNATION_INSTALLATIONNUMBER
		{
			set
			{
				setProp(1700, value);
			}
		}

		public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER
		{
			set
			{
				setProp(1720, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER
		{
			set
			{
				setProp(1721, value);
			}
		}

		public PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS
		{
			set
			{
				setProp(1722, value);
			}
		}

		public PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR
		{
			set
			{
				setProp(1730, value);
			}
		}

		public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX
		{
			set
			{
				setProp(1740, value);
			}
		}

		public PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR
		{
			set
			{
				setProp(1750, value);
			}
		}

		/// <summary>
		/// The product block at 1800 has the full layout again: sub levels 1801 to 1809, full
		/// values 1820 to 1822, descriptions 1830 to 1839, prefix 1840 and full description 1850.
		/// </summary>
		public PropertyValue DESIGNATION_PRODUCT
		{
			set
			{
				setProp(1800, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT1
		{
			set
			{
				setProp(1801, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT2
		{
			set
			{
				setProp(1802, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT3
		{
			set
			{
				setProp(1803, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT4
		{
			set
			{
				setProp(1804, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT5
		{
			set
			{
				setProp(1805, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT6
		{
			set
			{
				setProp(1806, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT7
		{
			set
			{
				setProp(1807, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT8
		{
			set
			{
				setProp(1808, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT9
		{
			set
			{
				setProp(1809, value);
			}
		}

		public PropertyValue DESIGNATION_FULLPRODUCT
		{
			set
			{
				setProp(1820, value);
			}
		}

		public PropertyValue DESIGNATION_FULLSUBPRODUCT
		{
			set
			{
				setProp(1821, value);
			}
		}

		public PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS
		{
			set
			{
				setProp(1822, value);
			}
		}

		public PropertyValue DESIGNATION_PRODUCT_DESCR
		{
			set
			{
				setProp(1830, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT1_DESCR
		{
			set
			{
				setProp(1831, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT2_DESCR
		{
			set
			{
				setProp(1832, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT3_DESCR
		{
			set
			{
				setProp(1833, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT4_DESCR
		{
			set
			{
				setProp(1834, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT5_DESCR
		{
			set
			{
				setProp(1835, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT6_DESCR
		{
			set
			{
				setProp(1836, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT7_DESCR
		{
			set
			{
				setProp(1837, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT8_DESCR
		{
			set
			{
				setProp(1838, value);
			}
		}

		public PropertyValue DESIGNATION_SUBPRODUCT9_DESCR
		{
			set
			{
				setProp(1839, value);
			}
		}

		public PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX
		{
			set
			{
				setProp(1840, value);
			}
		}

		/// <summary>
		/// FULLPRODUCT_DESCR = 1850 is the highest designation id in the class and the last member
		/// of the 1100 to 1850 range.
		/// </summary>
		public PropertyValue DESIGNATION_FULLPRODUCT_DESCR
		{
			set
			{
				setProp(1850, value);
			}
		}

		/// <summary>
		/// 3010 to 3013 form a run of four last-user fields in the order code, name, phone, email;
		/// WRITEPROTECTED takes the next id, 3014.
		/// </summary>
		public PropertyValue PROPUSER_LAST_USERCODE
		{
			set
			{
				setProp(3010, value);
			}
		}

		public PropertyValue PROPUSER_LAST_USERNAME
		{
			set
			{
				setProp(3011, value);
			}
		}

		public PropertyValue PROPUSER_LAST_USERPHONE
		{
			set
			{
				setProp(3012, value);
			}
		}

		public PropertyValue PROPUSER_LAST_USEREMAIL
		{
			set
			{
				setProp(3013, value);
			}
		}

		/// <summary>
		/// Sits in the 3010s run but is a separate property; assigning it passes 3014 to setProp
		/// like any other member, and this class does not check the flag anywhere.
		/// </summary>
		public PropertyValue WRITEPROTECTED
		{
			set
			{
				setProp(3014, value);
			}
		}

		/// <summary>
		/// One of the few 10000-range ids (10185). The revision log user fields that follow use
		/// 10190 to 10193 in the same code, name, phone, email order as the 3010 to 3013 run, so
		/// each is its last-user counterpart plus 7180.
		/// </summary>
		public PropertyValue PROJ_SERIALNUMBERDONGLE
		{
			set
			{
				setProp(10185, value);
			}
		}

		/// <summary>
		/// PROJ_REVISION_LOG_USERCODE = 10190; USERNAME, USERPHONE and USEREMAIL follow at 10191,
		/// 10192 and 10193.
		/// </summary>
		public PropertyValue PROJ_REVISION_LOG_USERCODE
		{
			set
			{
				setProp(10190, value);
			}
		}

		public PropertyValue PROJ_REVISION_LOG_USERNAME
		{
			set
			{
				setProp(10191, value);
			}
		}

		public PropertyValue PROJ_REVISION_LOG_USERPHONE
		{
			set
			{
				setProp(10192, value);
			}
		}

		public PropertyValue PROJ_REVISION_LOG_USEREMAIL
		{
			set
			{
				setProp(10193, value);
			}
		}

		/// <summary>
		/// Page data proper starts at 11000. The ids from here to 11091 are mostly consecutive, but
		/// some numbers are skipped, such as 11018, 11019, 11025 to 11028 and 11047, so the next
		/// free number is not simply the last id plus one.
		/// </summary>
		public PropertyValue PAGE_NAME
		{
			set
			{
				setProp(11000, value);
			}
		}

		/// <summary>
		/// PAGE_LASTAUTOMODIFICATIONTIME (11001) and PAGE_LASTAUTOMODIFICATIONDATE (11024) are
		/// different ids. Time and date are stored as separate properties, and setting one does not
		/// touch the other.
		/// </summary>
		public PropertyValue PAGE_LASTAUTOMODIFICATIONTIME
		{
			set
			{
				setProp(11001, value);
			}
		}

		/// <summary>
		/// PAGE_CREATIONTIME (11002) is likewise distinct from PAGE_CREATIONDATE (11021).
		/// </summary>
		public PropertyValue PAGE_CREATIONTIME
		{
			set
			{
				setProp(11002, value);
			}
		}

		public PropertyValue PAGE_REVISION_WATERMARK
		{
			set
			{
				setProp(11003, value);
			}
		}

		public PropertyValue PAGE_NUMBERPAGES_IN_LOCATION
		{
			set
			{
				setProp(11004, value);
			}
		}

		/// <summary>
		/// PAGE_INSTANCE_WITH_REVISIONMARKER (11005) and PAGE_INSTANCE_OR_PAGE_WITH_REVISIONMARKER
		/// (11007) have similar names but separate ids, with PAGE_AUTO_CREATED_INFO (11006) between
		/// them.
		/// </summary>
		public PropertyValue PAGE_INSTANCE_WITH_REVISIONMARKER
		{
			set
			{
				setProp(11005, value);
			}
		}

		public PropertyValue PAGE_AUTO_CREATED_INFO
		{
			set
			{
				setProp(11006, value);
			}
		}

		public PropertyValue PAGE_INSTANCE_OR_PAGE_WITH_REVISIONMARKER
		{
			set
			{
				setProp(11007, value);
			}
		}

		/// <summary>
		/// PAGE_MACRO_NAME uses 11008. PAGE_MACRO (11910) and PAGE_MACRO_VERSION (11911) are far
		/// away in the 11900s, so macro-related members are not grouped by id.
		/// </summary>
		public PropertyValue PAGE_MACRO_NAME
		{
			set
			{
				setProp(11008, value);
			}
		}

		public PropertyValue PAGE_FULLNAME
		{
			set
			{
				setProp(11009, value);
			}
		}

		public PropertyValue PAGE_IDENTNAME
		{
			set
			{
				setProp(11010, value);
			}
		}

		/// <summary>
		/// 11011. The name is part of the public surface, so renaming it breaks every caller even
		/// though the id stays the same.
		/// </summary>
		public PropertyValue PAGE_NOMINATIOMN
		{
			set
			{
				setProp(11011, value);
			}
		}

		/// <summary>
		/// PAGE_COUNTER → 11012 and PAGE_SUBCOUNTER → 11013. PAGE_COUNTERPAGENUMBER is unrelated by
		/// id and sits at 25020.
		/// </summary>
		public PropertyValue PAGE_COUNTER
		{
			set
			{
				setProp(11012, value);
			}
		}

		public PropertyValue PAGE_SUBCOUNTER
		{
			set
			{
				setProp(11013, value);
			}
		}

		/// <summary>
		/// PAGE_MACRO_DESCRIPTION (11014) and PAGE_MACRODESCRIPTION (11057) differ only by an
		/// underscore but send different ids, so choosing the wrong one silently writes a different
		/// property.
		/// </summary>
		public PropertyValue PAGE_MACRO_DESCRIPTION
		{
			set
			{
				setProp(11014, value);
			}
		}

		public PropertyValue PAGE_FORMULAR
		{
			set
			{
				setProp(11015, value);
			}
		}

		public PropertyValue PAGE_FORMPLOT
		{
			set
			{
				setProp(11016, value);
			}
		}

		/// <summary>
		/// PAGE_TYPE uses 11017, and PAGE_TYPE_NUMERIC is a separate id, 11029.
		/// </summary>
		public PropertyValue PAGE_TYPE
		{
			set
			{
				setProp(11017, value);
			}
		}

		/// <summary>
		/// PAGE_CREATOR starts a run of five ids, 11020 to 11024, that ends with
		/// PAGE_LASTAUTOMODIFICATIONDATE.
		/// </summary>
		public PropertyValue PAGE_CREATOR
		{
			set
			{
				setProp(11020, value);
			}
		}

		public PropertyValue PAGE_CREATIONDATE
		{
			set
			{
				setProp(11021, value);
			}
		}

		public PropertyValue PAGE_LASTMODIFICATOR
		{
			set
			{
				setProp(11022, value);
			}
		}

		public PropertyValue PAGE_LASTMANUMODIFICATIONDATE
		{
			set
			{
				setProp(11023, value);
			}
		}

		public PropertyValue PAGE_LASTAUTOMODIFICATIONDATE
		{
			set
			{
				setProp(11024, value);
			}
		}

		public PropertyValue PAGE_TYPE_NUMERIC
		{
			set
			{
				setProp(11029, value);
			}
		}

		/// <summary>
		/// PAGE_DRAWINGID (11030) opens a consecutive run that continues through 11046
		/// (PAGE_TOPLOGICPOS) without gaps.
		/// </summary>
		public PropertyValue PAGE_DRAWINGID
		{
			set
			{
				setProp(11030, value);
			}
		}

		public PropertyValue PAGE_ADDITIONALPAGE
		{
			set
			{
				setProp(11031, value);
			}
		}

		public PropertyValue PAGE_ADDITIONALGROUP
		{
			set
			{
				setProp(11032, value);
			}
		}

		public PropertyValue PAGE_ADDITIONALSHEETNUMBER
		{
			set
			{
				setProp(11033, value);
			}
		}

		public PropertyValue PAGE_MACROSOURCEREF
		{
			set
			{
				setProp(11034, value);
			}
		}

		public PropertyValue PAGE_KEPP_PARTS_BY_INSERT_MACRO
		{
			set
			{
				setProp(11035, value);
			}
		}

		/// <summary>
		/// PAGE_OBJECTCODE → 11036. Its two without-prefix variants take 11038 and 11039, with
		/// PAGE_CRAFT (11037) between them.
		/// </summary>
		public PropertyValue PAGE_OBJECTCODE
		{
			set
			{
				setProp(11036, value);
			}
		}

		public PropertyValue PAGE_CRAFT
		{
			set
			{
				setProp(11037, value);
			}
		}

		public PropertyValue PAGE_OBJECTCODE_STRUCTUREWITHOUTPREFIX
		{
			set
			{
				setProp(11038, value);
			}
		}

		public PropertyValue PAGE_OBJECTCODE_STRUCTUREPARTWITHOUTPREFIX
		{
			set
			{
				setProp(11039, value);
			}
		}

		/// <summary>
		/// PAGE_NEXT → 11040 and PAGE_PREV → 11041, adjacent ids in next-then-previous order.
		/// </summary>
		public PropertyValue PAGE_NEXT
		{
			set
			{
				setProp(11040, value);
			}
		}

		public PropertyValue PAGE_PREV
		{
			set
			{
				setProp(11041, value);
			}
		}

		/// <summary>
		/// PAGE_NUMBER (11042), PAGE_PAGENUMBER_WITH_PROPERTY (11064) and PAGE_COUNTERPAGENUMBER
		/// (25020) are three distinct ids despite their similar names.
		/// </summary>
		public PropertyValue PAGE_NUMBER
		{
			set
			{
				setProp(11042, value);
			}
		}

		public PropertyValue PAGE_MAXNUMBERLOCATION
		{
			set
			{
				setProp(11043, value);
			}
		}

		/// <summary>
		/// PAGE_SCALE_RELATION (11044) and PAGE_SCALE (11048) are separate ids.
		/// </summary>
		public PropertyValue PAGE_SCALE_RELATION
		{
			set
			{
				setProp(11044, value);
			}
		}

		public PropertyValue PAGE_HAS_RESULTS_IN_SEARCHLIST
		{
			set
			{
				setProp(11045, value);
			}
		}

		/// <summary>
		/// Obsolete with a different message from the custom fields, and still only a warning
		/// (false). The indexed set_PAGE_TOPLOGICPOS writes the same 11046 without any attribute,
		/// so that route compiles with no warning.
		/// </summary>
		[System.Obsolete("This property is for internal use only.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue PAGE_TOPLOGICPOS
		{
			set
			{
				setProp(11046, value);
			}
		}

		public PropertyValue PAGE_SCALE
		{
			set
			{
				setProp(11048, value);
			}
		}

		public PropertyValue PAGE_FROZEN_EVALUATIONPAGE
		{
			set
			{
				setProp(11049, value);
			}
		}

		/// <summary>
		/// PAGE_AUTOPAGECHANGED → 11050, followed by PAGE_SOLUTION at 11051; the next member skips
		/// to 11056.
		/// </summary>
		public PropertyValue PAGE_AUTOPAGECHANGED
		{
			set
			{
				setProp(11050, value);
			}
		}

		public PropertyValue PAGE_SOLUTION
		{
			set
			{
				setProp(11051, value);
			}
		}

		/// <summary>
		/// PAGE_MACROSOURCEPROJECT (11056), PAGE_SOURCE_PROJECT (11067) and PAGE_MACROSOURCEREF
		/// (11034) are three separate ids with overlapping names.
		/// </summary>
		public PropertyValue PAGE_MACROSOURCEPROJECT
		{
			set
			{
				setProp(11056, value);
			}
		}

		public PropertyValue PAGE_MACRODESCRIPTION
		{
			set
			{
				setProp(11057, value);
			}
		}

		public PropertyValue PAGE_EXTDOCUMENT
		{
			set
			{
				setProp(11058, value);
			}
		}

		public PropertyValue PAGE_ANNOTATION
		{
			set
			{
				setProp(11059, value);
			}
		}

		public PropertyValue PAGE_DONT_CHANGESTANDARD
		{
			set
			{
				setProp(11060, value);
			}
		}

		/// <summary>
		/// PAGE_NUMBERPAGES_WITH_PROPERTY (11062) is distinct from PAGE_NUMBERPAGES_IN_LOCATION
		/// (11004). The three WITH_PROPERTY members take 11062, 11063 and 11064.
		/// </summary>
		public PropertyValue PAGE_NUMBERPAGES_WITH_PROPERTY
		{
			set
			{
				setProp(11062, value);
			}
		}

		public PropertyValue PAGE_PAGENAMES_WITH_PROPERTY
		{
			set
			{
				setProp(11063, value);
			}
		}

		public PropertyValue PAGE_PAGENUMBER_WITH_PROPERTY
		{
			set
			{
				setProp(11064, value);
			}
		}

		public PropertyValue PAGE_SOURCE
		{
			set
			{
				setProp(11066, value);
			}
		}

		public PropertyValue PAGE_SOURCE_PROJECT
		{
			set
			{
				setProp(11067, value);
			}
		}

		/// <summary>
		/// PAGE_REVISION_LOG_USER opens the revision log run 11070 to 11079. The revision approval
		/// and check members follow at 11080 to 11086, and the log's own approval pair at 11087 and
		/// 11088.
		/// </summary>
		public PropertyValue PAGE_REVISION_LOG_USER
		{
			set
			{
				setProp(11070, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_NAME
		{
			set
			{
				setProp(11071, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_DESCRIPTION
		{
			set
			{
				setProp(11072, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_CHANGE
		{
			set
			{
				setProp(11073, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_DATE
		{
			set
			{
				setProp(11074, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_PROJ_REV
		{
			set
			{
				setProp(11075, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_DRAFT
		{
			set
			{
				setProp(11076, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_PROJ_REVNAME
		{
			set
			{
				setProp(11077, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_TIME
		{
			set
			{
				setProp(11078, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_EDITINGAREA
		{
			set
			{
				setProp(11079, value);
			}
		}

		/// <summary>
		/// PAGE_REVISION_APPROVEDBY (11080) and PAGE_REVISION_LOG_APPROVEDBY (11087) are separate
		/// ids, and so are APPROVEDDATE (11081) and LOG_APPROVEDDATE (11088).
		/// </summary>
		public PropertyValue PAGE_REVISION_APPROVEDBY
		{
			set
			{
				setProp(11080, value);
			}
		}

		public PropertyValue PAGE_REVISION_APPROVEDDATE
		{
			set
			{
				setProp(11081, value);
			}
		}

		public PropertyValue PAGE_REVISION_CHECKEDBY
		{
			set
			{
				setProp(11082, value);
			}
		}

		public PropertyValue PAGE_REVISION_CHECKEDDATE
		{
			set
			{
				setProp(11083, value);
			}
		}

		public PropertyValue PAGE_REVISION_SOURCE
		{
			set
			{
				setProp(11084, value);
			}
		}

		public PropertyValue PAGE_REVISION_SUBSTITUTIONOF
		{
			set
			{
				setProp(11085, value);
			}
		}

		public PropertyValue PAGE_REVISION_REPLACEDBY
		{
			set
			{
				setProp(11086, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_APPROVEDBY
		{
			set
			{
				setProp(11087, value);
			}
		}

		public PropertyValue PAGE_REVISION_LOG_APPROVEDDATE
		{
			set
			{
				setProp(11088, value);
			}
		}

		/// <summary>
		/// PAGE_BLOCK_VALUE → 11090 and PAGE_BLOCK_FORMAT → 11091, the last of the 11000 to 11091
		/// page run.
		/// </summary>
		public PropertyValue PAGE_BLOCK_VALUE
		{
			set
			{
				setProp(11090, value);
			}
		}

		public PropertyValue PAGE_BLOCK_FORMAT
		{
			set
			{
				setProp(11091, value);
			}
		}

		/// <summary>
		/// PAGE_SUPPLEMENTARYFIELD is a single id, 11901, separate from the 40101 to 40200 custom
		/// supplementary fields, and unlike them it carries no obsolete marking.
		/// </summary>
		public PropertyValue PAGE_SUPPLEMENTARYFIELD
		{
			set
			{
				setProp(11901, value);
			}
		}

		/// <summary>
		/// PAGE_MACRO → 11910 and PAGE_MACRO_VERSION → 11911 sit together, away from the other
		/// macro-named page ids.
		/// </summary>
		public PropertyValue PAGE_MACRO
		{
			set
			{
				setProp(11910, value);
			}
		}

		public PropertyValue PAGE_MACRO_VERSION
		{
			set
			{
				setProp(11911, value);
			}
		}

		/// <summary>
		/// Frame settings use 12025 to 12029 and 12059 to 12063. PATH and POS members come in pairs
		/// with path first: STARTID is 12025 and 12026, ALPHASET is 12027 and 12028.
		/// </summary>
		public PropertyValue FRAME_PATH_STARTID
		{
			set
			{
				setProp(12025, value);
			}
		}

		public PropertyValue FRAME_POS_STARTID
		{
			set
			{
				setProp(12026, value);
			}
		}

		public PropertyValue FRAME_PATH_ALPHASET
		{
			set
			{
				setProp(12027, value);
			}
		}

		public PropertyValue FRAME_POS_ALPHASET
		{
			set
			{
				setProp(12028, value);
			}
		}

		/// <summary>
		/// FRAME_PATHPOS_MINDIGITS → 12029 is one setting shared by path and position, not a pair
		/// like the two before it.
		/// </summary>
		public PropertyValue FRAME_PATHPOS_MINDIGITS
		{
			set
			{
				setProp(12029, value);
			}
		}

		/// <summary>
		/// FRAME_MOTORSWITCH_OFFSET opens the second frame run at 12059, thirty ids after
		/// MINDIGITS.
		/// </summary>
		public PropertyValue FRAME_MOTORSWITCH_OFFSET
		{
			set
			{
				setProp(12059, value);
			}
		}

		public PropertyValue FRAME_CONTACTIMAGE_OFFSET
		{
			set
			{
				setProp(12060, value);
			}
		}

		public PropertyValue FRAME_CONTACTIMAGE_POSTPONEMENT
		{
			set
			{
				setProp(12061, value);
			}
		}

		/// <summary>
		/// FRAME_AUTOY_OFFSET → 12062 comes before FRAME_AUTOX_OFFSET → 12063, so the Y id is the
		/// lower of the two; keep them straight when editing, as the names differ by one letter.
		/// </summary>
		public PropertyValue FRAME_AUTOY_OFFSET
		{
			set
			{
				setProp(12062, value);
			}
		}

		public PropertyValue FRAME_AUTOX_OFFSET
		{
			set
			{
				setProp(12063, value);
			}
		}

		/// <summary>
		/// MACROBOX_INSERTED_BY uses 23006, the only 23000-range id in the class.
		/// </summary>
		public PropertyValue MACROBOX_INSERTED_BY
		{
			set
			{
				setProp(23006, value);
			}
		}

		/// <summary>
		/// EDITINGAREA_CRAFT (25000) and PAGE_CRAFT (11037) are different ids.
		/// </summary>
		public PropertyValue EDITINGAREA_CRAFT
		{
			set
			{
				setProp(25000, value);
			}
		}

		/// <summary>
		/// PAGE_COUNTERPAGENUMBER → 25020, far from the 11000s page ids despite its PAGE_ prefix.
		/// </summary>
		public PropertyValue PAGE_COUNTERPAGENUMBER
		{
			set
			{
				setProp(25020, value);
			}
		}

		/// <summary>
		/// SUBPROJECT_NUMBER → 25101 is the highest id among the named members; only the custom
		/// supplementary fields go higher.
		/// </summary>
		public PropertyValue SUBPROJECT_NUMBER
		{
			set
			{
				setProp(25101, value);
			}
		}

		/// <summary>
		/// Indexed twin of PAGE_CUSTOM_SUPPLEMENTARYFIELD100, making the same setProp(40200, index,
		/// pv) call as the indexer, so list[i] = pv and set_PAGE_CUSTOM_SUPPLEMENTARYFIELD100(i,
		/// pv) do the same thing. It is obsolete-marked, while the indexed setters for fields 01 to
		/// 99 that follow are not, so those compile without a warning even though their property
		/// forms warn.
		/// </summary>
		[System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD100(int index, PropertyValue pv)
		{
			// Worked case: set_PAGE_CUSTOM_SUPPLEMENTARYFIELD100(2, pv) becomes setProp(40200, 2,
			// pv), exactly what list[2] = pv produces.
			setProp(40200, index, pv);
		}

		/// <summary>
		/// Starts the run of unmarked indexed setters. It currently shares 40101 with
		/// PAGE_CUSTOM_SUPPLEMENTARYFIELD01; changing the literal in only one of the two splits
		/// them across ids.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD01(int index, PropertyValue pv)
		{
			// The index goes through unchecked, so whether zero, a negative value or a large value
			// is accepted is decided by the three-argument setProp.
			setProp(40101, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD02(int index, PropertyValue pv)
		{
			setProp(40102, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD03(int index, PropertyValue pv)
		{
			setProp(40103, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD04(int index, PropertyValue pv)
		{
			setProp(40104, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD05(int index, PropertyValue pv)
		{
			setProp(40105, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD06(int index, PropertyValue pv)
		{
			setProp(40106, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD07(int index, PropertyValue pv)
		{
			setProp(40107, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD08(int index, PropertyValue pv)
		{
			setProp(40108, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD09(int index, PropertyValue pv)
		{
			setProp(40109, index, pv);
		}

		/// <summary>
		/// set_PAGE_CUSTOM_SUPPLEMENTARYFIELD10(i, pv) → setProp(40110, i, pv); the id follows the
		/// same 40100 + n rule as the properties.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD10(int index, PropertyValue pv)
		{
			setProp(40110, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD11(int index, PropertyValue pv)
		{
			setProp(40111, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD12(int index, PropertyValue pv)
		{
			setProp(40112, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD13(int index, PropertyValue pv)
		{
			setProp(40113, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD14(int index, PropertyValue pv)
		{
			setProp(40114, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD15(int index, PropertyValue pv)
		{
			setProp(40115, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD16(int index, PropertyValue pv)
		{
			setProp(40116, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD17(int index, PropertyValue pv)
		{
			setProp(40117, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD18(int index, PropertyValue pv)
		{
			setProp(40118, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD19(int index, PropertyValue pv)
		{
			setProp(40119, index, pv);
		}

		/// <summary>
		/// Field 20 indexed → 40120. Unlike the property form, calling this method raises no
		/// obsolete warning.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD20(int index, PropertyValue pv)
		{
			setProp(40120, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD21(int index, PropertyValue pv)
		{
			setProp(40121, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD22(int index, PropertyValue pv)
		{
			setProp(40122, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD23(int index, PropertyValue pv)
		{
			setProp(40123, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD24(int index, PropertyValue pv)
		{
			setProp(40124, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD25(int index, PropertyValue pv)
		{
			setProp(40125, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD26(int index, PropertyValue pv)
		{
			setProp(40126, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD27(int index, PropertyValue pv)
		{
			setProp(40127, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD28(int index, PropertyValue pv)
		{
			setProp(40128, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD29(int index, PropertyValue pv)
		{
			setProp(40129, index, pv);
		}

		/// <summary>
		/// Field 30 indexed → 40130. Like the other set_ methods it returns void, so the caller
		/// gets no sign of success or failure beyond an exception thrown from setProp.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD30(int index, PropertyValue pv)
		{
			setProp(40130, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD31(int index, PropertyValue pv)
		{
			setProp(40131, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD32(int index, PropertyValue pv)
		{
			setProp(40132, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD33(int index, PropertyValue pv)
		{
			setProp(40133, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD34(int index, PropertyValue pv)
		{
			setProp(40134, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD35(int index, PropertyValue pv)
		{
			setProp(40135, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD36(int index, PropertyValue pv)
		{
			setProp(40136, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD37(int index, PropertyValue pv)
		{
			setProp(40137, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD38(int index, PropertyValue pv)
		{
			setProp(40138, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD39(int index, PropertyValue pv)
		{
			setProp(40139, index, pv);
		}

		/// <summary>
		/// Field 40 indexed → 40140. As an ordinary method it can be passed as an Action&lt;int,
		/// PropertyValue&gt; delegate, which the property form cannot.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD40(int index, PropertyValue pv)
		{
			setProp(40140, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD41(int index, PropertyValue pv)
		{
			setProp(40141, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD42(int index, PropertyValue pv)
		{
			setProp(40142, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD43(int index, PropertyValue pv)
		{
			setProp(40143, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD44(int index, PropertyValue pv)
		{
			setProp(40144, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD45(int index, PropertyValue pv)
		{
			setProp(40145, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD46(int index, PropertyValue pv)
		{
			setProp(40146, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD47(int index, PropertyValue pv)
		{
			setProp(40147, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD48(int index, PropertyValue pv)
		{
			setProp(40148, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD49(int index, PropertyValue pv)
		{
			setProp(40149, index, pv);
		}

		/// <summary>
		/// Field 50 indexed → 40150, the middle of the band, with the same one-to-one id match as
		/// its property twin.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD50(int index, PropertyValue pv)
		{
			setProp(40150, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD51(int index, PropertyValue pv)
		{
			setProp(40151, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD52(int index, PropertyValue pv)
		{
			setProp(40152, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD53(int index, PropertyValue pv)
		{
			setProp(40153, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD54(int index, PropertyValue pv)
		{
			setProp(40154, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD55(int index, PropertyValue pv)
		{
			setProp(40155, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD56(int index, PropertyValue pv)
		{
			setProp(40156, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD57(int index, PropertyValue pv)
		{
			setProp(40157, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD58(int index, PropertyValue pv)
		{
			setProp(40158, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD59(int index, PropertyValue pv)
		{
			setProp(40159, index, pv);
		}

		/// <summary>
		/// Field 60 indexed → 40160. The int argument is the index within field 60, not a field
		/// number, so set_PAGE_CUSTOM_SUPPLEMENTARYFIELD60(61, pv) still writes 40160.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD60(int index, PropertyValue pv)
		{
			setProp(40160, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD61(int index, PropertyValue pv)
		{
			setProp(40161, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD62(int index, PropertyValue pv)
		{
			setProp(40162, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD63(int index, PropertyValue pv)
		{
			setProp(40163, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD64(int index, PropertyValue pv)
		{
			setProp(40164, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD65(int index, PropertyValue pv)
		{
			setProp(40165, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD66(int index, PropertyValue pv)
		{
			setProp(40166, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD67(int index, PropertyValue pv)
		{
			setProp(40167, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD68(int index, PropertyValue pv)
		{
			setProp(40168, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD69(int index, PropertyValue pv)
		{
			setProp(40169, index, pv);
		}

		/// <summary>
		/// Field 70 indexed → 40170. The method holds no state between calls, so repeated calls
		/// with the same index simply repeat the same setProp call.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD70(int index, PropertyValue pv)
		{
			setProp(40170, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD71(int index, PropertyValue pv)
		{
			setProp(40171, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD72(int index, PropertyValue pv)
		{
			setProp(40172, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD73(int index, PropertyValue pv)
		{
			setProp(40173, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD74(int index, PropertyValue pv)
		{
			setProp(40174, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD75(int index, PropertyValue pv)
		{
			setProp(40175, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD76(int index, PropertyValue pv)
		{
			setProp(40176, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD77(int index, PropertyValue pv)
		{
			setProp(40177, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD78(int index, PropertyValue pv)
		{
			setProp(40178, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD79(int index, PropertyValue pv)
		{
			setProp(40179, index, pv);
		}

		/// <summary>
		/// Field 80 indexed → 40180.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD80(int index, PropertyValue pv)
		{
			setProp(40180, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD81(int index, PropertyValue pv)
		{
			setProp(40181, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD82(int index, PropertyValue pv)
		{
			setProp(40182, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD83(int index, PropertyValue pv)
		{
			setProp(40183, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD84(int index, PropertyValue pv)
		{
			setProp(40184, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD85(int index, PropertyValue pv)
		{
			setProp(40185, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD86(int index, PropertyValue pv)
		{
			setProp(40186, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD87(int index, PropertyValue pv)
		{
			setProp(40187, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD88(int index, PropertyValue pv)
		{
			setProp(40188, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD89(int index, PropertyValue pv)
		{
			setProp(40189, index, pv);
		}

		/// <summary>
		/// Field 90 indexed → 40190.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD90(int index, PropertyValue pv)
		{
			setProp(40190, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD91(int index, PropertyValue pv)
		{
			setProp(40191, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD92(int index, PropertyValue pv)
		{
			setProp(40192, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD93(int index, PropertyValue pv)
		{
			setProp(40193, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD94(int index, PropertyValue pv)
		{
			setProp(40194, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD95(int index, PropertyValue pv)
		{
			setProp(40195, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD96(int index, PropertyValue pv)
		{
			setProp(40196, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD97(int index, PropertyValue pv)
		{
			setProp(40197, index, pv);
		}

		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD98(int index, PropertyValue pv)
		{
			setProp(40198, index, pv);
		}

		/// <summary>
		/// Field 99 indexed → 40199, the last of the unmarked custom field setters before the
		/// designation methods start.
		/// </summary>
		public void set_PAGE_CUSTOM_SUPPLEMENTARYFIELD99(int index, PropertyValue pv)
		{
			setProp(40199, index, pv);
		}

		/// <summary>
		/// Indexed forms of the designation block repeat the property section id for id; for
		/// example, set_DESIGNATION_SUBPLANT4(1, pv) → setProp(1104, 1, pv), while
		/// DESIGNATION_SUBPLANT4 = pv → setProp(1104, pv).
		/// </summary>
		public void set_DESIGNATION_PLANT(int index, PropertyValue pv)
		{
			setProp(1100, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT1(int index, PropertyValue pv)
		{
			setProp(1101, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT2(int index, PropertyValue pv)
		{
			setProp(1102, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT3(int index, PropertyValue pv)
		{
			setProp(1103, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT4(int index, PropertyValue pv)
		{
			setProp(1104, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT5(int index, PropertyValue pv)
		{
			setProp(1105, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT6(int index, PropertyValue pv)
		{
			setProp(1106, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT7(int index, PropertyValue pv)
		{
			setProp(1107, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT8(int index, PropertyValue pv)
		{
			setProp(1108, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT9(int index, PropertyValue pv)
		{
			setProp(1109, index, pv);
		}

		/// <summary>
		/// set_DESIGNATION_FULLPLANT writes the +20 id 1120 at an index, matching the
		/// DESIGNATION_FULLPLANT property.
		/// </summary>
		public void set_DESIGNATION_FULLPLANT(int index, PropertyValue pv)
		{
			setProp(1120, index, pv);
		}

		public void set_DESIGNATION_FULLSUBPLANT(int index, PropertyValue pv)
		{
			setProp(1121, index, pv);
		}

		public void set_DESIGNATION_PLANT_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1122, index, pv);
		}

		/// <summary>
		/// set_DESIGNATION_PLANT_DESCR → 1130, the +30 description id; its sub-level companions run
		/// to 1139.
		/// </summary>
		public void set_DESIGNATION_PLANT_DESCR(int index, PropertyValue pv)
		{
			setProp(1130, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT1_DESCR(int index, PropertyValue pv)
		{
			setProp(1131, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT2_DESCR(int index, PropertyValue pv)
		{
			setProp(1132, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT3_DESCR(int index, PropertyValue pv)
		{
			setProp(1133, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT4_DESCR(int index, PropertyValue pv)
		{
			setProp(1134, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT5_DESCR(int index, PropertyValue pv)
		{
			setProp(1135, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT6_DESCR(int index, PropertyValue pv)
		{
			setProp(1136, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT7_DESCR(int index, PropertyValue pv)
		{
			setProp(1137, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT8_DESCR(int index, PropertyValue pv)
		{
			setProp(1138, index, pv);
		}

		public void set_DESIGNATION_SUBPLANT9_DESCR(int index, PropertyValue pv)
		{
			setProp(1139, index, pv);
		}

		public void set_DESIGNATION_FULLPLANT_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1140, index, pv);
		}

		public void set_DESIGNATION_FULLPLANT_DESCR(int index, PropertyValue pv)
		{
			setProp(1150, index, pv);
		}

		/// <summary>
		/// The location methods use the plant ids plus 100, starting with set_DESIGNATION_LOCATION
		/// → 1200.
		/// </summary>
		public void set_DESIGNATION_LOCATION(int index, PropertyValue pv)
		{
			setProp(1200, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION1(int index, PropertyValue pv)
		{
			setProp(1201, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION2(int index, PropertyValue pv)
		{
			setProp(1202, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION3(int index, PropertyValue pv)
		{
			setProp(1203, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION4(int index, PropertyValue pv)
		{
			setProp(1204, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION5(int index, PropertyValue pv)
		{
			setProp(1205, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION6(int index, PropertyValue pv)
		{
			setProp(1206, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION7(int index, PropertyValue pv)
		{
			setProp(1207, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION8(int index, PropertyValue pv)
		{
			setProp(1208, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION9(int index, PropertyValue pv)
		{
			setProp(1209, index, pv);
		}

		public void set_DESIGNATION_FULLLOCATION(int index, PropertyValue pv)
		{
			setProp(1220, index, pv);
		}

		public void set_DESIGNATION_FULLSUBLOCATION(int index, PropertyValue pv)
		{
			setProp(1221, index, pv);
		}

		public void set_DESIGNATION_LOCATION_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1222, index, pv);
		}

		public void set_DESIGNATION_LOCATION_DESCR(int index, PropertyValue pv)
		{
			setProp(1230, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION1_DESCR(int index, PropertyValue pv)
		{
			setProp(1231, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION2_DESCR(int index, PropertyValue pv)
		{
			setProp(1232, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION3_DESCR(int index, PropertyValue pv)
		{
			setProp(1233, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION4_DESCR(int index, PropertyValue pv)
		{
			setProp(1234, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION5_DESCR(int index, PropertyValue pv)
		{
			setProp(1235, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION6_DESCR(int index, PropertyValue pv)
		{
			setProp(1236, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION7_DESCR(int index, PropertyValue pv)
		{
			setProp(1237, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION8_DESCR(int index, PropertyValue pv)
		{
			setProp(1238, index, pv);
		}

		public void set_DESIGNATION_SUBLOCATION9_DESCR(int index, PropertyValue pv)
		{
			setProp(1239, index, pv);
		}

		public void set_DESIGNATION_FULLLOCATION_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1240, index, pv);
		}

		public void set_DESIGNATION_FULLLOCATION_DESCR(int index, PropertyValue pv)
		{
			setProp(1250, index, pv);
		}

		/// <summary>
		/// The functional assignment methods start at 1300 and follow the same offsets through
		/// 1350.
		/// </summary>
		public void set_DESIGNATION_FUNCTIONALASSIGNMENT(int index, PropertyValue pv)
		{
			setProp(1300, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1(int index, PropertyValue pv)
		{
			setProp(1301, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2(int index, PropertyValue pv)
		{
			setProp(1302, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3(int index, PropertyValue pv)
		{
			setProp(1303, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4(int index, PropertyValue pv)
		{
			setProp(1304, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5(int index, PropertyValue pv)
		{
			setProp(1305, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6(int index, PropertyValue pv)
		{
			setProp(1306, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7(int index, PropertyValue pv)
		{
			setProp(1307, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8(int index, PropertyValue pv)
		{
			setProp(1308, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9(int index, PropertyValue pv)
		{
			setProp(1309, index, pv);
		}

		public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
		{
			setProp(1320, index, pv);
		}

		public void set_DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT(int index, PropertyValue pv)
		{
			setProp(1321, index, pv);
		}

		public void set_DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1322, index, pv);
		}

		public void set_DESIGNATION_FUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
		{
			setProp(1330, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR(int index, PropertyValue pv)
		{
			setProp(1331, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR(int index, PropertyValue pv)
		{
			setProp(1332, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR(int index, PropertyValue pv)
		{
			setProp(1333, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR(int index, PropertyValue pv)
		{
			setProp(1334, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR(int index, PropertyValue pv)
		{
			setProp(1335, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR(int index, PropertyValue pv)
		{
			setProp(1336, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR(int index, PropertyValue pv)
		{
			setProp(1337, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR(int index, PropertyValue pv)
		{
			setProp(1338, index, pv);
		}

		public void set_DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR(int index, PropertyValue pv)
		{
			setProp(1339, index, pv);
		}

		public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1340, index, pv);
		}

		public void set_DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR(int index, PropertyValue pv)
		{
			setProp(1350, index, pv);
		}

		/// <summary>
		/// The place of installation methods start at 1400 and end with
		/// set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR at 1450.
		/// </summary>
		public void set_DESIGNATION_PLACEOFINSTALLATION(int index, PropertyValue pv)
		{
			setProp(1400, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION1(int index, PropertyValue pv)
		{
			setProp(1401, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION2(int index, PropertyValue pv)
		{
			setProp(1402, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION3(int index, PropertyValue pv)
		{
			setProp(1403, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION4(int index, PropertyValue pv)
		{
			setProp(1404, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION5(int index, PropertyValue pv)
		{
			setProp(1405, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION6(int index, PropertyValue pv)
		{
			setProp(1406, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION7(int index, PropertyValue pv)
		{
			setProp(1407, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION8(int index, PropertyValue pv)
		{
			setProp(1408, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION9(int index, PropertyValue pv)
		{
			setProp(1409, index, pv);
		}

		public void set_DESIGNATION_FULLPLACEOFINSTALLATION(int index, PropertyValue pv)
		{
			setProp(1420, index, pv);
		}

		public void set_DESIGNATION_FULLSUBPLACEOFINSTALLATION(int index, PropertyValue pv)
		{
			setProp(1421, index, pv);
		}

		public void set_DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1422, index, pv);
		}

		public void set_DESIGNATION_PLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
		{
			setProp(1430, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR(int index, PropertyValue pv)
		{
			setProp(1431, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR(int index, PropertyValue pv)
		{
			setProp(1432, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR(int index, PropertyValue pv)
		{
			setProp(1433, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR(int index, PropertyValue pv)
		{
			setProp(1434, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR(int index, PropertyValue pv)
		{
			setProp(1435, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR(int index, PropertyValue pv)
		{
			setProp(1436, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR(int index, PropertyValue pv)
		{
			setProp(1437, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR(int index, PropertyValue pv)
		{
			setProp(1438, index, pv);
		}

		public void set_DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR(int index, PropertyValue pv)
		{
			setProp(1439, index, pv);
		}

		public void set_DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1440, index, pv);
		}

		public void set_DESIGNATION_FULLPLACEOFINSTALLATION_DESCR(int index, PropertyValue pv)
		{
			setProp(1450, index, pv);
		}

		/// <summary>
		/// The document type methods have no sub-level entries, matching the properties: 1500,
		/// 1520, 1521, 1522, 1530, 1540, 1550.
		/// </summary>
		public void set_DESIGNATION_DOCTYPE(int index, PropertyValue pv)
		{
			setProp(1500, index, pv);
		}

		public void set_DESIGNATION_FULLDOCTYPE(int index, PropertyValue pv)
		{
			setProp(1520, index, pv);
		}

		public void set_DESIGNATION_FULLSUBDOCTYPE(int index, PropertyValue pv)
		{
			setProp(1521, index, pv);
		}

		public void set_DESIGNATION_DOCTYPE_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1522, index, pv);
		}

		public void set_DESIGNATION_DOCTYPE_DESCR(int index, PropertyValue pv)
		{
			setProp(1530, index, pv);
		}

		public void set_DESIGNATION_FULLDOCTYPE_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1540, index, pv);
		}

		public void set_DESIGNATION_FULLDOCTYPE_DESCR(int index, PropertyValue pv)
		{
			setProp(1550, index, pv);
		}

		/// <summary>
		/// The user-defined methods keep the USERDEFINED_SUBn naming and the 1600 + n ids, for
		/// example set_DESIGNATION_USERDEFINED_SUB2 → 1602.
		/// </summary>
		public void set_DESIGNATION_USERDEFINED(int index, PropertyValue pv)
		{
			setProp(1600, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB1(int index, PropertyValue pv)
		{
			setProp(1601, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB2(int index, PropertyValue pv)
		{
			setProp(1602, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB3(int index, PropertyValue pv)
		{
			setProp(1603, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB4(int index, PropertyValue pv)
		{
			setProp(1604, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB5(int index, PropertyValue pv)
		{
			setProp(1605, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB6(int index, PropertyValue pv)
		{
			setProp(1606, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB7(int index, PropertyValue pv)
		{
			setProp(1607, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB8(int index, PropertyValue pv)
		{
			setProp(1608, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB9(int index, PropertyValue pv)
		{
			setProp(1609, index, pv);
		}

		public void set_DESIGNATION_FULLUSERDEFINED(int index, PropertyValue pv)
		{
			setProp(1620, index, pv);
		}

		public void set_DESIGNATION_FULLSUBUSERDEFINED(int index, PropertyValue pv)
		{
			setProp(1621, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1622, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_DESCR(int index, PropertyValue pv)
		{
			setProp(1630, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB1_DESCR(int index, PropertyValue pv)
		{
			setProp(1631, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB2_DESCR(int index, PropertyValue pv)
		{
			setProp(1632, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB3_DESCR(int index, PropertyValue pv)
		{
			setProp(1633, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB4_DESCR(int index, PropertyValue pv)
		{
			setProp(1634, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB5_DESCR(int index, PropertyValue pv)
		{
			setProp(1635, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB6_DESCR(int index, PropertyValue pv)
		{
			setProp(1636, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB7_DESCR(int index, PropertyValue pv)
		{
			setProp(1637, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB8_DESCR(int index, PropertyValue pv)
		{
			setProp(1638, index, pv);
		}

		public void set_DESIGNATION_USERDEFINED_SUB9_DESCR(int index, PropertyValue pv)
		{
			setProp(1639, index, pv);
		}

		public void set_DESIGNATION_FULLUSERDEFINED_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1640, index, pv);
		}

		public void set_DESIGNATION_FULLUSERDEFINED_DESCR(int index, PropertyValue pv)
		{
			setProp(1650, index, pv);
		}

		/// <summary>
		/// The installation number methods cover the seven ids 1700, 1720, 1721, 1722, 1730, 1740
		/// and 1750, with no sub levels.
		/// </summary>
		public void set_DESIGNATION_INSTALLATIONNUMBER(int index, PropertyValue pv)
		{
			setProp(1700, index, pv);
		}

		public void set_DESIGNATION_FULLINSTALLATIONNUMBER(int index, PropertyValue pv)
		{
			setProp(1720, index, pv);
		}

		public void set_DESIGNATION_FULLSUBINSTALLATIONNUMBER(int index, PropertyValue pv)
		{
			setProp(1721, index, pv);
		}

		public void set_DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1722, index, pv);
		}

		public void set_DESIGNATION_INSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
		{
			setProp(1730, index, pv);
		}

		public void set_DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1740, index, pv);
		}

		public void set_DESIGNATION_FULLINSTALLATIONNUMBER_DESCR(int index, PropertyValue pv)
		{
			setProp(1750, index, pv);
		}

		/// <summary>
		/// The product methods cover the full layout from 1800 to 1850.
		/// </summary>
		public void set_DESIGNATION_PRODUCT(int index, PropertyValue pv)
		{
			setProp(1800, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT1(int index, PropertyValue pv)
		{
			setProp(1801, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT2(int index, PropertyValue pv)
		{
			setProp(1802, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT3(int index, PropertyValue pv)
		{
			setProp(1803, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT4(int index, PropertyValue pv)
		{
			setProp(1804, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT5(int index, PropertyValue pv)
		{
			setProp(1805, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT6(int index, PropertyValue pv)
		{
			setProp(1806, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT7(int index, PropertyValue pv)
		{
			setProp(1807, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT8(int index, PropertyValue pv)
		{
			setProp(1808, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT9(int index, PropertyValue pv)
		{
			setProp(1809, index, pv);
		}

		public void set_DESIGNATION_FULLPRODUCT(int index, PropertyValue pv)
		{
			setProp(1820, index, pv);
		}

		public void set_DESIGNATION_FULLSUBPRODUCT(int index, PropertyValue pv)
		{
			setProp(1821, index, pv);
		}

		public void set_DESIGNATION_PRODUCT_LEADINGPARTS(int index, PropertyValue pv)
		{
			setProp(1822, index, pv);
		}

		public void set_DESIGNATION_PRODUCT_DESCR(int index, PropertyValue pv)
		{
			setProp(1830, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT1_DESCR(int index, PropertyValue pv)
		{
			setProp(1831, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT2_DESCR(int index, PropertyValue pv)
		{
			setProp(1832, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT3_DESCR(int index, PropertyValue pv)
		{
			setProp(1833, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT4_DESCR(int index, PropertyValue pv)
		{
			setProp(1834, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT5_DESCR(int index, PropertyValue pv)
		{
			setProp(1835, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT6_DESCR(int index, PropertyValue pv)
		{
			setProp(1836, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT7_DESCR(int index, PropertyValue pv)
		{
			setProp(1837, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT8_DESCR(int index, PropertyValue pv)
		{
			setProp(1838, index, pv);
		}

		public void set_DESIGNATION_SUBPRODUCT9_DESCR(int index, PropertyValue pv)
		{
			setProp(1839, index, pv);
		}

		public void set_DESIGNATION_FULLPRODUCT_WITHPREFIX(int index, PropertyValue pv)
		{
			setProp(1840, index, pv);
		}

		/// <summary>
		/// set_DESIGNATION_FULLPRODUCT_DESCR → 1850 closes the indexed designation methods.
		/// </summary>
		public void set_DESIGNATION_FULLPRODUCT_DESCR(int index, PropertyValue pv)
		{
			setProp(1850, index, pv);
		}

		/// <summary>
		/// The last-user methods keep the 3010 to 3013 order of code, name, phone, email.
		/// </summary>
		public void set_PROPUSER_LAST_USERCODE(int index, PropertyValue pv)
		{
			setProp(3010, index, pv);
		}

		public void set_PROPUSER_LAST_USERNAME(int index, PropertyValue pv)
		{
			setProp(3011, index, pv);
		}

		public void set_PROPUSER_LAST_USERPHONE(int index, PropertyValue pv)
		{
			setProp(3012, index, pv);
		}

		public void set_PROPUSER_LAST_USEREMAIL(int index, PropertyValue pv)
		{
			setProp(3013, index, pv);
		}

		/// <summary>
		/// set_WRITEPROTECTED writes 3014 at an index; as with the property, nothing in this class
		/// acts on the value.
		/// </summary>
		public void set_WRITEPROTECTED(int index, PropertyValue pv)
		{
			setProp(3014, index, pv);
		}

		/// <summary>
		/// set_PROJ_SERIALNUMBERDONGLE → 10185; the revision log user methods that follow use 10190
		/// to 10193.
		/// </summary>
		public void set_PROJ_SERIALNUMBERDONGLE(int index, PropertyValue pv)
		{
			setProp(10185, index, pv);
		}

		public void set_PROJ_REVISION_LOG_USERCODE(int index, PropertyValue pv)
		{
			setProp(10190, index, pv);
		}

		public void set_PROJ_REVISION_LOG_USERNAME(int index, PropertyValue pv)
		{
			setProp(10191, index, pv);
		}

		public void set_PROJ_REVISION_LOG_USERPHONE(int index, PropertyValue pv)
		{
			setProp(10192, index, pv);
		}

		public void set_PROJ_REVISION_LOG_USEREMAIL(int index, PropertyValue pv)
		{
			setProp(10193, index, pv);
		}

		/// <summary>
		/// The page methods start at 11000 and match their properties one to one, including the
		/// skipped numbers in the id sequence.
		/// </summary>
		public void set_PAGE_NAME(int index, PropertyValue pv)
		{
			setProp(11000, index, pv);
		}

		public void set_PAGE_LASTAUTOMODIFICATIONTIME(int index, PropertyValue pv)
		{
			setProp(11001, index, pv);
		}

		public void set_PAGE_CREATIONTIME(int index, PropertyValue pv)
		{
			setProp(11002, index, pv);
		}

		public void set_PAGE_REVISION_WATERMARK(int index, PropertyValue pv)
		{
			setProp(11003, index, pv);
		}

		public void set_PAGE_NUMBERPAGES_IN_LOCATION(int index, PropertyValue pv)
		{
			setProp(11004, index, pv);
		}

		public void set_PAGE_INSTANCE_WITH_REVISIONMARKER(int index, PropertyValue pv)
		{
			setProp(11005, index, pv);
		}

		public void set_PAGE_AUTO_CREATED_INFO(int index, PropertyValue pv)
		{
			setProp(11006, index, pv);
		}

		public void set_PAGE_INSTANCE_OR_PAGE_WITH_REVISIONMARKER(int index, PropertyValue pv)
		{
			setProp(11007, index, pv);
		}

		public void set_PAGE_MACRO_NAME(int index, PropertyValue pv)
		{
			setProp(11008, index, pv);
		}

		public void set_PAGE_FULLNAME(int index, PropertyValue pv)
		{
			setProp(11009, index, pv);
		}

		public void set_PAGE_IDENTNAME(int index, PropertyValue pv)
		{
			setProp(11010, index, pv);
		}

		public void set_PAGE_NOMINATIOMN(int index, PropertyValue pv)
		{
			setProp(11011, index, pv);
		}

		public void set_PAGE_COUNTER(int index, PropertyValue pv)
		{
			setProp(11012, index, pv);
		}

		public void set_PAGE_SUBCOUNTER(int index, PropertyValue pv)
		{
			setProp(11013, index, pv);
		}

		/// <summary>
		/// set_PAGE_MACRO_DESCRIPTION sends 11014; set_PAGE_MACRODESCRIPTION further down sends
		/// 11057. Only the underscore tells them apart.
		/// </summary>
		public void set_PAGE_MACRO_DESCRIPTION(int index, PropertyValue pv)
		{
			setProp(11014, index, pv);
		}

		public void set_PAGE_FORMULAR(int index, PropertyValue pv)
		{
			setProp(11015, index, pv);
		}

		public void set_PAGE_FORMPLOT(int index, PropertyValue pv)
		{
			setProp(11016, index, pv);
		}

		public void set_PAGE_TYPE(int index, PropertyValue pv)
		{
			setProp(11017, index, pv);
		}

		public void set_PAGE_CREATOR(int index, PropertyValue pv)
		{
			setProp(11020, index, pv);
		}

		public void set_PAGE_CREATIONDATE(int index, PropertyValue pv)
		{
			setProp(11021, index, pv);
		}

		public void set_PAGE_LASTMODIFICATOR(int index, PropertyValue pv)
		{
			setProp(11022, index, pv);
		}

		public void set_PAGE_LASTMANUMODIFICATIONDATE(int index, PropertyValue pv)
		{
			setProp(11023, index, pv);
		}

		public void set_PAGE_LASTAUTOMODIFICATIONDATE(int index, PropertyValue pv)
		{
			setProp(11024, index, pv);
		}

		public void set_PAGE_TYPE_NUMERIC(int index, PropertyValue pv)
		{
			setProp(11029, index, pv);
		}

		public void set_PAGE_DRAWINGID(int index, PropertyValue pv)
		{
			setProp(11030, index, pv);
		}

		public void set_PAGE_ADDITIONALPAGE(int index, PropertyValue pv)
		{
			setProp(11031, index, pv);
		}

		public void set_PAGE_ADDITIONALGROUP(int index, PropertyValue pv)
		{
			setProp(11032, index, pv);
		}

		public void set_PAGE_ADDITIONALSHEETNUMBER(int index, PropertyValue pv)
		{
			setProp(11033, index, pv);
		}

		public void set_PAGE_MACROSOURCEREF(int index, PropertyValue pv)
		{
			setProp(11034, index, pv);
		}

		public void set_PAGE_KEPP_PARTS_BY_INSERT_MACRO(int index, PropertyValue pv)
		{
			setProp(11035, index, pv);
		}

		public void set_PAGE_OBJECTCODE(int index, PropertyValue pv)
		{
			setProp(11036, index, pv);
		}

		public void set_PAGE_CRAFT(int index, PropertyValue pv)
		{
			setProp(11037, index, pv);
		}

		public void set_PAGE_OBJECTCODE_STRUCTUREWITHOUTPREFIX(int index, PropertyValue pv)
		{
			setProp(11038, index, pv);
		}

		public void set_PAGE_OBJECTCODE_STRUCTUREPARTWITHOUTPREFIX(int index, PropertyValue pv)
		{
			setProp(11039, index, pv);
		}

		public void set_PAGE_NEXT(int index, PropertyValue pv)
		{
			setProp(11040, index, pv);
		}

		public void set_PAGE_PREV(int index, PropertyValue pv)
		{
			setProp(11041, index, pv);
		}

		public void set_PAGE_NUMBER(int index, PropertyValue pv)
		{
			setProp(11042, index, pv);
		}

		public void set_PAGE_MAXNUMBERLOCATION(int index, PropertyValue pv)
		{
			setProp(11043, index, pv);
		}

		public void set_PAGE_SCALE_RELATION(int index, PropertyValue pv)
		{
			setProp(11044, index, pv);
		}

		public void set_PAGE_HAS_RESULTS_IN_SEARCHLIST(int index, PropertyValue pv)
		{
			setProp(11045, index, pv);
		}

		/// <summary>
		/// Writes 11046 like the PAGE_TOPLOGICPOS property but without its obsolete marking, so
		/// calls here compile with no warning.
		/// </summary>
		public void set_PAGE_TOPLOGICPOS(int index, PropertyValue pv)
		{
			setProp(11046, index, pv);
		}

		public void set_PAGE_SCALE(int index, PropertyValue pv)
		{
			setProp(11048, index, pv);
		}

		public void set_PAGE_FROZEN_EVALUATIONPAGE(int index, PropertyValue pv)
		{
			setProp(11049, index, pv);
		}

		public void set_PAGE_AUTOPAGECHANGED(int index, PropertyValue pv)
		{
			setProp(11050, index, pv);
		}

		public void set_PAGE_SOLUTION(int index, PropertyValue pv)
		{
			setProp(11051, index, pv);
		}

		public void set_PAGE_MACROSOURCEPROJECT(int index, PropertyValue pv)
		{
			setProp(11056, index, pv);
		}

		public void set_PAGE_MACRODESCRIPTION(int index, PropertyValue pv)
		{
			setProp(11057, index, pv);
		}

		public void set_PAGE_EXTDOCUMENT(int index, PropertyValue pv)
		{
			setProp(11058, index, pv);
		}

		public void set_PAGE_ANNOTATION(int index, PropertyValue pv)
		{
			setProp(11059, index, pv);
		}

		public void set_PAGE_DONT_CHANGESTANDARD(int index, PropertyValue pv)
		{
			setProp(11060, index, pv);
		}

		public void set_PAGE_NUMBERPAGES_WITH_PROPERTY(int index, PropertyValue pv)
		{
			setProp(11062, index, pv);
		}

		public void set_PAGE_PAGENAMES_WITH_PROPERTY(int index, PropertyValue pv)
		{
			setProp(11063, index, pv);
		}

		public void set_PAGE_PAGENUMBER_WITH_PROPERTY(int index, PropertyValue pv)
		{
			setProp(11064, index, pv);
		}

		public void set_PAGE_SOURCE(int index, PropertyValue pv)
		{
			setProp(11066, index, pv);
		}

		public void set_PAGE_SOURCE_PROJECT(int index, PropertyValue pv)
		{
			setProp(11067, index, pv);
		}

		public void set_PAGE_REVISION_LOG_USER(int index, PropertyValue pv)
		{
			setProp(11070, index, pv);
		}

		public void set_PAGE_REVISION_LOG_NAME(int index, PropertyValue pv)
		{
			setProp(11071, index, pv);
		}

		public void set_PAGE_REVISION_LOG_DESCRIPTION(int index, PropertyValue pv)
		{
			setProp(11072, index, pv);
		}

		public void set_PAGE_REVISION_LOG_CHANGE(int index, PropertyValue pv)
		{
			setProp(11073, index, pv);
		}

		public void set_PAGE_REVISION_LOG_DATE(int index, PropertyValue pv)
		{
			setProp(11074, index, pv);
		}

		public void set_PAGE_REVISION_LOG_PROJ_REV(int index, PropertyValue pv)
		{
			setProp(11075, index, pv);
		}

		public void set_PAGE_REVISION_LOG_DRAFT(int index, PropertyValue pv)
		{
			setProp(11076, index, pv);
		}

		public void set_PAGE_REVISION_LOG_PROJ_REVNAME(int index, PropertyValue pv)
		{
			setProp(11077, index, pv);
		}

		public void set_PAGE_REVISION_LOG_TIME(int index, PropertyValue pv)
		{
			setProp(11078, index, pv);
		}

		public void set_PAGE_REVISION_LOG_EDITINGAREA(int index, PropertyValue pv)
		{
			setProp(11079, index, pv);
		}

		public void set_PAGE_REVISION_APPROVEDBY(int index, PropertyValue pv)
		{
			setProp(11080, index, pv);
		}

		public void set_PAGE_REVISION_APPROVEDDATE(int index, PropertyValue pv)
		{
			setProp(11081, index, pv);
		}

		public void set_PAGE_REVISION_CHECKEDBY(int index, PropertyValue pv)
		{
			setProp(11082, index, pv);
		}

		public void set_PAGE_REVISION_CHECKEDDATE(int index, PropertyValue pv)
		{
			setProp(11083, index, pv);
		}

		public void set_PAGE_REVISION_SOURCE(int index, PropertyValue pv)
		{
			setProp(11084, index, pv);
		}

		public void set_PAGE_REVISION_SUBSTITUTIONOF(int index, PropertyValue pv)
		{
			setProp(11085, index, pv);
		}

		public void set_PAGE_REVISION_REPLACEDBY(int index, PropertyValue pv)
		{
			setProp(11086, index, pv);
		}

		public void set_PAGE_REVISION_LOG_APPROVEDBY(int index, PropertyValue pv)
		{
			setProp(11087, index, pv);
		}

		public void set_PAGE_REVISION_LOG_APPROVEDDATE(int index, PropertyValue pv)
		{
			setProp(11088, index, pv);
		}

		public void set_PAGE_BLOCK_VALUE(int index, PropertyValue pv)
		{
			setProp(11090, index, pv);
		}

		public void set_PAGE_BLOCK_FORMAT(int index, PropertyValue pv)
		{
			setProp(11091, index, pv);
		}

		/// <summary>
		/// set_PAGE_SUPPLEMENTARYFIELD writes the single id 11901 at an index, independent of the
		/// 40101 to 40200 custom fields.
		/// </summary>
		public void set_PAGE_SUPPLEMENTARYFIELD(int index, PropertyValue pv)
		{
			setProp(11901, index, pv);
		}

		public void set_PAGE_MACRO(int index, PropertyValue pv)
		{
			setProp(11910, index, pv);
		}

		public void set_PAGE_MACRO_VERSION(int index, PropertyValue pv)
		{
			setProp(11911, index, pv);
		}

		/// <summary>
		/// The frame methods keep the property order: path before position, and 12025 to 12029
		/// before 12059 to 12063.
		/// </summary>
		public void set_FRAME_PATH_STARTID(int index, PropertyValue pv)
		{
			setProp(12025, index, pv);
		}

		public void set_FRAME_POS_STARTID(int index, PropertyValue pv)
		{
			setProp(12026, index, pv);
		}

		public void set_FRAME_PATH_ALPHASET(int index, PropertyValue pv)
		{
			setProp(12027, index, pv);
		}

		public void set_FRAME_POS_ALPHASET(int index, PropertyValue pv)
		{
			setProp(12028, index, pv);
		}

		public void set_FRAME_PATHPOS_MINDIGITS(int index, PropertyValue pv)
		{
			setProp(12029, index, pv);
		}

		public void set_FRAME_MOTORSWITCH_OFFSET(int index, PropertyValue pv)
		{
			setProp(12059, index, pv);
		}

		public void set_FRAME_CONTACTIMAGE_OFFSET(int index, PropertyValue pv)
		{
			setProp(12060, index, pv);
		}

		public void set_FRAME_CONTACTIMAGE_POSTPONEMENT(int index, PropertyValue pv)
		{
			setProp(12061, index, pv);
		}

		/// <summary>
		/// set_FRAME_AUTOY_OFFSET → 12062 and set_FRAME_AUTOX_OFFSET → 12063, the same Y-before-X
		/// order as the properties.
		/// </summary>
		public void set_FRAME_AUTOY_OFFSET(int index, PropertyValue pv)
		{
			setProp(12062, index, pv);
		}

		public void set_FRAME_AUTOX_OFFSET(int index, PropertyValue pv)
		{
			setProp(12063, index, pv);
		}

		public void set_MACROBOX_INSERTED_BY(int index, PropertyValue pv)
		{
			setProp(23006, index, pv);
		}

		public void set_EDITINGAREA_CRAFT(int index, PropertyValue pv)
		{
			setProp(25000, index, pv);
		}

		public void set_PAGE_COUNTERPAGENUMBER(int index, PropertyValue pv)
		{
			setProp(25020, index, pv);
		}

		/// <summary>
		/// set_SUBPROJECT_NUMBER → 25101 is the last indexed setter and the highest named id.
		/// </summary>
		public void set_SUBPROJECT_NUMBER(int index, PropertyValue pv)
		{
			setProp(25101, index, pv);
		}

		/// <summary>
		/// Empty body, so the disposing branch of Dispose does nothing of its own before
		/// base.Dispose(true). Code added here runs before the base releases anything, and because
		/// the base call sits in a finally block, a throw here cannot skip it.
		/// </summary>
		private void ReleaseManaged()
		{
		}

		/// <summary>
		/// Called only when Dispose receives disposing == false; with an empty body that path
		/// reduces to base.Dispose(false). Under the standard dispose pattern this is the finalizer
		/// path, where other managed objects may already be finalized and should not be touched.
		/// </summary>
		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// Overrides the base Dispose(bool). The attribute concerns corrupted-state exceptions on
		/// .NET Framework; this method has no catch clause, so nothing is swallowed. MarshalAs U1
		/// marshals disposing as a one-byte boolean when the call crosses interop.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Under the standard pattern, true comes from an explicit Dispose call and false from
			// the finalizer. Both branches run this class's release step first and then pass the
			// same flag to the base.
			if (disposing)
			{
				// try/finally keeps base.Dispose(true) running even if ReleaseManaged throws; the
				// exception still propagates to the caller after the base call completes.
				try
				{
					ReleaseManaged();
				}
				finally
				{
					// The base is disposed after this class's own release step, so base state is
					// still intact while ReleaseManaged runs.
					base.Dispose(true);
				}
			}
			else
			{
				// Same ordering on the non-disposing path: ReleaseUnmanaged first, then the base,
				// with the finally block ensuring the base call happens.
				try
				{
					ReleaseUnmanaged();
				}
				finally
				{
					// Passing false keeps the base on its non-disposing path, matching the branch
					// taken here, so the base does not release managed objects during
					// finalization.
					base.Dispose(false);
				}
			}
		}
	}
}
