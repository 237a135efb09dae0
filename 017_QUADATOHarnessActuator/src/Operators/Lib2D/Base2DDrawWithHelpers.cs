using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Base2DDrawWithHelpers : Base2DOper
	{
		#region === Constants ================================================
		protected const float CONSTRUCT_WIDTH = 0.00018f;
		protected const float HELP_WIDTH = 0.00013f;
		protected const LPattern HELP_PATTERN = LPattern.Solid;
		#endregion

		#region === Data =====================================================
		///<summary>
		///База, от которой будет создан первый рендейбл (линия, стабилизация линии, circle, круглый круг, etc)
		///</summary>
		protected IRenderable _ParentNode;
		///<summary>
		/// Контейнер, где будут храниться вспомогательные рендейблы
		///</summary>
		protected IRenderable _ConstructNode;
		///<summary>
		/// Созданный рендейбл (линия, стабилизация линии, circle, круглый круг, etc)
		///</summary>
		protected IRenderable _CreatedObject;
		///<summary>
		/// Кликнутая keypoint
		///</summary>
		protected R2DClipPoint _clpPt;
		///<summary>
		/// Поинтатор точек привязки и сетки
		///</summary>
		private KeyPointator _keyptr;
		private R2DLine _lineV;
		private R2DLine _lineH;
		private Dictionary<string, BaseTransform2DLayerRenderable> _clippedRndrs = new Dictionary<string, BaseTransform2DLayerRenderable>();

		public IRenderable CreatedObject
		{
			get { return _CreatedObject; }
		}

		///<summary>
		/// Кликнутая keypoint
		///</summary>
		public R2DClipPoint ClippedPoint
		{
			get { return _clpPt; }
		}
		#endregion

		#region === Constructor/Destructor ===================================
		/// <summary>
		/// Основной базовый инструмент для рисования
		/// </summary>
		/// <param name="View">Вьюха 3D</param>
		/// <param name="ParentNode">Узел-родитель для размещения создаваемых объектов. Если null, то размещается в корне</param>
		public Base2DDrawWithHelpers(IGraphicsControl View, IRenderable ParentNode) : this(View, true, null, ParentNode) { }

		/// <summary>
		/// Основной базовый инструмент для рисования
		/// </summary>
		/// <param name="View">Вьюха 3D</param>
		public Base2DDrawWithHelpers(IGraphicsControl View) : this(View, null) { }
		/// <summary>
		/// Основной базовый инструмент для рисования
		/// </summary>
		/// <param name="View">Вьюха 3D</param>
		/// <param name="TrackAlways">Всегда следить за положением мушки. Если FALSE, то положение мушки может отследиться, если была нажата клавиша мыши и двигается с нажатой клавишей</param>
		public Base2DDrawWithHelpers(IGraphicsControl View, bool TrackAlways, IPropertyReflectionEditor PropertyEditor) : base(View, TrackAlways, PropertyEditor)
		{
			Init();
		}

		public FlexColor Color = FlexColor.Black;

        /// <summary>
        /// Основной базовый инструмент для рисования
        /// </summary>
        /// <param name="View">Вьюха 3D</param>
        /// <param name="TrackAlways">Всегда следить за положением мушки. Если FALSE, то положение мушки может отследиться, если была нажата клавиша мыши и двигается с нажатой клавишей</param>
        /// <param name="ParentNode">Узел-родитель для размещения создаваемых объектов. Если null, то размещается в корне</param>
        public Base2DDrawWithHelpers(IGraphicsControl View, bool TrackAlways, IPropertyReflectionEditor PropertyEditor, IRenderable ParentNode) : base(View, TrackAlways, PropertyEditor)
		{
			_ParentNode = ParentNode;
			// Создаем контейнер для вспомогательных объектов
			_ConstructNode = _View.Construction;
			_ConstructNode.ClearChildren();
			Init();
		}

		private void Init()
		{
			// These settings are pushed here and popped in Dispose, so the highlight and select
			// settings changed while drawing are restored afterwards.
			_View.HighLightSet.PushSettings();
			_View.SelectSet.PushSettings();
			_keyptr = new KeyPointator(View);
			SetClips();
		}

		public override void Dispose()
		{
			// _lineV and _lineH are created in SetClips from Init, so Dispose assumes Init has
			// run.
			_keyptr.Dispose();
			_clpPt = null;
			((IGraphicsControl2D)_View).ClipPoints.ClearChildren();

			_View.HighLightSet.PopSettings();
			_View.SelectSet.PopSettings();

			_lineV.Dispose();
			_lineH.Dispose();
			_clippedRndrs = null;
			base.Dispose();
		}

		#endregion

		#region === Methods ==================================================

		#region ------ basic -------
        /// <summary>
        /// Выполняет Highlight рантайм - привязки классом для базы, ивенты включить через Attach/Detach
        /// </summary>
		public override void Attach()
		{
			base.Attach();
			((IGraphicsControl2D)_View).HelperChanged += Base2DDrawWithHelpers_HelperChanged;
			// Attaching always starts with a clean set of clip points and freshly built guide
			// lines.
			ResetClipPoints();
		}

		/// <summary>
        /// Отключает Highlight рантайм - привязки классом для базы, ивенты выключить через Attach/Detach
        /// </summary>
		public override void Detach()
		{
			((IGraphicsControl2D)_View).HelperChanged -= Base2DDrawWithHelpers_HelperChanged;
			base.Detach();
		}

        /// <param name="sender">Источник события</param>
        /// <param name="E">Аргументы события</param>
		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			if(_Disposed) return EventResult.CANCEL;
			// In keypoint mode, clip points must be collected before AdjustByHelper, so the shape
			// under the cursor can be snapped to on this same move.
			if(((IGraphicsControl2D)_View).HelperType == HELPER_TYPE.Keypoints) PrepareForKeypoints(E);
			AdjustByHelper(E);
			return EventResult.OK;
		}

        /// <param name="sender">Источник события</param>
        /// <param name="E">Аргументы события</param>
		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			if(_Disposed) return EventResult.CANCEL;
			AdjustByHelper(E);
			return EventResult.OK;
		}

        /// <param name="sender">Источник события</param>
        /// <param name="E">Аргументы события</param>
		public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
		{
			if(_Disposed) return EventResult.CANCEL;
			if(((IGraphicsControl2D)_View).HelperType == HELPER_TYPE.Keypoints) PrepareForKeypoints(E);
			AdjustByHelper(E);
			return EventResult.OK;
		}
		#endregion

		#region ------ utils -------

		/// <summary>
        /// Оповещает о создании объекта и запоминает его
        /// </summary>
        /// <param name="createdObject">Созданный объект</param>
		public override void RaiseObjectCreated(IRenderable createdObject)
		{
			base.RaiseObjectCreated(createdObject);
			// The object is stored after the base notification, so handlers of that event still
			// see the previously created object in CreatedObject.
			_CreatedObject = createdObject;
		}

		/// <summary>
        /// Оповещает о завершении стадии построения
        /// </summary>
        /// <param name="stageID">Айди стадии</param>
        /// <param name="stepPoint">Точка</param>
        public void RaiseStageFinished(int stageID, Point3 stepPoint)
		{
			base.RaiseStageFinished(new OpStagePointEventArgs (stageID, stepPoint));
		}

		private void Base2DDrawWithHelpers_HelperChanged(HELPER_TYPE OldHelper, HELPER_TYPE NewHelper)
		{
			// Leaving keypoint mode discards the collected clip points and rebuilds the guide
			// lines.
			if(OldHelper == HELPER_TYPE.Keypoints) ResetClipPoints();
		}

		// Начать порядок кликабельных точек, уникальность для точек
		private void PrepareForKeypoints(FMouseEventArgs E)
		{
			var alist = new List<IRenderable>();
			View.HighLightSet.ColoredSelect = true;
			View.HighLightSet.FilterType = (SelectionFilterType.Type | SelectionFilterType.Instance);
			// Only the object created by this tool is put in the instance filter. The highlight
			// filter must match the one used when adding clip points.
			alist.Add(_CreatedObject);
			View.HighLightSet.FilterInstanceList = alist; // фильтр для подсветки должен быть таким же, как и для добавления clippoint
			View.HighLightByMouse(E.WindowLoc);

			// Получаем подсвеченный рендейбл
			BaseTransform2DLayerRenderable rndr = View.HighLightSet.SelectedItem as BaseTransform2DLayerRenderable;
			// если объект - группа, то берем ближайший его подобъект
			if(rndr != null && rndr is R2DGroup) rndr = (rndr as R2DGroup).GetNearestRenderable() as BaseTransform2DLayerRenderable;
			// Grid helpers are processed whether or not a shape is under the cursor.
			if(rndr == null) _keyptr.ProcessHelpers(E, true, true); // в любом случае, что-то делаем с grid
			else
			{
				// Key points are added only once per renderable ID. Hovering the same shape again
				// adds no duplicate clip points until ResetClipPoints runs.
				if(!_clippedRndrs.ContainsKey(rndr.ID))
				{
					int index = 0;
					((IGraphicsControl2D)_View).ClipPoints.BeginEdit();
					var pts = rndr.GetKeyPointsPositions(E);
					if(pts != null)
						foreach(Point3 point in pts)
							((IGraphicsControl2D)_View).ClipPoints.Add(new R2DClipPoint(point, rndr, index++));
					((IGraphicsControl2D)_View).ClipPoints.EndEdit();
					_clippedRndrs.Add(rndr.ID, rndr);
				}
				_keyptr.ProcessHelpers(E, true, true); // в любом случае, что-то делаем с grid
			}
		}

		// привязка положения курсора по методу _HelperType
		private void AdjustByHelper(FMouseEventArgs E)
		{
			switch(((IGraphicsControl2D)_View).HelperType)
			{
				case HELPER_TYPE.Keypoints:
					// Only the keypoint, grid and ortho modes set ComputedWorldLoc. Ortho uses the
					// same grid rounding. Off and polar leave it untouched.
					E.ComputedWorldLoc = AdjustByKeypoints(E.WorldLoc);
					break;
				case HELPER_TYPE.Grid:
					E.ComputedWorldLoc = AdjustByGrid(E.WorldLoc);
					break;
				case HELPER_TYPE.ORTHO:
					E.ComputedWorldLoc = AdjustByGrid(E.WorldLoc);
					break;
				case HELPER_TYPE.Free:
					break;
				case HELPER_TYPE.POLAR:
					break;
				default:
					break;
			}
		}

		// Привязка к точками, возврат координат привязки, здесь, по ключам для 2D
		private Point3 AdjustByKeypoints(Point3 Point)
		{
			//--> Получаем координаты клипа
			_clpPt = null; // Обнуляем последний использованный паливом клип
			float minDist;
			float testDist;

			Point3 winSnapPoint;
			// Вычисляем координаты в окне
			Point3 winPoint = GraphicsLibrary.Instance.WorldToWindow(View.CameraNode, Point);

			// Находим клипп в указанной области
			Point3 winBoxPnt = new Point3(0.003f, 0.003f, 0.0f);
			IRenderable helpers = ((IGraphicsControl2D)_View).ClipPoints;
			// Candidates are searched in a window-space box of 0.003 on each side of the cursor,
			// clipped to the -1..1 window range by CutToWindow. Within that box the clip point
			// nearest the cursor in world distance wins.
			RenderableList selected = View.SelectByArea(helpers, new Rect(CutToWindow(winPoint - winBoxPnt).ToPoint2(), CutToWindow(winPoint + winBoxPnt).ToPoint2()));
			// Если найдены клипы, выбираем лучший
			if(selected != null && selected.Count > 0)
			{
				minDist = 1e+9f;
				foreach(IRenderable rndr in selected)
				{
					if(rndr is R2DClipPoint)
					{
						testDist = MathUtils.Abs((Point - (rndr as R2DClipPoint).Center).ToVector3().Length);
						if(testDist < minDist)
						{
							minDist = testDist;
							_clpPt = rndr as R2DClipPoint;
						}
					}
				}
			}
			// Если на найдены, то выбираем клипы с осей
			if(_clpPt != null)
			{ // Выбранный клипп не на оси
				HideHelpLines(_lineV, _lineH); // Удаляем линии с осей, если они есть
				winSnapPoint = _clpPt.Center;
				return winSnapPoint;
			}
			else
			{ // Выбранный клипп на оси - одна или две?
				// No clip point lies close to the cursor, so this searches a tall narrow band
				// (0.0025 wide, 5 high) for points sharing the cursor's X. Once clipped to the
				// window, it spans the full view height.
				winBoxPnt = new Point3(0.0025f, 5.0f, 0.0f);
				R2DClipPoint vClippoint = null;
				RenderableList vSelected = View.SelectByArea(((IGraphicsControl2D)_View).ClipPoints, new Rect(CutToWindow(winPoint - winBoxPnt).ToPoint2(), CutToWindow(winPoint + winBoxPnt).ToPoint2()));
				if(vSelected != null && vSelected.Count > 0)
				{
					minDist = 1e+9f;
					float minDistX = 1e+9f;
					foreach(IRenderable rndr in vSelected)
					{
						if(rndr is R2DClipPoint)
						{
							testDist = MathUtils.Abs(Point.X - (rndr as R2DClipPoint).Center.X);
							// The nearest X wins. On an exact X tie, the point closer in Y is
							// kept, so the choice does not depend on the order of the selection
							// list.
							if(testDist > minDist ||
								(testDist == minDist &&
								MathUtils.Abs(Point.Y - (rndr as R2DClipPoint).Center.Y) >= minDistX))
								continue;
							else
							{
								minDist = testDist;
								minDistX = MathUtils.Abs(Point.Y - (rndr as R2DClipPoint).Center.Y);
								vClippoint = rndr as R2DClipPoint;
							}
						}
					}
				}
				// This is the mirror of the vertical search. A wide flat band finds points sharing
				// the cursor's Y.
				winBoxPnt = new Point3(5.0f, 0.0025f, 0.0f);
				R2DClipPoint hClippoint = null;
				RenderableList hSelected = View.SelectByArea(((IGraphicsControl2D)_View).ClipPoints, new Rect(CutToWindow(winPoint - winBoxPnt).ToPoint2(), CutToWindow(winPoint + winBoxPnt).ToPoint2()));
				if(hSelected != null && hSelected.Count > 0)
				{
					minDist = 1e+9f;
					float minDistY = 1e+9f;
					foreach(IRenderable rndr in hSelected)
					{
						if(rndr is R2DClipPoint)
						{
							testDist = MathUtils.Abs(Point.Y - (rndr as R2DClipPoint).Center.Y);
							if(testDist > minDist ||
								(testDist == minDist &&
								MathUtils.Abs(Point.X - (rndr as R2DClipPoint).Center.X) >= minDistY))
								continue;
							else
							{
								minDist = testDist;
								minDistY = MathUtils.Abs(Point.X - (rndr as R2DClipPoint).Center.X);
								hClippoint = rndr as R2DClipPoint;
							}
						}
					}
				}
				// Neither axis found a match, so the raw cursor position is returned with Z forced
				// to 0.
				if(vClippoint == null && hClippoint == null)
				{
					HideHelpLines(_lineV, _lineH); // Удаляем линии с осей, если они есть
					return new Point3(Point.X, Point.Y, 0.0f);
				}
				// Each axis snaps on its own. With only a vertical match, X comes from the clip
				// point and Y stays at the cursor.
				float X = vClippoint == null ? Point.X : vClippoint.Center.X;
				float Y = hClippoint == null ? Point.Y : hClippoint.Center.Y;

				winSnapPoint = (new Point3(X, Y, 0.0f));
				// Each dashed guide runs from the snapped point to the clip point it aligned with.
				// It is shown only when that axis matched.
				_lineV.Visible = (vClippoint != null ? true : false);
				if(vClippoint != null)
				{
					_lineV.BeginEdit();
					_lineV.StartPoint = winSnapPoint;
					_lineV.EndPoint = vClippoint.Center;
					_lineV.EndEdit();
				}
				_lineH.Visible = (hClippoint != null ? true : false);
				if(hClippoint != null)
				{
					_lineH.BeginEdit();
					_lineH.StartPoint = winSnapPoint;
					_lineH.EndPoint = hClippoint.Center;
					_lineH.EndEdit();
				}
				// The guides have changed, so the view is redrawn here rather than waiting for the
				// next render.
				View.Render();
				return winSnapPoint;
			}
		}

		// Привязка по сетке
		private Point3 AdjustByGrid(Point3 Point)
		{
			int yd, xd;
			float gridX = ((IGraphicsControl2D)_View).GlobalGrid.Size.x;
			float gridY = ((IGraphicsControl2D)_View).GlobalGrid.Size.y;
			// Each coordinate is rounded to the nearest multiple of the grid step. With a step of
			// 0.5, X = 1.26 gives 2.52, rounds to 3, and yields 1.5. A zero grid step would divide
			// by zero.
			xd = (int)MathUtils.Round(Point.X / gridX);
			yd = (int)MathUtils.Round(Point.Y / gridY);

			return new Point3(xd * gridX, yd * gridY, 0);
		}

		/// <summary>
		/// This clamps a window-space point to the -1..1 range on X and Y, so that selection
		/// rectangles stay inside the view.
		/// </summary>
		private Point3 CutToWindow(Point3 WinPoint)
		{
			if(WinPoint.X < -1)
				WinPoint.X = -1;
			if(WinPoint.X > 1)
				WinPoint.X = 1;
			if(WinPoint.Y < -1)
				WinPoint.Y = -1;
			if(WinPoint.Y > 1)
				WinPoint.Y = 1;
			return WinPoint;
		}

		private void HideHelpLines(R2DLine lineV, R2DLine lineH)
		{
			// The redraw happens only when a guide was actually visible, which avoids a render on
			// every mouse move with nothing to hide.
			if(lineV.Visible || lineH.Visible)
			{
				lineV.Visible = false;
				lineH.Visible = false;
				View.Render(); // Перерисовываем окно
			}
		}

		/// <summary>
		/// The two guide lines live inside ClipPoints. Whenever ClipPoints is cleared, this must
		/// run again, or _lineV and _lineH would point at renderables that are no longer in the
		/// view.
		/// </summary>
		private void SetClips()
		{
			_lineV = new R2DLine(Point3.Zero, Point3.Zero, HELP_WIDTH, HELP_PATTERN, FlexColor.Gray40, false);
			_lineH = new R2DLine(Point3.Zero, Point3.Zero, HELP_WIDTH, HELP_PATTERN, FlexColor.Gray40, false);

			_lineV.MortifyRenderable(serialization: false);
			_lineH.MortifyRenderable(serialization: false);

			((IGraphicsControl2D)_View).ClipPoints.BeginEdit();
			((IGraphicsControl2D)_View).ClipPoints.Add(_lineV);
			((IGraphicsControl2D)_View).ClipPoints.Add(_lineH);
			((IGraphicsControl2D)_View).ClipPoints.EndEdit();
		}

		protected void ResetClipPoints()
		{
			// The cache is emptied together with ClipPoints. Otherwise renderables already in the
			// cache would never get their key points added again.
			_clippedRndrs = new Dictionary<string, BaseTransform2DLayerRenderable>();
			((IGraphicsControl2D)_View).ClipPoints.ClearChildren();
			SetClips();
		}
		#endregion
		#endregion
	}
}
