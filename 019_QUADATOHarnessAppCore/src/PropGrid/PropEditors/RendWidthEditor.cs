/*
 * Adapts RendWidth values for the base label editor and turns an edit into a width command.
 * SetValue gathers the renderable of each RendWidth into _r. It then gives the base one
 * ValueHolderList per value, holding that renderable's Width_VH. PrepareCommand applies the first
 * edited value holder to all gathered renderables through CmdSetWidth.
 */
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	internal class RendWidthEditor : n1LabCtrlCMD
	{
		private List<IRenderable> _r = new List<IRenderable>();

		public RendWidthEditor(IGraphicsControl grCtrl) : base(grCtrl)
		{
		}

		public override void SetValue(object[] vals, object[] senders)
		{
			int i = 0;
			_r.Clear();
			foreach (object o in vals)
			{
				if (o is RendWidth)
					_r.Add(((RendWidth)o).Rend);
				i ++;
			}
			
			// i counts every element, matching or not, so os has vals.Length slots and positions
			// that are not RendWidth stay null.
			object[] os = new object[i];
			for (int j = 0; j < vals.Length; j ++)
			{
				if (vals[j] is RendWidth)
				{
					ValueHolderList vhl = new ValueHolderList();
					vhl.Add(((RendWidth) vals[j]).Rend.Width_VH);
					os[j] = vhl;
				}
			}
			base.SetValue(os, senders);
		}
		
		public override Core.Commands.Interfaces.IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
		{
			return new Actuator.Commands.Common.CmdSetWidth(_r, ((List<ValueHolder>)_value.Clone())[0], ctrl, true);
		}

        public override bool ReadOnly
        {
            get => base.ReadOnly;
            set
            {
            }
        }
    }
}
