/*
 * Property-grid selectors that show and edit an appearance (material or pattern) for the selected
 * objects. ValueChanged is fired only while _raiseev is true, and SetValue clears it while
 * loading, so showing existing values is not reported back as an edit. Library variants take Guid
 * values and turn a mixed selection into Guid.Empty. Studio variants take AppearanceEditData, turn
 * a mixed selection into null, and rebuild their DataContext whenever the library-changed event
 * fires. The material variants make a colour material from the senders when no appearance was
 * resolved, and PrepareCommand wraps the chosen value in an undoable command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.AppCore.Appearance;
using QUADATO.Harness.AppCore.PropGrid.AccessibleObjects;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Attributes;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using DevComponents.DotNetBar;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.AppCore.PropGrid
{
	public class PIMaterialSelectorLibrary : PIAppearanceSelectorLibrary, IPropertyBarControlCMD
	{
		public PIMaterialSelectorLibrary()
		{
			DataContext = new MaterialBrowserViewModel(LibrarySystem.Provider);
			ColorPicker = true;
		}
		public override void SetValue(object[] vals, object[] senders)
		{
			base.SetValue(vals, senders);
			// base.SetValue ends with _raiseev true, so it is cleared again here; the material
			// built below then becomes SelectedAppearance without firing ValueChanged.
			_raiseev = false;
			// The fallback applies only when the base pass left both the original and the selected
			// appearance null, for example when the Guids were mixed and collapsed to Guid.Empty.
			if (_originalAppearance == null && _selectedAppearance == null && senders != null)
			{
				var renderables = senders.OfType<BaseRenderable_New>().ToList();
				if (renderables.Count > 0)
				{
					var fc = renderables.First().Color;
					// A material is made only if every renderable has the same colour. With
					// colours red, red and blue the selector stays empty.
					if (renderables.All(r => r.Color == fc))
					{
						// The material is named after the colour by FlexColors.GetName and uses
						// that colour as Diffuse. It is passed through
						// Material.GenerateColorPreviews before it is selected.
						var m = new Material(Core.Utils.FlexColors.GetName(fc))
						{
							Diffuse = (Color3) fc
						};
						Material.GenerateColorPreviews(new[] {m});
						SelectedAppearance = m;
					}
				}
			}

			_raiseev = true;
		}

		/// <summary>
		/// The getter and setter cast to BaseRenderable_New, so every IRenderable among the changed
		/// objects must be one. SelectedAppearanceGuid is the value written to their Material.
		/// </summary>
		public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
		{
			var cmd = new Actuator.Commands.Common.CmdSetPropagatePropGeneric<Guid>(changedobj.OfType<QUADATO.Harness.Graphics.Renderables.Common.IRenderable>(), 
				SelectedAppearanceGuid, ctrl,
				renderable => ((BaseRenderable_New) renderable).Material,
				(renderable, guid) => { ((BaseRenderable_New) renderable).Material = guid; }, "material");
			cmd.AllowRender = true;
			return cmd;
		}
	}

	public class PIPatternSelectorLibrary : PIAppearanceSelectorLibrary
	{
		public PIPatternSelectorLibrary()
		{
			DataContext = new PatternBrowserViewModel(LibrarySystem.Provider);
			ColorPicker = false;
		}
	}

	public class PIMaterialSelectorStudio : PIAppearanceSelectorStudio
	{
		public PIMaterialSelectorStudio()
		{
			DataContext = new MaterialBrowserViewModel(LibrarySystem.Provider);
			ColorPicker = true;
			CanEditLibrary = false;
		}
		public override void SetValue(object[] vals, object[] senders)
		{
			base.SetValue(vals, senders);
			_raiseev = false;
			if (_originalAppearance == null && _selectedAppearance == null && senders != null)
			{
				// Works like the library variant, but reads colours through
				// IOverrideMaterialHolder.GetColor.
				var renderables = senders.OfType<IOverrideMaterialHolder>().ToList();
				if (renderables.Any())
				{
					var fc = renderables.First().GetColor();
					if (renderables.All(r => r.GetColor() == fc))
					{
						var m = new Material(Core.Utils.FlexColors.GetName(fc)){Diffuse = (Color3) fc};
						Material.GenerateColorPreviews(new[] {m});
						SelectedAppearance = m;
					}
				}
			}

			_raiseev = true;
		}

		/// <summary>
		/// Puts a new view model over the current LibrarySystem.Provider, so the browser lists the
		/// changed library.
		/// </summary>
		protected override void OnLibraryChanged(object sender, EPEventArg e)
		{
			DataContext = new MaterialBrowserViewModel(LibrarySystem.Provider);
		}

		/// <summary>
		/// An edited selection is sent as Override alone, and an unedited one as Original alone.
		/// The edited flag is reset here, so a second call without further editing reports
		/// Original.
		/// </summary>
		public override object PrepareValueForSetToObj(object valueinObj)
		{
			AppearanceEditData d;
			if (IsSelectedAppearanceEdited)
			{
				d = new AppearanceEditData() {Original = null, Override = SelectedAppearance};
			}
			else
			{
				d = new AppearanceEditData() {Original = SelectedAppearance, Override = null};
			}

			IsSelectedAppearanceEdited = false;
			return d;
		}
	}
    public class PIMaterialSelectorStudioPart : PIMaterialSelectorStudio, IPropertyBarControlCMD
    {
        /// <summary>
        /// array.First() needs at least one OccPartBase among the changed objects. Its
        /// ParentOrganizer is used for all parts, and calling PrepareValueForSetToObj here also
        /// clears the edited flag.
        /// </summary>
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            var array = changedobj.OfType<OccPartBase>().ToArray();
            return new Actuator.Commands.Common.CmdOccPropagateStyle<OccPartBase, AppearanceEditData>(
                array.First().ParentOrganizer, array, PrepareValueForSetToObj(null) as AppearanceEditData,
                o => o.Material_UI, (o, f) => o.Material_UI = f, p => p.AllSubparts);
        }
    }

	public class PIPatternSelectorStudio : PIAppearanceSelectorStudio
	{
		public PIPatternSelectorStudio()
		{
			DataContext = new PatternBrowserViewModel(LibrarySystem.Provider);
			ColorPicker = false;
			CanEditLibrary = false;
		}

		protected override void OnLibraryChanged(object sender, EPEventArg e)
		{
			DataContext = new PatternBrowserViewModel(LibrarySystem.Provider);
		}

		/// <summary>
		/// Both appearances are always sent, and either may be null.
		/// </summary>
		public override object PrepareValueForSetToObj(object valueinObj)
		{
			return new AppearanceEditData() {Original = OriginalAppearance, Override = SelectedAppearance};
		}
	}

	public abstract class PIAppearanceSelector : AppearanceSelector, IPropertyBarControl
	{
		/// <summary>
		/// True except while SetValue loads values; OnSelectedAppearanceChanged checks it before
		/// raising ValueChanged.
		/// </summary>
		protected bool _raiseev = true;

        protected PIAppearanceSelector()
		{
			ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			ImageFixedSize = new System.Drawing.Size(40, 40);
			TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
			Height = 48;
		}
		public abstract void SetValue(object[] vals, object[] senders);
		public virtual object PrepareValueForSetToObj(object valueinObj)
		{
			// Guid.Empty stands for no selection, the same value a mixed selection collapses to.
			return _selectedAppearance != null ? _selectedAppearance.Id : Guid.Empty;
		}
		public event EventHandler ValueChanged;
		protected override void OnSelectedAppearanceChanged(object sender, EventArgs args)
		{
			base.OnSelectedAppearanceChanged(sender, args);
			if (_raiseev)
				ValueChanged.Fire(sender, args);
		}
		public bool ReadOnly
		{
			// Read-only is the inverse of Enabled, so a read-only selector is also disabled.
			get => !Enabled;
			set => Enabled = !value;
		}
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new PIAppearanceSelectorAccessibleObject(this);
		}
	}

	public abstract class PIAppearanceSelectorLibrary : PIAppearanceSelector
	{
		protected PIAppearanceSelectorLibrary()
		{
		}
		/// <summary>
		/// Each value must be a boxed Guid. For example {A, A, B} becomes Guid.Empty, while {A, A}
		/// selects A.
		/// </summary>
		public override void SetValue(object[] vals, object[] senders)
		{
			_raiseev = false;
			if (vals == null || vals.Length == 0)
			{
				SelectedAppearance = null;
			}
			else
			{
				var _origVal = (Guid)vals[0];
				if (vals.Length > 1)
				{
					for (var i = 1; i < vals.Length; i++)
					{
						if ((Guid)vals[i] != _origVal)
						{
							_origVal = Guid.Empty;
							break;
						}
					}
				}
				SelectedAppearanceGuid = _origVal;
			}
			_raiseev = true;
		}
	}

	public abstract class PIAppearanceSelectorStudio : PIAppearanceSelector
	{
		protected PIAppearanceSelectorStudio()
		{
			// The handler is registered when the control is built and removed in Dispose, so each
			// instance keeps receiving library changes until it is disposed.
			Singleton<EventProvider>.Instance.Register(NamedEvents.Library_Changed, OnLibraryChanged);
		}
		protected abstract void OnLibraryChanged(object sender, EPEventArg e);
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Library_Changed, OnLibraryChanged);
		}
		public override void SetValue(object[] vals, object[] senders)
		{
			_raiseev = false;
			// Both are cleared first, so empty or mixed input leaves the selector blank instead of
			// showing the previous objects' appearance.
			OriginalAppearance = null;
			SelectedAppearance = null;
			if (vals != null && vals.Length != 0)
			{
				var val = (AppearanceEditData)vals[0];
				if (vals.Length > 1)
				{
					for (var i = 1; i < vals.Length; i++)
					{
						if ((AppearanceEditData)vals[i] != val)
						{
							// If any entry differs from the first, the value becomes null and
							// nothing is selected.
							val = null;
							break;
						}
					}
				}
				if (val != null)
				{
					OriginalAppearance = val.Original;
					// The override is preferred; otherwise the result of Original?.Copy() is used,
					// which is null when both are null.
					SelectedAppearance = val.Override ?? val.Original?.Copy();
				}
			}
			_raiseev = true;
		}
		protected override void UnsetAppearance(object sender, EventArgs e)
		{
			// OriginalAppearance is cleared as well, so the pattern variant's
			// PrepareValueForSetToObj no longer reports the earlier original after an unset.
			OriginalAppearance = null;
			base.UnsetAppearance(sender, e);
		}
	}
}
