/*
 * Holds the settings for one side bar entry: an ID, a select ID, the caption text, the hosted
 * WinForms control, an int image value, a help topic and two flags. The constructors fill every
 * field. The matching properties then read and write those fields directly, without checks.
 */
namespace QUADATO.Harness.AppCore.Shared
{
    using System;
    using System.Windows.Forms;

    public class SideBarItem
    {
        private bool _Resizable;
        private System.Windows.Forms.Control _Control;
        /// <summary>
        /// Stores the int passed as imgidx exactly as given.
        /// </summary>
        private Int32 _Image;
        private string _Text;
        private string _ID;
        private bool _Expanded;
        private string _HelpTopic;
        private string _SelectID;

        /// <summary>
        /// The callers name the flags by what the side bar does with them: a resizable entry gets a splitter
        /// (a bottom separator) below it, and isExtended is the expanded state.
        /// </summary>
        public SideBarItem(string id, string selectID, string text, Control ctr, Int32 imgidx, bool addBottomSeparator, bool isExtended, string helpFile)
        {
            _Resizable = addBottomSeparator;
            _Control = ctr;
            this._Image = imgidx;
            this._Text = text;
            this._ID = id;
            this._Expanded = isExtended;
            this._SelectID = selectID;
            this._HelpTopic = helpFile;
        }

        /// <summary>
        /// Same as the full constructor, except the entry always starts with the expanded flag set
        /// to false.
        /// </summary>
        public SideBarItem(string id, string selectID, string text, Control ctr, Int32 imgidx, bool addBottomSeparator, string helpFile)
            : this(id, selectID, text, ctr, imgidx, addBottomSeparator, false,helpFile)
        {

        }

        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        public string HelpTopic
        {
            get { return this._HelpTopic; }
            set { this._HelpTopic = value; }
        }

        public string SelectID
        {
            get { return this._SelectID; }
            set { this._SelectID = value; }
        }

        /// <summary>
        /// Reads and writes the flag stored from isExtended, so "selected" and "expanded" are one
        /// value here.
        /// </summary>
        public bool Selected
        {
            get { return this._Expanded; }
            set { this._Expanded = value; }
        }

        /// <summary>
        /// Holds the value passed as addBottomSeparator.
        /// </summary>
        public bool Resizable
        {
            get { return this._Resizable; }
            set { this._Resizable = value; }
        }

        public System.Windows.Forms.Control Control
        {
            get { return this._Control; }
            set { this._Control = value; }
        }

        public Int32 Image
        {
            get { return this._Image; }
            set { this._Image = value; }
        }

        public string Text
        {
            get { return this._Text; }
            set { this._Text = value; }
        }
    }
}
