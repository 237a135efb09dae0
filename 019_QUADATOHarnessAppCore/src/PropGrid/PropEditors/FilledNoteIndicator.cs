/*
 * Wraps FanOutPinNote and FanOutInnerPinNote values so that list controls show localized text
 * through ToString, looked up in the "PropGrid" section of the LRS singleton.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
	internal struct NoteTypeItem
	{
		public FanOutPinNote NoteType;

		public NoteTypeItem(FanOutPinNote noteType)
		{
			NoteType = noteType;
		}

		public override string ToString()
		{
			// The lookup key is "FanOutPinNote." followed by the enum name, and the enum name is
			// also passed as the third argument.
			return Singleton<LRS>.Instance["PropGrid", "FanOutPinNote." + NoteType.ToString(), NoteType.ToString()];
		}
	}
	internal struct InnerNoteTypeItem
	{
		public FanOutInnerPinNote InnerNoteType;

		public InnerNoteTypeItem(FanOutInnerPinNote innerNoteType)
		{
			this.InnerNoteType = innerNoteType;
		}

		public override string ToString()
		{
			// The inner note uses the generic GetEnum lookup instead of a hand-built key.
			return Singleton<LRS>.Instance.GetEnum<FanOutInnerPinNote>("PropGrid", this.InnerNoteType);
		}
		
	}
}
