/*
 * Holds a plain list of wires as a reportable source. Iterator returns the list itself, and
 * OnDataChange raises DataChanged, which ordinary List edits never do, so callers must invoke it
 * after changing the contents.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Designer.Forms.Binders
{
	public class WireList : List<IOccWire>, IReportable<IOccWire>
	{
		public event EventHandler DataChanged;

		public WireList()
		:base(){}

		public WireList(IEnumerable<IOccWire> wires):base(wires)
		{}

		public IEnumerable<IOccWire> Iterator
		{
			get
			{
				return this;
			}
		}

		public void OnDataChange()
		{
			DataChanged?.Invoke(this, new EventArgs());
		}
	}
}
