/*
 * Edits the true and false strings of a UvBoolToStringProcessor through an EditorsGroup of two
 * text editors built in code. Each editor is registered under a constant name. One change handler
 * uses that name to send an edit to TrueString or FalseString, writing it to the processor at
 * once. Initialize copies the processor's current strings into the editors; the constructor does
 * not call it, so the editors start empty until it is called.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.ProjectCore.UvProcessors {
	public class BoolToStringControl : UvProcessorControl {
		public BoolToStringControl(UvBoolToStringProcessor Processor)
			: base(Processor) {
			// A null processor is rejected before the editor group is built.
			if (Processor == null) {
				throw new ArgumentNullException("Processor", "The control requires uv processor, which it will edit.");
			}
			this._processor = Processor;
			this.InitializeComponent();
			this._textEditors = new EditorsGroup();
			this._textEditors.AddTextEditor(BoolToStringControl.TRUE_TEXTEDITOR_NAME, Singleton<LRS>.Instance["Project", "BoolToStringControl._textEditors.trueStringHeader", "String for true"]);
			this._textEditors.AddTextEditor(BoolToStringControl.FALSE_TEXTEDITOR_NAME, Singleton<LRS>.Instance["Project", "BoolToStringControl._textEditors.falseStringHeader", "String for false"]);
			// The group takes the control's client width and stretches with it through the
			// anchors, while the control takes its height from the group.
			this._textEditors.Width = this.ClientRectangle.Width;
			this._textEditors.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.Controls.Add(this._textEditors);
			this.Height = this._textEditors.Height;
			this._textEditors.Relayout();
			// The handler is subscribed last, after both editors exist.
			this._textEditors.EditorChangeValue += new ChangeValueEventHandler(this._textEditors_TextChanged);
		}

		/// <summary>
		/// Returns false and changes nothing on null. Each editor is looked up by name and filled
		/// only if it is a TextEditor, so an entry of another type is skipped rather than cast.
		/// </summary>
		public virtual Boolean Initialize(UvBoolToStringProcessor Processor) {
			if (Processor == null) {
				return false;
			}
			this._processor = Processor;
			
			if (this._textEditors[BoolToStringControl.TRUE_TEXTEDITOR_NAME] is TextEditor)
				((TextEditor)this._textEditors[BoolToStringControl.TRUE_TEXTEDITOR_NAME]).EditorText = Processor.TrueString;
			if (this._textEditors[BoolToStringControl.FALSE_TEXTEDITOR_NAME] is TextEditor)
				((TextEditor)this._textEditors[BoolToStringControl.FALSE_TEXTEDITOR_NAME]).EditorText = Processor.FalseString;
			
			return true;
		}

		public UvBoolToStringProcessor Processor {
			get {
				return this._processor;
			}
			// Assigns only while no processor is held, which is never the case after construction;
			// use Initialize to rebind.
			set {
				if (this._processor == null
					&& value != null) {
					this._processor = value;
				}
			}
		}

		public override IUvProcessor UvProcessor {
			get {
				return this._processor;
			}
		}

		/// <summary>
		/// These names tie each editor to its processor field, and the change handler switches on
		/// them.
		/// </summary>
		protected const String TRUE_TEXTEDITOR_NAME = "TrueStringEditor";
		protected const String FALSE_TEXTEDITOR_NAME = "FalseStringEditor";

		protected UvBoolToStringProcessor _processor;
		protected EditorsGroup _textEditors;


		/// <summary>
		/// Ignores changes from editors that are not TextEditors, and those whose name matches
		/// neither constant.
		/// </summary>
		private void _textEditors_TextChanged(Object Sender, ChangeValueEventArgs Args) {
			TextEditor TextEdit = Args.ChangedValueEditor as TextEditor;
			if (TextEdit != null) {
				switch (Args.Name) {
					case BoolToStringControl.TRUE_TEXTEDITOR_NAME:
						this._processor.TrueString = TextEdit.EditorText;
						break;
					case BoolToStringControl.FALSE_TEXTEDITOR_NAME:
						this._processor.FalseString = TextEdit.EditorText;
						break;
				}
			}
		}



		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.buttonStd1 = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
			this.SuspendLayout();
			// 
			// buttonStd1
			// 
			this.buttonStd1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonStd1.Location = new System.Drawing.Point(0, 0);
			this.buttonStd1.Name = "buttonStd1";
			this.buttonStd1.Size = new System.Drawing.Size(200, 20);
			this.buttonStd1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonStd1.TabIndex = 0;
			this.buttonStd1.Text = "Lalala";
			// 
			// BoolToStringControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Name = "BoolToStringControl";
			this.Size = new System.Drawing.Size(150, 28);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private ButtonStd buttonStd1;

		#endregion
	}
}
