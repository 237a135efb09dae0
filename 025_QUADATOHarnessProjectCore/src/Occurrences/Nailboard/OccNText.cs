using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using System;
using System.ComponentModel;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// Represents a simple text in the drawing editor <br/>
	/// Implements the node class of the 2D editor for a simple text
	/// <seealso cref="QUADATO.Harness.ProjectCore.Occurrences.Drawing.OccNSimpleText" />
	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbText")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdText")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "AvoidApplyDisplayConfiguration", "Rotation_VH", "Width_VH" })]
	[SerializedClass("o2_txt")]
	[UvcClass("occNText")]
	public class OccNText : OccNSimpleText, IUvpRefreshable
	{
		/// <summary>
		/// Default constructor for the text.
		/// </summary>
		public OccNText()
		{
		}

		/// <summary>
		/// Constructor stores occurrence type.
		/// </summary>
		/// <param name="drawing">The drawing where this texte appears later</param>
		public OccNText(Flex2DDrawing drawing)
			: base(drawing)
		{
			_type = OCC_TYPE.nTEXT;
			if (Drawing != null)
			{
				Drawing.PropertyChanged += OnDrawingPropertyChanged;
			}
		}

		public void RefreshUvp()
		{
			EvaluateUVP(null);
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			base.AfterFullLoaded(graphicsLoaded);
			// Subscribes again after loading, because the default constructor used for
			// deserialisation never attaches the handler; every attach is paired with the detach
			// in Dispose.
			if (Drawing != null)
			{
				Drawing.PropertyChanged += OnDrawingPropertyChanged;
			}
			// Evaluates the user-defined values once the drawing is fully loaded, so the text is
			// current before any drawing property changes.
			RefreshUvp();
		}

		// Any property change on the drawing re-evaluates all user-defined values of this text,
		// whichever property changed.
		protected void OnDrawingPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RefreshUvp();
		}

		public override void Dispose()
		{
			if (Drawing != null)
			{
				// Detaches before the base disposal so the drawing no longer keeps this text alive
				// or calls into it afterwards.
				Drawing.PropertyChanged -= OnDrawingPropertyChanged;
			}
			base.Dispose();
		}
	}
}
