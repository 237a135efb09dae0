/*
 * Shows a FrmLinkedParts form for a set of GUID and version link entries and returns the entries
 * the form holds afterwards as a LinkedPartsInput. Unlike the composition operator, the form is
 * always shown.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
	/// <summary>
	/// Operator input for linked parts
	/// </summary>
	public class OpInputLinkedParts : OpInputDialogBase
	{
		#region Private member constants

		private readonly FrmLinkedParts _frmLinked;

		#endregion

		#region Constructors

		public OpInputLinkedParts(ICommand requestor, LibPoolBase libPool, IEnumerable<GUIDVerLinkEntry> linked)
			: base(requestor)
		{
			// The cast requires libPool to be a ProjectLibPool.
			_frmLinked = new FrmLinkedParts((ProjectLibPool)libPool)
			{
                GuidVerLinkEntries = linked.ToList()
            };
		}

		#endregion

		#region Methods

		protected override DialogResult ShowDialog()
		{
			return _frmLinked.ShowDialog();
		}

		protected override Input GetSelectedInput()
		{
			return new LinkedPartsInput(_frmLinked.GuidVerLinkEntries);
		}

		#endregion
	}
}
