using System;
using System.Drawing;
using System.Windows.Forms;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Operators.Lib3D {
    /// <summary>
    /// Basisklasse für 3D Operatoren
    /// </summary>
    public class Base3DOper : BaseOrbitableOperator {
        /// <summary> 
        /// Joystickhandler 
        /// </summary>
        protected OpJoystickHandler _joystickHandler;

        /// <summary>
        /// SHIFT to Orbit ?
        /// </summary>
        private bool _orbitOnShift;

        /// <summary>
        /// Position des Mauszeigers beim Zoomen
        /// </summary>
        private Point3 _oldPos;

        /// <summary>
        /// Neue Position des Mauszeigers beim Zoomen
        /// </summary>
        private Point3 _newPos;

        /// <summary>
        /// Macht dieser Operator gerade schwenken ?
        /// </summary>
        private bool _ispanning;

        /// <summary>
        /// Weltkoordinaten des ersten Mauspunkts 
        /// </summary>
        private Point3 _ptFirtsW;

        /// <summary>
        /// Weltkoordinaten des neuen Mauspunkts 
        /// </summary>
        private Point3 _ptNewW;

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="view">Kontrolle</param>
        public Base3DOper(IGraphicsControl view)
            : this(view, false) { }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="view">Kontrolle</param>
        public Base3DOper(IGraphicsControl view, bool trackAlw)
            : this(view, trackAlw, null) { }
        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="view">Kontrolle</param>
        /// <param name="trackAlw">Tracking aktivieren</param>
        /// <param name="propertyEditor">Kommandoeditor</param>
        public Base3DOper(IGraphicsControl view, bool trackAlw, IPropertyReflectionEditor propertyEditor)
            : base(view, trackAlw, propertyEditor) {
            // The joystick handler reports movement back through this operator's own On_MouseMove,
            // so joystick input follows the same path as mouse moves.
            _joystickHandler = new OpJoystickHandler(this._View, this.On_MouseMove);
        }

        /// <summary>
        /// Gibt die Kontrolle als Ansicht zurück
        /// </summary>
        protected IGraphicsControl3D View3D {
            get { return _View as IGraphicsControl3D; }
        }

        /// <summary>
        /// Operatorname
        /// </summary>
        /// <returns>Interne Operatorname</returns>
        public override string GetName() {
            return "Base3DOper";
        }

        /// <summary>
        /// OrbitOnSHIFT
        /// </summary>
        public bool OrbitOnShift {
            get { return _orbitOnShift; }
            // Setting this also switches the joystick handler to 2D, so with orbit on SHIFT the
            // joystick treats plain motion the same way the mouse does.
            set { _joystickHandler.Is2D = _orbitOnShift = value; }
        }

        /// <summary>
        /// MButtonDown - Orbiting starten
        /// </summary>
        /// <param name="sender">Ausloeser</param>
        /// <param name="E">Parameter</param>
        /// <returns>EventResult.OK - Ereignis wurde behandelt oder EventResult.NOT_HANDLED - Ereignis wurde NICHT behandelt</returns>
        public override EventResult OnMMouseDown(object sender, FMouseEventArgs E) {
            // Cleared before the Running check so that a press arriving during cleanup never
            // leaves a stale panning flag behind.
            this._ispanning = false;
            if (!Running) {
                // Kann sein, das der Operator schon freigegeben ist, aber von Aufräumaktionen noch eine Maustaste empfängt
                return base.OnMMouseDown(sender, E);
            }

            // Both the window and world start points are kept: orbit works from window
            // coordinates, pan from world coordinates.
            _ptFirst = E.WindowLoc;
            _ptFirtsW = E.WorldLoc;
            _ptNewW = E.WorldLoc;

            // Only CTRL+SHIFT seeds the zoom reference; AlternativeZoom compares later moves
            // against this point.
            if (E.SHIFT && E.CTRL)
                _oldPos = E.WindowLoc;

            // SHIFT differing from OrbitOnShift means pan. With OrbitOnShift false a plain drag
            // orbits and SHIFT pans; with it true the roles swap.
            if (E.SHIFT != OrbitOnShift)
                this._ispanning = true;
            else
                BeginOrbit(E);

            return EventResult.OK;   // Aufrufer soll MMouseMove verwenden
        }

        /// <summary>
        /// MouseMove - Orbiting durchführen
        /// </summary>
        /// <param name="sender">Ausloeser</param>
        /// <param name="E">Parameter</param>
        /// <returns>EventResult.OK - Ereignis wurde behandelt oder EventResult.NOT_HANDLED - Ereignenis wurde NICHT behandelt</returns>
        public override EventResult OnMMouseMove(object sender, FMouseEventArgs E) {
            if (!Running) {
                // Kann sein, das der Operator schon freigegeben ist, aber von Aufräumaktionen noch eine Maustaste empfängt
                return base.OnMMouseMove(sender, E);
            }
            this._ptNewW = E.WorldLoc;
            this._ptNew = E.WindowLoc;

            // wenn gerade gwschwenkt wird und die Shift-Taste zwischenzeitlich wieder gelöst wurde, dann
            // soll der Modus gewechselt werden
            if (this._ispanning) {
                // SHIFT now matches the orbit setting, so orbit restarts from the current window
                // point; this stops the camera jumping by the distance already panned.
                if (E.SHIFT == OrbitOnShift) {
                    this._ptFirst = E.WindowLoc;
                    BeginOrbit(E);
                    this._ispanning = false;
                }
            } else {
                // wenn gerade gedreht wird und die Shift-Taste gedrückt wurde, dann
                // soll der Modus gewechselt werden
                if (E.SHIFT != OrbitOnShift) {
                    // The pan anchor is reset to the current world point so panning starts from
                    // here rather than from the original press.
                    this._ptFirtsW = this._ptNewW;
                    this._ispanning = true;
                }
            }

             // CTRL+SHIFT zoom takes priority over the pan and orbit choice on every move.
             if (E.CTRL && E.SHIFT)
                AlternativeZoom(E);
            else {
                if (E.SHIFT != OrbitOnShift)
                    Pan(E);
                else {
                    Orbit(E);
                }
            }
            return EventResult.OK;   // Aufrufer soll MMouseMove verwenden
        }

        /// <summary>
        /// MouseButtonUp - Orbitting beenden
        /// </summary>
        /// <param name="sender">Ausloeser</param>
        /// <param name="E">Parameter</param>
        /// <returns>EventResult.OK - Ereignis wurde behandelt oder EventResult.NOT_HANDLED - Ereignenis wurde NICHT behandelt</returns>
        public override EventResult OnMMouseUp(object sender, FMouseEventArgs E) {
            Point3 ptCurrentW = E.WorldLoc;
            _View.Cursor = Cursors.Default;
            // A release at the original press point is passed to the base as a plain click; a
            // release after a drag is consumed.
            return (!Running || ptCurrentW == _ptRealFirst)
                       ? base.OnMMouseUp(sender, E)
                       : EventResult.OK;
        }

        /// <summary>
        /// Pan (verschieben) 
        /// </summary>
        /// <param name="E">Parameter</param>
        protected void Pan(FMouseEventArgs E) {
            // Both points go into viewpoint space so the delta is measured in camera axes.
            Point3 ptCurr = _View.WorldToViewpoint(this._ptNewW);
            Point3 ptFirst = this._View.WorldToViewpoint(this._ptFirtsW);
            Point3 delta = ptCurr - ptFirst;

            delta.z = 0; // relevant ist nur X-Y-Bewegung

            Camera cam = _View.Camera;

            // The camera moves by the negated delta so the scene follows the cursor instead of
            // running the other way.
            Vector3 v = new Vector3(-1f * delta);
            cam.Dolly(v);

            // No Render call follows Update here, unlike in Pan.
            cam.Update(false, true);
            _View.Render(false);
        }

        /// <summary>
        /// alternativen Zoom (wird mit CTRL und SHIF aktiviert)
        /// </summary>
        /// <param name="E">Mausparameter</param>
        protected void AlternativeZoom(FMouseEventArgs E) {
            int zoomDir = 1;
            // Only the vertical direction counts: moving down zooms with direction 1, moving up or
            // not at all with -1, always by a factor of 1.06.
            this._newPos = E.WindowLoc;
            if (this._newPos.y > this._oldPos.y)
                zoomDir = 1;
            else
                zoomDir = -1;
            this._oldPos = this._newPos;

            Camera cam = this._View.Camera;

            cam.Zoom(zoomDir, 1.06f);
            cam.Update(false, true);
        }

        /// <summary>
        /// Mausrad rotiert  
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="E">Argumente</param>
        /// <returns>Ereignisnachricht</returns>
        public override EventResult OnMouseWheel(object sender, FMouseEventArgs E) {
            // The setting multiplies the wheel delta, so a negative value flips the zoom
            // direction; the zoom is centred on the cursor pixel.
            View.ZoomToPoint(E.Delta * Settings.Common.MouseZoomDirection, new Point((int)E.PixelLoc.X, (int)E.PixelLoc.Y));
            _View.Render(false);
            return EventResult.OK;
        }

        /// <summary>
        /// Joystickereignis 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Argumente</param>
        /// <returns>TRUE wenn BEARBEITET und sonst FALSE</returns>
        public override EventResult OnJoystick(Object sender, FJoystickEventArgs e) {
            return _joystickHandler.OnJoystick(sender, e);
        }

        /// <summary>
        ///  ProceedNext-EventHandler
        /// </summary>
        public event EventHandler ProceedNext;

        /// <summary>
        ///  ProceedNext signalisieren
        /// </summary>
        protected void RaiseProceedNext() {
            if (ProceedNext != null)
                ProceedNext(this, EventArgs.Empty);
        }

    }
}
