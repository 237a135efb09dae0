/*
 * Shows one pending message file as a message box and then removes it. The recorder runs the
 * command through a single empty data request whose callback, Process, does all the work. Process
 * takes the first XML file in the configured message directory and reads the Text child of a
 * Message root. It shows that text with an icon chosen by the level given at construction, deletes
 * the file and finishes. Any exception is logged and ends the command with Break instead of
 * Finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
	[CommandRecord("episDisplayMessage")]
	public class CmdDisplayMessageR : BaseEpisRecordableCommand
	{
		private const string HEADER = "QUADATO ERP/PDM Integration Suite";

		/// <summary>
		/// Severity chosen at construction: 0 shows info, 1 a warning and 2 an error. Any other
		/// value, negative ones included, shows the critical-message text with an error icon. Clone
		/// carries the value over.
		/// </summary>
		private int _level;

		public CmdDisplayMessageR(int level) : base(false)
		{
			_level = level;
		}

		protected override IEnumerable<DataRequest> CreateDataRequests()
		{
			yield return new EmptyRequest(this, Process);
		}


		private void Process()
		{
			try
			{
				var messageDircotory = EpisInfo.Config.Definition.TransferpathPdm2HpdMessage;
				var directoryInfo = new DirectoryInfo(messageDircotory);

				// Only one file is handled per run, and GetFiles gives no guaranteed order, so
				// which of several waiting files comes first is not fixed. A missing directory
				// throws here and ends in the outer catch.
				var file = directoryInfo.GetFiles("*.xml").FirstOrDefault();
				// With no message waiting there is nothing to show, and the command still finishes.
				if (file == null)
				{
					Finish();
					return;
				}

				string messageText = null;

				XElement rootNode;
				try
				{
					rootNode = XElement.Load(file.FullName);
				}
				catch (System.Xml.XmlException)
				{
					// A file that cannot be parsed is deleted so later messages are still shown.
					FlexIOBase.DeleteFile(file.FullName, true);
					// The rethrow reaches the outer catch, so the command is logged and broken
					// rather than finished.
					throw;
				}
				if (rootNode.Name == "Message")
				{
					var textNode = rootNode.Elements("Text").FirstOrDefault();
					if (textNode != null)
					{
						messageText = textNode.Value;
					}
				}

				// A file without a Message root or without a Text child shows nothing but is still
				// deleted below.
				if (messageText != null)
				{
					switch (_level)
					{
						case 0:
							FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, FlexMessageBox.Buttons.OK,
								string.Format(Singleton<LRS>.Instance["Epis", "PdmMessageReceived", "PdmMessageReceived"], messageText), HEADER);
							break;
						case 1:
							FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING, FlexMessageBox.Buttons.OK,
								string.Format(Singleton<LRS>.Instance["Epis", "PdmMessageReceived", "PdmMessageReceived"], messageText), HEADER);
							break;
						case 2:
							FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexMessageBox.Buttons.OK,
								string.Format(Singleton<LRS>.Instance["Epis", "PdmMessageReceived", "PdmMessageReceived"], messageText), HEADER);
							break;
						default:
							FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexMessageBox.Buttons.OK,
							string.Format(Singleton<LRS>.Instance["Epis", "PdmCriticalMessageReceived", "PdmCriticalMessageReceived"], messageText), HEADER);
							break;
					}
				}

				FlexIOBase.DeleteFile(file.FullName, true);

				Finish();
			}
			catch (Exception exc)
			{
				QUADATO.Harness.Common.Log.WriteException(exc, true);
				Break();
			}
		}

		protected override BaseRecordableCommand CreateClone()
		{
			return new CmdDisplayMessageR(_level);
		}
	}
}
