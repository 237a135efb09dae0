/*
 * Serializable background size that is either one of five named paper presets or a free size, plus
 * a landscape flag. Size and DefaultKey keep each other in step: choosing a known key copies that
 * preset's size, while assigning a size directly clears the key. IsDefaultSize reports whether the
 * current key still names a preset. Every constructor rebuilds the preset list, and the list
 * itself is not serialized.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;

namespace QUADATO.Harness.Core.DataStructures
{
   [Serializable]
   [SerializedClass("backgroundsize")]
   public class BackgroundSize
   {
      public class SizeItem
      {
         public String Text;
         public Point3 Size;
         public String Key;
         public SizeItem(String key, String text, Point3 size)
         {
            Key = key;
            Text = text;
            Size = size;
         }

         public SizeItem Clone()
         {
            return new SizeItem(Key, Text, Size);
         }
      }

      [NonSerialized]
      private List<SizeItem> _defaults;
      [Serialized("size")]
      private Point3 _size;
      [Serialized("default")]
      private String _defaultKey;
      [Serialized("land")]
      private Boolean _landscape;

      public Point3 Size
      {
         get { return _size; }
         set
         {
            _size = value;
            // Clearing the key marks the size as custom; no preset has an empty key, so
            // IsDefaultSize becomes false.
            _defaultKey = "";
         }
      }
      public String DefaultKey
      {
         get { return _defaultKey; }
         set
         {
            _defaultKey = value;
            // An unknown key is stored as given but leaves the current size untouched, and
            // IsDefaultSize then reports false.
            SizeItem si = GetSizeItem(_defaultKey);
            if (si != null)
            {
               _size = si.Size;
            }
         }
      }
      public List<SizeItem> Defaults
      {
         get { return _defaults; }
      }
      public Boolean Landscape
      {
         get { return _landscape; }
         set { _landscape = value; }
      }

      public BackgroundSize()
      {
         CreateDefaultSizes();

         _landscape = true;

         // A new instance starts on the first preset, A4, in landscape.
         SizeItem first = _defaults.FirstOrDefault();
         if (first != null)
         {
            _defaultKey = first.Key;
            _size = first.Size;
         }
      }

      private SizeItem GetSizeItem(String key)
      {
         return _defaults.FirstOrDefault(si => si.Key == key);
      }

      public Boolean IsDefaultSize()
      {
         return GetSizeItem(_defaultKey) != null;
      }

      public BackgroundSize Clone()
      {
         // The constructor already builds a preset list; it is replaced with per-item clones so
         // the copy does not share SizeItem objects with the original.
         var bs = new BackgroundSize();
         bs._size = _size;
         bs._defaultKey = _defaultKey;
         bs._defaults = new List<SizeItem>();
         foreach (SizeItem si in _defaults)
         {
            bs._defaults.Add(si.Clone());
         }
         bs._landscape = _landscape;
         return bs;
      }

      private String GetPaperKindKey(PaperKind paperKind)
      {
         // Formatting an enum value yields its name, so the A4, A3 and A2 keys match the literal
         // keys used for A1 and A0.
         return string.Format(CultureInfo.InvariantCulture, "{0}", paperKind);
      }

      private void CreateDefaultSizes()
      {
         // Each size gives the longer side first, the shorter side second, and zero as the third
         // component.
         _defaults = new List<SizeItem>
         {
            new SizeItem(GetPaperKindKey(PaperKind.A4), "A4", new Point3(0.297F, 0.210F, 0)),
            new SizeItem(GetPaperKindKey(PaperKind.A3), "A3", new Point3(0.420F, 0.297F, 0)),
            new SizeItem(GetPaperKindKey(PaperKind.A2), "A2", new Point3(0.594F, 0.420F, 0)),

            new SizeItem("A1", "A1", new Point3(0.841F, 0.594F, 0)),
            new SizeItem("A0", "A0", new Point3(1.189F, 0.841F, 0))
         };
      }
   }
}
