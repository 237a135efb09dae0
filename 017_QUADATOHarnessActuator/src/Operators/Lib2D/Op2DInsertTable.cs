/*
 * Inserts a table with two clicks: a top corner and a bottom corner. SetTable must run first to
 * build the table at the origin. The first click or SetStartPoint places the table and adds it to
 * the parent, and mouse moves then stretch its bottom position as a preview. The second click is
 * accepted only when it lies to the right of and below the start point.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DInsertTable : Base2DDrawWithHelpers
	{
		private R2DKeyPoint _kp;
		private R2DTable _table;
		private int _stage;

		public Op2DInsertTable(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
		{

		}

		public override string GetName()
		{
			return "Op2DInsertTable";
		}

		public override void Dispose()
		{
			if (_kp != null)
				_ConstructNode.Remove(_kp);
			_View.Render();
			_kp = null;
			_table = null;
			base.Dispose();
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			base.OnLMouseDown(sender, E);
			NextStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			base.On_MouseMove(sender, E);
			InnerStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			return EventResult.OK;
		}

		/// <summary>
		/// Column widths pass through CorrectColWidths on a temporary configuration, and the table
		/// gets the corrected widths rather than the raw ones.
		/// </summary>
		public void SetTable(string[,] content, string caption, string note, TableSettings settings, float[] colWidths)
		{
			TableConfiguration tableConfiguration = new TableConfiguration();
			tableConfiguration.TContent = content;
			tableConfiguration.ColWidths = colWidths;
			tableConfiguration.CorrectColWidths();
			_table = new R2DTable(Point3.Zero, (Point3)Vector3.Zero, content, caption, note, tableConfiguration.ColWidths, settings, true);
			_table.TreeNodeVisible = true;
		}

		public void SetStartPoint(Point3 StartPoint)
		{
			NextStep(StartPoint);
		}

		public void SetEndPoint(Point3 EndPoint)
		{
			NextStep(EndPoint);
		}

		private void NextStep(Point3 lp)
		{
			switch (++_stage)
			{
				case 1:
					_kp = new R2DKeyPoint(lp);
					_ConstructNode.Add(_kp);
					_table.BeginEdit();
					_table.TableTopPosition = lp;
					_table.TableBottomPosition = lp;
					_table.EndEdit();
					if (!_ParentNode.Add(_table))
					{
						RaiseOperatorBreak();
						break;
					}
					_CreatedObject = _table;
					_View.Render();
					RaiseStageFinished(1, lp);
					break;
				case 2:
					// With a start at (0,0), a click at (5,-3) is accepted but (5,2) or (-5,-3) is
					// rejected; rejection steps _stage back so the next click retries.
					if (lp.X - _kp.Center.X > 0)
					{
						if (lp.Y - _kp.Center.Y < 0)
						{
							_table.TableBottomPosition = lp;
							_ConstructNode.Remove(_kp);
							_View.Render();
							RaiseObjectCreated(_table);
							break;
						}
					}
					_stage--;
					break;
			}
		}


		private void InnerStep(Point3 lp)
		{
			if (_stage == 1)
			{
				// Outside that quadrant, the preview keeps its last accepted bottom position.
				if (lp.X - _kp.Center.X > 0)
				{
					if (lp.Y - _kp.Center.Y < 0)
					{
						_table.TableBottomPosition = lp;
						_View.Render();
					}
				}
			}
		}
	}
}
