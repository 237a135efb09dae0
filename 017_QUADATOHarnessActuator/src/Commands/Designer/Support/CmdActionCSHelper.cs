/*
 * Keeps a sign state for each of three axes: false is positive, true is negative, and null means
 * the axis is locked. It exposes six actions, a sign button and a lock button per axis, whose
 * text, tooltip and enabled state follow that state. Each change raises PropertyChanged, and
 * GetTransform turns the state into a rotation matrix. SetUpActions must be enumerated to its end
 * before any setter, ChangeX/Y/Z or lock handler runs, because SetAxes and SyncLocked write to the
 * actions it creates. KeyHandler sends Ctrl+X, Ctrl+Y and Ctrl+Z to ChangeX, ChangeY and ChangeZ.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using QUADATO.Harness.Actuator.Properties;
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Primitives.ActionControls;

    public class CmdActionCSHelper : INotifyPropertyChanged
    {
        private Action _actAxisX;
        private Action _actAxisY;
        private Action _actAxisZ;
        private Action _actLockX;
        private Action _actLockY;
        private Action _actLockZ;
        /// <summary>
        /// X and Y start positive and Z starts locked, so GetTransform begins at identity.
        /// </summary>
        private bool? _negX = false;
        private bool? _negY = false;

        /// <summary>
        /// An axis index (0 = X, 1 = Y, 2 = Z) that LockLast keeps unlocked beside the axis being
        /// unlocked; each lock handler moves it to the next axis when it locks the axis it names.
        /// </summary>
        private int _prevUnlocked = 0;
        private bool? _negZ = null;
        /// <summary>
        /// Category string given to every button and separator built in CreateExposedActionList.
        /// </summary>
        private readonly string _cat;

        public CmdActionCSHelper(string category = "Coordinate_system")
            => _cat = category;

        #region ### Properties ###

        public bool? NegX
        {
            get => _negX;
            set
            {
                // Button texts and enabled states are refreshed before the event is raised, so
                // handlers see buttons that already match the new value.
                _negX = value;
                SetAxes();
                SyncLocked();
                OnPropertyChanged("NegX");
            }
        }

        public bool LockedX => _negX.HasValue == false;

        public bool? NegY
        {
            get => _negY;
            set
            {
                _negY = value;
                SetAxes();
                SyncLocked();
                OnPropertyChanged("NegY");
            }
        }

        public bool LockedY => _negY.HasValue == false;

        public bool? NegZ
        {
            get => _negZ;
            set
            {
                _negZ = value;
                SetAxes();
                SyncLocked();
                OnPropertyChanged("NegZ");
            }
        }

        public bool LockedZ => _negZ.HasValue == false;

        #endregion ### Properties ###

        #region ### Public Methods ###

        /// <summary>
        /// This is a lazy iterator: each action is created and wired only as the caller enumerates
        /// it, and the initial SetAxes/SyncLocked run after the last yield, so stopping early
        /// leaves texts and enabled states unset.
        /// </summary>
        public IEnumerable<Action> SetUpActions()
        {
            _actAxisX = new Action
                            {
                                Name = "AxisX",
                                Text = "+X",
                                LRSable = false
                            };
            _actAxisX.Execute += this._actAxisX_Execute;
            yield return _actAxisX;

            _actAxisY = new Action
                            {
                                Name = "AxisY",
                                Text = "+Y",
                                LRSable = false
                            };
            _actAxisY.Execute += this._actAxisY_Execute;
            yield return _actAxisY;

            _actAxisZ = new Action
                            {
                                Name = "AxisZ",
                                Text = "+Z",
                                LRSable = false
                            };
            _actAxisZ.Execute += this._actAxisZ_Execute;
            yield return _actAxisZ;

            // One icon is shared, and each lock action gets its own bitmap converted from it.
            Icon ico = Resources._16_Lock;

            _actLockX = new Action()
                            {
                                Name = "LockX",
                                Image = ico.ToBitmap(),
                                ToolTipText = "Lock/Unlock X",
                                LRSable = false
                            };
            _actLockX.Execute += _actLockX_Execute;
            yield return _actLockX;

            _actLockY = new Action
                            {
                                Name = "LockY",
                                Image = ico.ToBitmap(),
                                ToolTipText = "Lock/Unlock Y",
                                LRSable = false
                            };
            _actLockY.Execute += _actLockY_Execute;
            yield return _actLockY;

            _actLockZ = new Action
                            {
                                Name = "LockZ",
                                Image = ico.ToBitmap(),
                                ToolTipText = "Lock/Unlock Z",
                                LRSable = false
                            };
            _actLockZ.Execute += _actLockZ_Execute;
            yield return _actLockZ;

            // set initial states
            SetAxes();
            SyncLocked();
        }

        /// <summary>
        /// Per axis, yields the lock button, then the sign button, then a separator; it reads the
        /// action fields, so SetUpActions must run first.
        /// </summary>
        public IEnumerable<ActionControlBase> CreateExposedActionList()
        {
            yield return new ActionControlButton(_actLockX, _cat, "LockX");
            yield return new ActionControlButton(_actAxisX, _cat, "AxisX");
            yield return new ActionControlSeparator(_cat);

            yield return new ActionControlButton(_actLockY, _cat, "LockY");
            yield return new ActionControlButton(_actAxisY, _cat, "AxisY");
            yield return new ActionControlSeparator(_cat);

            yield return new ActionControlButton(_actLockZ, _cat, "LockZ");
            yield return new ActionControlButton(_actAxisZ, _cat, "AxisZ");
            yield return new ActionControlSeparator(_cat);
        }

        /// <summary>
        /// If X is unlocked, GetNext flips its sign. If it is locked, LockLast first sets X to true
        /// and locks every axis except X and _prevUnlocked, and GetNext then turns true into false.
        /// Start state example (X +, Y +, Z locked, _prevUnlocked 0) with ChangeZ: LockLast(2, 0)
        /// keeps X, locks Y, sets Z to true and _prevUnlocked to 2; NegZ then becomes false.
        /// </summary>
        public void ChangeX()
        {
            if (LockedX)
            {
                LockLast(0, _prevUnlocked);
            }

            NegX = GetNext(_negX);
        }

        /// <summary>
        /// Same scheme as ChangeX, with Y as index 1.
        /// </summary>
        public void ChangeY()
        {
            if (LockedY)
            {
                LockLast(1, _prevUnlocked);
            }

            NegY = GetNext(_negY);
        }

        /// <summary>
        /// Same scheme as ChangeX, with Z as index 2.
        /// </summary>
        public void ChangeZ()
        {
            if (LockedZ)
            {
                LockLast(2, _prevUnlocked);
            }

            NegZ = GetNext(_negZ);
        }
        #endregion ### Public Methods ###
        #region ### Private Methods ###

        // noneg -> neg -> none
        private bool? GetNext(bool? neg) => neg.HasValue == false || neg.Value == false;

        /// <summary>
        /// The axes named by unlocked and lastUnlocked keep their sign, and a null one becomes true
        /// through GetNext; every other axis is set to null. If both arguments name the same axis,
        /// the other two are locked. Fields are written directly with no refresh or event, which
        /// the caller's setter supplies.
        /// </summary>
        private void LockLast(int unlocked, int lastUnlocked)
        {
            _negX = (unlocked == 0 || lastUnlocked == 0)
                        ? this._negX ?? GetNext(_negX)
                        : null;
            _negY = (unlocked == 1 || lastUnlocked == 1)
                        ? this._negY ?? GetNext(_negY)
                        : null;
            _negZ = (unlocked == 2 || lastUnlocked == 2)
                        ? this._negZ ?? GetNext(_negZ)
                        : null;

            // remember last unlocked axis to prevent setting last unlocked axes as locked because of different order
            _prevUnlocked = unlocked;
        }

        /// <summary>
        /// Value is read only on the unlocked branch, so a locked axis never throws here; null
        /// action fields do throw.
        /// </summary>
        private void SetAxes()
        {
            // X
            if (LockedX)
            {
                _actAxisX.Text = "±X";
                _actAxisX.ToolTipText = "Locked X";
            }
            else if (_negX.Value)
            {
                _actAxisX.Text = "-X";
                _actAxisX.ToolTipText = "Negative X";
            }
            else
            {
                _actAxisX.Text = "+X";
                _actAxisX.ToolTipText = "Positive X";
            }

            // Y
            if (LockedY)
            {
                _actAxisY.Text = "±Y";
                _actAxisY.ToolTipText = "Locked Y";
            }
            else if (_negY.Value)
            {
                _actAxisY.Text = "-Y";
                _actAxisY.ToolTipText = "Negative Y";
            }
            else
            {
                _actAxisY.Text = "+Y";
                _actAxisY.ToolTipText = "Positive Y";
            }

            // Z
            if (LockedZ)
            {
                _actAxisZ.Text = "±Z";
                _actAxisZ.ToolTipText = "Locked Z";
            }
            else if (_negZ.Value)
            {
                _actAxisZ.Text = "-Z";
                _actAxisZ.ToolTipText = "Negative Z";
            }
            else
            {
                _actAxisZ.Text = "+Z";
                _actAxisZ.ToolTipText = "Positive Z";
            }
        }

        /// <summary>
        /// A locked axis disables both its sign and lock buttons; it comes back only through
        /// ChangeX/Y/Z or by locking another axis.
        /// </summary>
        private void SyncLocked()
        {
            _actLockX.Enabled = _actAxisX.Enabled = !LockedX;
            _actLockY.Enabled = _actAxisY.Enabled = !LockedY;
            _actLockZ.Enabled = _actAxisZ.Enabled = !LockedZ;
        }

        #region ### Event Handlers ###

        /// <summary>
        /// Flips the sign; a locked axis stays null.
        /// </summary>
        private void _actAxisX_Execute(object sender, System.EventArgs e)
        {
            NegX = _negX.HasValue ? !_negX : null;
        }

        private void _actAxisY_Execute(object sender, System.EventArgs e)
        {
            NegY = _negY.HasValue ? !_negY : null;
        }

        private void _actAxisZ_Execute(object sender, System.EventArgs e)
        {
            NegZ = _negZ.HasValue ? !_negZ : null;
        }

        /// <summary>
        /// Locks X and sets Y and Z to positive if they were locked; _prevUnlocked moves from X to
        /// Y. The event name raised is LockX.
        /// </summary>
        private void _actLockX_Execute(object sender, System.EventArgs e)
        {
            _negX = null;
            _prevUnlocked = _prevUnlocked == 0 ? 1 : _prevUnlocked;
            _negY = _negY ?? false;
            _negZ = _negZ ?? false;
            SetAxes();
            SyncLocked();
            OnPropertyChanged("LockX");
        }

        /// <summary>
        /// Same pattern for Y; _prevUnlocked moves from Y to Z.
        /// </summary>
        private void _actLockY_Execute(object sender, System.EventArgs e)
        {
            _negX = _negX ?? false;
            _negY = null;
            _prevUnlocked = _prevUnlocked == 1 ? 2 : _prevUnlocked;
            _negZ = _negZ ?? false;
            SetAxes();
            SyncLocked();
            OnPropertyChanged("LockY");
        }

        /// <summary>
        /// Same pattern for Z; _prevUnlocked moves from Z back to X.
        /// </summary>
        private void _actLockZ_Execute(object sender, System.EventArgs e)
        {
            _negX = _negX ?? false;
            _negY = _negY ?? false;
            _negZ = null;
            _prevUnlocked = _prevUnlocked == 2 ? 0 : _prevUnlocked;
            SetAxes();
            SyncLocked();
            OnPropertyChanged("LockZ");
        }

        #endregion ### Event Handlers ###
        #region ### INofity ###

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion ### INofity ###
        #endregion ### Private Methods ###

        /// <summary>
        /// Create transformation matrix by current axis settings.
        /// </summary>
        public Matrix4 GetTransform()
        {
            // A rotation by pi about one axis negates the other two, so the locked axis takes the
            // extra flip that keeps this a proper rotation. Only the first null axis in X, Y, Z
            // order is checked. If no axis is locked, or both free axes are positive, the result
            // is identity. A second null axis makes Value throw InvalidOperationException.
            const float pi = (float) System.Math.PI;

            // inverted axes
            if (NegX == null)
            {
                if (NegY.Value && NegZ.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitX);
                }
                // Example: X locked, Y negative, Z positive rotates about Z, mapping (x, y, z) to
                // (-x, -y, z).
                if (NegY.Value && !NegZ.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitZ);
                }
                if (!NegY.Value && NegZ.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitY);
                }
            }
            else if (NegY == null)
            {
                if (NegX.Value && NegZ.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitY);
                }
                if (NegX.Value && !NegZ.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitZ);
                }
                if (!NegX.Value && NegZ.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitX);
                }
            }
            else if (NegZ == null)
            {
                if (NegX.Value && NegY.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitZ);
                }
                if (NegX.Value && !NegY.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitY);
                }
                if (!NegX.Value && NegY.Value)
                {
                    return Matrix4.FromRotation(pi, Vector3.UnitX);
                }
            }

            // no axes change
            return Matrix4.Identity;
        }

        /// <summary>
        /// centralized key handling
        /// </summary>
        /// <param name="eventArguments">The key event arguments.</param>
        public bool KeyHandler(FKeyEventArg eventArguments)
        {
            // Returns true only when Ctrl plus X, Y or Z changed an axis; all other keys return
            // false.
            switch (eventArguments.KeyCode)
            {
                case Keys.X:
                    if (eventArguments.CTRL)
                    {
                        ChangeX();
                        return true;
                    }
                    break;
                case Keys.Y:
                    if (eventArguments.CTRL)
                    {
                        ChangeY();
                        return true;
                    }
                    break;
                case Keys.Z:
                    if (eventArguments.CTRL)
                    {
                        ChangeZ();
                        return true;
                    }
                    break;
            }

            return false;
        }
    }
}
