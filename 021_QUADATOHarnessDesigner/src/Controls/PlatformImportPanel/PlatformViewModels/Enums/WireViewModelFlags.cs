/*
 * Placement flags for wires. Each problem flag raises PropertyChanged only on a real change. When
 * set true, it writes its warning into Info, so the last flag turned on decides the message.
 * Setting MissingEnds also drops EndsOnSamePin. Placing a wire clears all problem flags. A wire is
 * placeable only when no problem flag is set, including IsConnectedToFlatConnector.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
	public class WireViewModelFlags : ViewModelFlags
	{

		private bool _missingEnds;

		private bool _endsOnSamePin;

		private bool _missingWireInCable;
        
		private bool _parentLayerOnDifferentPin;

		/// <summary>
		/// Unlike the other problem flags, this one raises no change notification and writes no
		/// Info message.
		/// </summary>
		public bool IsConnectedToFlatConnector { get; set; }

		public override bool Placed
		{
			get
			{
				return base.Placed;
			}
			set
			{
				base.Placed = value;
				if (base.Placed)
				{
					ClearFlags();
				}
			}
		}

		public bool MissingEnds
		{
			get
			{
				return _missingEnds;
			}
			set
			{
				if (_missingEnds != value)
				{
					_missingEnds = value;
					if (_missingEnds)
					{
						base.Info = ViewModelStateInfo.MissingConnectors;
						EndsOnSamePin = false;
					}

					OnPropertyChanged();
				}
			}
		}

		public bool EndsOnSamePin
		{
			get
			{
				return _endsOnSamePin;
			}
			set
			{
				if (_endsOnSamePin != value)
				{
					_endsOnSamePin = value;
					if (_endsOnSamePin)
					{
						base.Info = ViewModelStateInfo.WireOnSamePin;
					}

					OnPropertyChanged();
				}
			}
		}

		public bool ParentLayerOnDifferentPin
		{
			get
			{
				return _parentLayerOnDifferentPin;
			}
			set
			{
				if (_parentLayerOnDifferentPin != value)
				{
					_parentLayerOnDifferentPin = value;
					if (_parentLayerOnDifferentPin)
					{
						Info = ViewModelStateInfo.ParentLayerOnDifferentPin;
					}

					OnPropertyChanged();
				}
			}
		}
		
		public bool MissingWireInCable
		{
			get
			{
				return _missingWireInCable;
			}
			set
			{
				if (_missingWireInCable != value)
				{
					_missingWireInCable = value;
					if (_missingWireInCable)
					{
						base.Info = ViewModelStateInfo.MissingWireInCable;
					}

					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Going through the setters raises PropertyChanged for each flag that was true. Setting a
		/// flag false never touches Info, so an earlier message can remain.
		/// </summary>
		public void ClearFlags()
		{
			MissingEnds = false;
			EndsOnSamePin = false;
			MissingWireInCable = false;
			IsConnectedToFlatConnector = false;
			ParentLayerOnDifferentPin = false;
		}

		public override bool IsNotBlockedForPlacing
		{
			get
			{
				if (!EndsOnSamePin && !MissingEnds && !MissingWireInCable && !IsConnectedToFlatConnector)
				{
					return !ParentLayerOnDifferentPin;
				}

				return false;
			}
		}
	}
}
