/*
 * Lets the user review the GUID and version link entries of an assembly composition in a
 * FrmLinkedParts form, then returns the edited entries as an AsmCompositionInput. When every entry
 * has an empty GUID, the form is never shown and the operator acts as if OK was pressed.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
	/// <summary>
	/// Operator input for assembly composition
	/// </summary>
	public class OpInputAsmComposition : OpInputDialogBase
	{
		#region Private member constants

		private readonly FrmLinkedParts _frmCompositions;
		private Composition _composition;
 		private readonly bool _showDialog = true;

		#endregion

		#region Constructors

		public OpInputAsmComposition(ICommand requestor, LibPoolBase libPool, Composition composition, List<GUIDVerLinkEntry> linked)
			: base(requestor)
		{
			// The cast requires libPool to be a ProjectLibPool; any other pool type throws here.
			_frmCompositions = new FrmLinkedParts((ProjectLibPool)libPool)
			{
                GuidVerLinkEntries = linked
            };
			_composition = composition;
            // All returns true for an empty list, so an empty linked list also skips the dialog.
            if (linked.All(gv => gv.GUID.Equals(Constants.EmptyGuid)))
                _showDialog = false;
        }

		#endregion

		#region Methods

		protected override DialogResult ShowDialog()
		{
            if (!_showDialog) return DialogResult.OK;
			return _frmCompositions.ShowDialog();
		}

		protected override Input GetSelectedInput()
		{
			// When the dialog was skipped, this returns the entries exactly as passed to the
			// constructor.
			return new AsmCompositionInput(_frmCompositions.GuidVerLinkEntries);
		}

		#endregion
	}
}
