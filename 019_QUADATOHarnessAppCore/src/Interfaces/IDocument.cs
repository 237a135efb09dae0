/*
 * Contract for an open document. It exposes a name and help topic, a selected ID and side ID that
 * callers can set, and the side-bar items. It also raises events for showing and hiding the side
 * bar, selection, renaming and progress requests. It extends IControlCollection.
 */
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Graphics.Interfaces;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.Interfaces
{
	public interface IDocument : IControlCollection
	{
		string DocumentName
		{
			get;
		}

		string SelectedID
		{
			get;
			set;
		}

		string SelectedSideID
		{
			get;
			set;
		}

		List<SideBarItem> Items
		{
			get;
		}

		event EventHandler ShowSideBar;

		event EventHandler HideSideBar;

		event EventHandler ControlSelected;

		event EventHandler SideIDSelected;

		event EventHandler DocumentNameChanged;

		event ProgressHandler NeedProgress;

		string HelpTopic
		{
			get;
		}
	}
}
