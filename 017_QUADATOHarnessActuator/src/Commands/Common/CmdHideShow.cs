/*
 * Hides or shows a list of tree entities as one non-repeatable, undoable command. The constructors
 * or Initialize set the entity list and the direction. Execute runs Redo, which clears the
 * recorded old values, applies the visibility change, raises Occ_VisibleChanged with the show
 * flag, and requests a redraw only when AllowRender is set.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Commands;

#endregion
namespace QUADATO.Harness.Actuator.Commands.Common
{
	/// <summary>
	/// Hide/Show
	/// </summary>
	public partial class CmdHideShow<T> : BasePointCommand, ICmdHideShow<T> where T : ITreeEntityDescriptor<T>
	{
		#region Public Constructors

		private List<T> _graphObj;
		private bool _toShow;
		private Dictionary<string, Boolean> _oldValues = new Dictionary<string, Boolean>();

		public CmdHideShow(IGraphicsControl GraphicsControl, T GraphObject,bool show)
			: this(GraphicsControl, show)
		{
			_graphObj = new List<T>();
			_graphObj.Add(GraphObject);
		}
		public CmdHideShow(IGraphicsControl GraphicsControl, IEnumerable<T> GraphObjects,bool show) : this(GraphicsControl, show)
		{
			_graphObj = new List<T>();
			_graphObj.AddRange(GraphObjects);
			// Only the list constructor turns rendering on; the single-object constructor leaves
			// AllowRender at its base value.
			AllowRender = true;
		}

		private CmdHideShow(IGraphicsControl GraphicsControl, bool show)
			: base(GraphicsControl, null)
		{
			_repeatable = false;
			_UndoName = "Hide";
			_toShow = show;
			RequiresWaitCursor = true;
		}

		public override void Execute()
		{
			base.Execute();
			Redo();
			Break();
		}

		public override void Redo()
		{
			base.Redo();
			// Clearing first means each Redo starts with no old values left from an earlier run.
			_oldValues.Clear();
			ChangeVisibility(_graphObj);
			
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_VisibleChanged, this, _toShow);

			if(AllowRender)
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.GD_RefreshNeeded, this);
		}

		public override void Dispose()
		{
			_graphObj = null;
			_oldValues = null;
			base.Dispose();
		}
		public override Object Clone() { return null; }

		#endregion

		#region Private Methods

		private void FillOccurrencesToShowHide(IEnumerable<T> graphObjects)
		{
			_graphObj = new List<T>();
			_graphObj.AddRange(graphObjects);
		}

		#endregion

		#region ICmdHideShow<T> Members

		
		/// <summary>
		/// Replaces the entity list with a new copy of graphObjects and sets the direction;
		/// AllowRender is left as it was.
		/// </summary>
		public void Initialize(IEnumerable<T> graphObjects, Boolean show)
		{
			FillOccurrencesToShowHide(graphObjects);
			_toShow = show;
		}

		#endregion
	}
}
