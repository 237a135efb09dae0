/*
 * Models the views of a library part. ViewInfo is the serialized description: id, name, type flags
 * and document type. View is a runtime copy built from a ViewInfo, with an added preview image
 * that starts out null. ViewList finds the default view through the DEFAULT flag in Typ, falls
 * back to its first entry, and SetAsDefault moves that flag. ViewReference pairs a versioned
 * library part id with a view name.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.MultiLanguage;
using System;
using System.Collections.Generic;
using Image = System.Drawing.Image;
using Color = System.Drawing.Color;

namespace QUADATO.Harness.Core.LibEntities
{
    public class View
    {
        public string Name;
        public ViewType Typ;
        public ViewDocumentType DocumentType;
        public string ID;
        public Image Preview;

        public View() { }

        public View(ViewInfo i)
        {
            ID = i.ID;
            Name = i.Name;
            Typ = i.Typ;
            DocumentType = i.DocumentType;
            Preview = null;
        }

		public static View CreateEmpty3DView()
		{
			// Preview and DocumentType keep their default values; only the id, display name and
			// V_3D flag are set.
			return new View() { ID = "3D", Name = DocumentsAndControls.Library3DWindowDisplayName, Typ = ViewType.V_3D };
		}

		public bool IsDefault { get { return Typ.HasFlag(ViewType.DEFAULT); } }

        public bool Is3D { get { return Typ.HasFlag(ViewType.V_3D); } }

        public bool Is2D { get { return Typ.HasFlag(ViewType.V_2D); } }

        public bool IsNone { get { return Typ.HasFlag(ViewType.None); } }

        /// <summary>
        /// True only when every bit of docType is also set in DocumentType.
        /// </summary>
        public bool IsDocumentType( ViewDocumentType docType ) { return DocumentType.HasFlag( docType ); }
    }

    [SerializedClass("viewinfo")]
    [Serializable]
    public class ViewInfo
    {
        [Serialized("id", true)]
        public string ID;
        [Serialized("name", true)]
        public string Name;
        [Serialized("typ")]
        public ViewType Typ;
        [Serialized("docType")]
        public ViewDocumentType DocumentType;

        public ViewInfo()
        {
            // Name starts empty, while ID stays null until assigned.
            Name = "";
        }

        public ViewInfo(string id, string name, ViewType typ)
        {
            ID = id;
            Name = name;
            Typ = typ;
            // Defaults to None; the four-argument constructor chains here and then overwrites it.
            DocumentType = ViewDocumentType.None;
        }

        public ViewInfo(string id, string name, ViewType type, ViewDocumentType docType)
            : this(id, name, type)
        {
            DocumentType = docType;
        }
    }

    [SerializedClass("viewinfolist")]
    [Serializable]
    public class ViewInfoList : List<ViewInfo>
    {
        public ViewInfoList() { }
    }

    public class ViewList : List<View>
    {
        public View GetDefault()
        {
            // Returns the first view flagged DEFAULT; with none flagged, it returns the first
            // entry, or null for an empty list.
            foreach (View v in this)
                if (v.IsDefault)
                    return v;
            if (this.Count == 0)
                return null;
            return this[0];
        }

        public View FindByID(string id)
        {
            // Returns null when no view matches; with duplicate ids, the first match wins.
            return this.Find(v => v.ID == id);
        }

        public void SetAsDefault(string id)
        {
            // Each view whose ID matches gets DEFAULT ORed in. Any other view whose numeric Typ is
            // above 256 has the DEFAULT bit toggled with XOR, which clears it where it was set.
            foreach (View v in this)
                if (v.ID == id)
                    v.Typ |= ViewType.DEFAULT;
                else if ((int)v.Typ > 256)
                    v.Typ ^= ViewType.DEFAULT;
        }
    }

    [SerializedClass("viewref")]
    public struct ViewReference
    {
        [Serialized("lid")]
        public GUIDVer LibPartID;
        [Serialized("vname")]
        public string ViewName;

        public ViewReference(GUIDVer libPartID, string viewName)
        {
            LibPartID = libPartID;
            ViewName = viewName;
        }

        public ViewReference(ViewReference viewReference)
        {
            LibPartID = viewReference.LibPartID;
            ViewName = viewReference.ViewName;
        }

        public bool IsEmpty()
        {
            // Empty only when both parts are empty: LibPartID reports isEmpty and ViewName is null
            // or empty.
            return ( LibPartID.isEmpty() && string.IsNullOrEmpty( ViewName ) );
        }
    }
}
