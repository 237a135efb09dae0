/*
 * Builds the toolbar actions and controls that switch four placement filters on and off (shells,
 * coordinate systems, handles, mounting points), plus a single-slot mode for mounting points, and
 * saves each change to StudioSettings. The constructor reads the five current flags from
 * StudioSettings once. SetUpActions must be enumerated to the end first, because that enumeration
 * is what assigns the action fields. Only after that can CreateExposedActionList wrap those fields
 * in picture boxes, buttons and separators. Each click handler flips its flag, writes it back to
 * the matching setting, and updates the visible state of its button.
 */
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
	using System.Drawing;
	using System.ComponentModel;

	using System.Runtime.CompilerServices;

	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Actions;
	using QUADATO.Harness.Common.LrsSystem;
	using QUADATO.Harness.Core.Common;
	using QUADATO.Harness.Core.Settings;
	using QUADATO.Harness.Primitives.ActionControls;

	using Properties;

	public class CmdPlacementOptionsHelper : INotifyPropertyChanged
	{
		#region constructors
		/// <summary>
		/// The category is handed to every control made by CreateExposedActionList. The flags are
		/// copied from settings only here, so a later change made to StudioSettings elsewhere is
		/// not seen by an existing instance.
		/// </summary>
		public CmdPlacementOptionsHelper(string category = "Placement_options")
		{
			_cat = category;

			_useShells = StudioSettings.Instance.PlacementOptionsUseShells;
			_useCoordinateSystems = StudioSettings.Instance.PlacementOptionsUseCoordinateSystems;
			_useHandles = StudioSettings.Instance.PlacementOptionsUseHandles;
			_useMountingPoints = StudioSettings.Instance.PlacementOptionsUseMountingPoints;
			_useMpSingleSlot = StudioSettings.Instance.PlacementOptionsMpSingleSlot;
		}
		#endregion


		#region methods
		
		/// <summary>
		/// A deferred iterator, so each action field is assigned only when the enumeration reaches
		/// it. A caller that stops early leaves the later fields null. The first five actions are
		/// toggles with Execute handlers. The last four are icon-only actions with no handler.
		/// </summary>
		public IEnumerable<Action> SetUpActions()
		{
			_actUseShells = new Action()
				{
					Name = "UseShells",
					Text = _useShells ? _onText : _offText,
					ToolTipText = LRS.Instance["Commands", "cmdPlaceToggleShellsActiveTooltip", "Shells are:"],
					LRSable = false
				};
			_actUseShells.Execute += _actUseShells_Execute;
			yield return _actUseShells;

			_actUseCoordinateSystems = new Action()
				{
					Name = "UseCoordinateSystems",
					Text = _useCoordinateSystems ? _onText : _offText,
					ToolTipText = LRS.Instance["Commands", "cmdPlaceToggleCoordinateSystemsActiveTooltip", "Coordinate systems are:"],
					LRSable = false
				};
			_actUseCoordinateSystems.Execute += _actUseCoordinateSystems_Execute;
			yield return _actUseCoordinateSystems;

			_actUseHandles = new Action()
				{
					Name = "UseHandles",
					Text = _useHandles ? _onText : _offText,
					ToolTipText = LRS.Instance["Commands", "cmdPlaceToggleHandlesActiveTooltip", "Handles are:"],
					LRSable = false
				};
			_actUseHandles.Execute += _actUseHandles_Execute;
			yield return _actUseHandles;

			_actUseMountingPoints = new Action()
				{
					Name = "MountingPoints",
					Text = _useMountingPoints ? _onText : _offText,
					ToolTipText = LRS.Instance["Commands", "cmdPlaceToggleMountingPointsActiveTooltip", "Mounting points are:"],
					LRSable = false
				};
			_actUseMountingPoints.Execute += _actUseMountingPoints_Execute;
			yield return _actUseMountingPoints;

			// Unlike the other toggles, single-slot shows its state with an on or off image and a
			// matching tooltip rather than the On/Off text.
			_actUseMpSingleSlot = new Action()
				                      {
					                      Name = "MpSingleSlot",
					                      Image =
						                      _useMpSingleSlot
							                      ? Resources._16_SingleSlotOn.ToBitmap()
							                      : Resources._16_SingleSlotOff.ToBitmap(),
					                      ToolTipText =
						                      _useMpSingleSlot
							                      ? _singleSlotOnTooltip
							                      : _singleSlotOffTooltip,
					                      LRSable = false
				                      };
			_actUseMpSingleSlot.Execute += _actUseMpSingleSlot_Execute;
			yield return _actUseMpSingleSlot;

			_actUseShellsIcon = new Action()
				{
					Name = "UseShellsPictureBox",
					Image = Resources._16_Face.ToBitmap(),
					ToolTipText = LRS.Instance["Commands", "cmdPlaceSurfacesPictureBoxTooltip", "Mounting points are:"],
					LRSable = false
				};
			yield return _actUseShellsIcon;

			_actUseCoordinateSystemsIcon = new Action()
				{
					Name = "UseCoordSysPictureBox",
					Image = Resources._16_GCS.ToBitmap(),
					ToolTipText = LRS.Instance["Commands", "cmdPlaceCoordSysPictureBoxTooltip", "Mounting points are:"],
					LRSable = false
				};
			yield return _actUseCoordinateSystemsIcon;

			_actUseHandlesIcon = new Action()
				{
					Name = "UseHandlesPictureBox",
					Image = Resources._16_HCS.ToBitmap(),
					ToolTipText = LRS.Instance["Commands", "cmdPlaceHandlesPictureBoxTooltip", "Mounting points are:"],
					LRSable = false
				};
			yield return _actUseHandlesIcon;

			_actUseMountingPointsIcon = new Action()
				{
					Name = "UseMountingPointsPictureBox",
					Image = Resources._16_MountingPoint.ToBitmap(),
					ToolTipText = LRS.Instance["Commands", "cmdPlaceMountingPointsPictureBoxTooltip", "Mounting points are:"],
					LRSable = false
				};
			yield return _actUseMountingPointsIcon;
		}

		/// <summary>
		/// Reads the action fields set by SetUpActions, so that sequence has to be fully enumerated
		/// before this one. Otherwise null actions are passed to the controls. Each group is icon,
		/// then toggle button, then separator. The mounting-points group also holds the single-slot
		/// button before its separator.
		/// </summary>
		public IEnumerable<ActionControlBase> CreateExposedActionList()
		{
			yield return new ActionControlPictureBox(_actUseShellsIcon, _cat, "UseShellsPictureBox");
			yield return new ActionControlButton(_actUseShells, _cat, "UseShells");
			yield return new ActionControlSeparator(_cat);

			yield return new ActionControlPictureBox(_actUseCoordinateSystemsIcon, _cat, "UseCoordSysPictureBox");
			yield return new ActionControlButton(_actUseCoordinateSystems, _cat, "UseCoordinateSystems");
			yield return new ActionControlSeparator(_cat);

			yield return new ActionControlPictureBox(_actUseHandlesIcon, _cat, "UseHandlesPictureBox");
			yield return new ActionControlButton(_actUseHandles, _cat, "UseHandles");
			yield return new ActionControlSeparator(_cat);

			yield return new ActionControlPictureBox(_actUseMountingPointsIcon, _cat, "UseMountingPointsPictureBox");
			yield return new ActionControlButton(_actUseMountingPoints, _cat, "MountingPoints");
			yield return new ActionControlButton(_actUseMpSingleSlot, _cat, "MpSingleSlot");
			yield return new ActionControlSeparator(_cat);
		}
		#endregion


		#region event clicks
		/// <summary>
		/// Order matters: flip the local flag, persist it so the next instance's constructor starts
		/// from it, then refresh the button text from the new value.
		/// </summary>
		private void _actUseShells_Execute(object sender, EventArgs e)
		{
			this._useShells = !this._useShells;

			StudioSettings.Instance.PlacementOptionsUseShells = _useShells;

			this._actUseShells.Text = this._useShells ? this._onText : this._offText;
		}

		private void _actUseCoordinateSystems_Execute(object sender, EventArgs e)
		{
			this._useCoordinateSystems = !this._useCoordinateSystems;

			StudioSettings.Instance.PlacementOptionsUseCoordinateSystems = _useCoordinateSystems;

			this._actUseCoordinateSystems.Text = this._useCoordinateSystems ? this._onText : this._offText;
		}

		private void _actUseHandles_Execute(object sender, EventArgs e)
		{
			this._useHandles = !this._useHandles;

			StudioSettings.Instance.PlacementOptionsUseHandles = _useHandles;

			this._actUseHandles.Text = this._useHandles ? this._onText : this._offText;
		}

		private void _actUseMountingPoints_Execute(object sender, EventArgs e)
		{
			this._useMountingPoints = !this._useMountingPoints;

			StudioSettings.Instance.PlacementOptionsUseMountingPoints = _useMountingPoints;

			this._actUseMountingPoints.Text = this._useMountingPoints ? this._onText : this._offText;
		}

		/// <summary>
		/// A fresh bitmap is produced from the resource on every toggle, and the tooltip switches
		/// between the two cached localized strings.
		/// </summary>
		private void _actUseMpSingleSlot_Execute(object sender, EventArgs e)
		{
			this._useMpSingleSlot = !this._useMpSingleSlot;

			StudioSettings.Instance.PlacementOptionsMpSingleSlot = _useMpSingleSlot;

			this._actUseMpSingleSlot.Image = this._useMpSingleSlot ? Resources._16_SingleSlotOn.ToBitmap() : Resources._16_SingleSlotOff.ToBitmap();
			this._actUseMpSingleSlot.ToolTipText = this._useMpSingleSlot ? this._singleSlotOnTooltip : this._singleSlotOffTooltip;
		}
		#endregion



		#region action controls options

		/// <summary>
		/// Assigned lazily in SetUpActions. They are kept so the click handlers and
		/// CreateExposedActionList reach the same instances.
		/// </summary>
		private Action _actUseShells;
		private Action _actUseCoordinateSystems;
		private Action _actUseHandles;
		private Action _actUseMountingPoints;
		private Action _actUseMpSingleSlot;

		private Action _actUseShellsIcon;
		private Action _actUseCoordinateSystemsIcon;
		private Action _actUseHandlesIcon;
		private Action _actUseMountingPointsIcon;

		/// <summary>
		/// Local copies of the StudioSettings flags, kept in step with the settings by the click
		/// handlers.
		/// </summary>
		private bool _useShells;
		private bool _useCoordinateSystems;
		private bool _useHandles;
		private bool _useMountingPoints;
		private bool _useMpSingleSlot;

		private readonly string _cat;

		/// <summary>
		/// Localized once per instance when it is constructed. Every toggle reuses these strings.
		/// </summary>
		private readonly string _onText = LRS.Instance["Core", "LrsOn", "On"];
		private readonly string _offText = LRS.Instance["Core", "LrsOff", "Off"];

		private readonly string _singleSlotOnTooltip = LRS.Instance["Commands", "cmdPlaceToggleMpSingleSlotOnTooltip", "Single slot placement is ON"];
		private readonly string _singleSlotOffTooltip = LRS.Instance["Commands", "cmdPlaceToggleMpSingleSlotOffTooltip", "Single slot placement is OFF"];
		#endregion
		
		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName) {
			var handler = this.PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}
}
