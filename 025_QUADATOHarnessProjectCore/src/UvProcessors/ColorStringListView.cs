/*
 * A WinForms ListView that edits a list of string and color pairs, showing a color box, a text
 * cell and a remove icon for each entry, plus a trailing "add" row. The constructor fixes the
 * column order from the chosen direction, and ColorColumnIndex and StringColumnIndex map that
 * order everywhere else. Owner drawing paints the color boxes, remove icons and add link, and
 * records where the add link was drawn. Mouse handlers use that geometry to add rows, pick colors,
 * start inline text editing or remove rows. Each change made through the mouse or the editor
 * raises one of four events; AddItem calls raise none.
 */
using System;

using System.Windows;
using FontStyle = System.Drawing.FontStyle;
using System.Drawing;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
   public class ColorStringListView : ListView
   {
      /// <summary>
      /// Pixels left on each side of the remove icon and of the measured color header text when
      /// column widths are set.
      /// </summary>
      protected static int _iconColumnPadding = 2;
      /// <summary>
      /// One icon shared by all instances, drawn in the third column of every entry row.
      /// </summary>
      protected static Icon _icon = HelperMethods.CreateRemoveIcon();

      #region extra handling members

      /// <summary>
      /// Cursor captured the first time the hand cursor is shown, so it can be put back when the
      /// pointer leaves a hot spot.
      /// </summary>
      private Cursor _defaultCursor;
      /// <summary>
      /// Set by OnMouseMove when the pointer is over an entry's color box; OnMouseUp reads it to
      /// decide whether a click opens the color dialog.
      /// </summary>
      private Boolean _overColorBox;
      /// <summary>
      /// Hit area of the add link, written only while the add row is painted, so it stays empty and
      /// matches no point until the first paint.
      /// </summary>
      protected Rectangle _addButtonBounds;
      /// <summary>
      /// Row whose string cell is being edited; the Return handler writes the edited text back to
      /// it.
      /// </summary>
      protected ListViewItem _editedItem;
      /// <summary>
      /// Inline editor, hidden until a string cell is clicked; its Tag holds the sub item being
      /// edited so resizes can move it.
      /// </summary>
      protected TextBox _tbStringEdit;
      /// <summary>
      /// Ensures the column widths are computed from the color header text only once, on its first
      /// draw.
      /// </summary>
      protected Boolean _colorHeaderMeasured;
      /// <summary>
      /// Fixed at construction; decides which of the first two columns holds colors and which holds
      /// strings.
      /// </summary>
      protected ColorStringDirection _editorDirection;

      #endregion

      #region class interface

      #region enumerations

      /// <summary>
      /// Names the left-to-right order of the two data columns.
      /// </summary>
      public enum ColorStringDirection
      {
         ColorToString = 0,
         StringToColor = 1
      }

      #endregion

      #region delegates
      #region color changed event

      public delegate void ColorChangedEventHandler(Object Sender, ColorChangedEventArgs Args);
      public event ColorChangedEventHandler ColorChanged;

      /// <summary>
      /// Carries the color before and after a color dialog change, with the row index.
      /// </summary>
      public class ColorChangedEventArgs : EventArgs
      {
         protected Color _oldColor;
         protected Color _newColor;
         protected Int32 _index;

         #region constructors

         internal ColorChangedEventArgs(Color OldColor, Color NewColor, Int32 Index)
         {
            _oldColor = OldColor;
            _newColor = NewColor;
            _index = Index;
         }

         #endregion

         #region public properties

         public Color OldColor
         {
            get { return _oldColor; }
         }

         /// <summary>
         /// Builds a new FlexColor from the stored color on each read.
         /// </summary>
         public FlexColor OldFlexColor
         {
            get { return new FlexColor(_oldColor); }
         }

         public Color NewColor
         {
            get { return _newColor; }
         }

         public FlexColor NewFlexColor
         {
            get { return new FlexColor(_newColor); }
         }

         public Int32 Index
         {
            get { return _index; }
         }

         #endregion
      }

      #endregion
      #region string changed event

      public delegate void StringChangedEventHandler(Object Sender, StringChangedEventArgs Args);
      public event StringChangedEventHandler StringChanged;

      /// <summary>
      /// Carries the text before and after an inline edit is committed with Return, with the row
      /// index.
      /// </summary>
      public class StringChangedEventArgs : EventArgs
      {
         protected String _oldString;
         protected String _newString;
         protected Int32 _index;

         #region constructors

         internal StringChangedEventArgs(String OldString, String NewString, Int32 Index)
         {
            _oldString = OldString;
            _newString = NewString;
            _index = Index;
         }

         #endregion

         #region public properties

         public String OldString
         {
            get { return _oldString; }
         }

         public String NewString
         {
            get { return _newString; }
         }

         public Int32 Index
         {
            get { return _index; }
         }

         #endregion
      }

      #endregion
      #region item added event

      public delegate void ItemAddedEventHandler(Object Sender, ItemAddedEventArgs Args);
      public event ItemAddedEventHandler ItemAdded;

      /// <summary>
      /// Carries the text and color of a row added by clicking the add link.
      /// </summary>
      public class ItemAddedEventArgs : EventArgs
      {
         protected String _string;
         protected Color _color;

         #region constructors

         internal ItemAddedEventArgs(String String, Color Color)
         {
            _string = String;
            _color = Color;
         }

         /// <summary>
         /// Stores the FlexColor through its explicit conversion to Color, so the args always keep
         /// a plain Color.
         /// </summary>
         internal ItemAddedEventArgs(String String, FlexColor Color)
         {
            _string = String;
            _color = (Color)Color;
         }

         #endregion

         #region public properties

         public String String
         {
            get { return _string; }
         }

         public Color Color
         {
            get { return _color; }
         }

         public FlexColor FlexColor
         {
            get { return new FlexColor(_color); }
         }
         #endregion
      }

      #endregion
      #region item removed event

      public delegate void ItemRemovedEventHandler(Object Sender, ItemRemovedEventArgs Args);
      public event ItemRemovedEventHandler ItemRemoved;

      /// <summary>
      /// Raised before the row is removed, so Index still refers to the row being deleted.
      /// </summary>
      public class ItemRemovedEventArgs : EventArgs
      {
         protected Int32 _index;

         #region constructors

         internal ItemRemovedEventArgs(Int32 Index)
         {
            _index = Index;
         }

         #endregion

         #region public properties

         public Int32 Index
         {
            get { return _index; }
         }

         #endregion
      }

      #endregion
      #endregion

      /// <summary>
      /// Columns are added in direction order, then a third empty column for the remove icon, and
      /// the add row is appended last. Every other member treats the last item as the add row and
      /// skips it, so this order must hold.
      /// </summary>
      public ColorStringListView(ColorStringDirection Direction)
      {
         _editorDirection = Direction;
         _defaultCursor = null;
         _overColorBox = false;
         _colorHeaderMeasured = false;
         _tbStringEdit = new TextBox() { Visible = false };
         _tbStringEdit.PreviewKeyDown += new PreviewKeyDownEventHandler(_tbStringEdit_PreviewKeyDown);
         // The editor is a child control of the list so its bounds are in list client coordinates,
         // matching sub item bounds.
         Controls.Add(_tbStringEdit);
         _editedItem = null;

         #region initialize view

         // Owner drawing is required because OnDrawColumnHeader and OnDrawSubItem supply all the
         // custom painting.
         OwnerDraw = true;
         HeaderStyle = ColumnHeaderStyle.Nonclickable;

         ColumnHeader ColorColumn = new ColumnHeader() { Text = Singleton<LRS>.Instance[CommonLrs.LrsKeyColors, CommonLrs.LrsKeyColors] };
         ColumnHeader StringColumn = new ColumnHeader() { Text = Singleton<LRS>.Instance[CommonLrs.LrsKeyStrings, CommonLrs.LrsKeyStrings] };
         ColumnHeader EmptyColumn = new ColumnHeader() { Text = String.Empty };

         switch (Direction)
         {
            case ColorStringDirection.ColorToString:
               Columns.Add(ColorColumn);
               Columns.Add(StringColumn);
               break;
            default:
               Columns.Add(StringColumn);
               Columns.Add(ColorColumn);
               break;
         }
         Columns.Add(EmptyColumn);

         View = View.Details;

         // Remove column width is the icon width plus padding on both sides, e.g. a 16 pixel icon
         // gives 16 + 2*2 = 20.
         Columns[2].Width = _icon.Width + 2*_iconColumnPadding;

         // The add row carries only its text; its white Tag keeps the cast to Color in
         // GetItem(Color) from failing on this row.
         ListViewItem AddItem = new ListViewItem(new String[] { Singleton<LRS>.Instance[CommonLrs.LrsKeyAdd, CommonLrs.LrsKeyAdd] });
         AddItem.Tag = Color.White;
         Items.Add(AddItem);

         #endregion
      }

      /// <summary>
      /// Matches on string: an existing row with the same text, compared case-sensitively, only
      /// gets its color replaced; otherwise a new row goes in just above the add row. Returns false
      /// only for a null or empty string; no event is raised either way.
      /// </summary>
      public Boolean AddItem(String String, Color Color)
      {
         if (String.IsNullOrEmpty(String))
            return false;

         ListViewItem Item = GetItem(String);
         if (Item != null)
         {
            Item.Tag = Color;
            Refresh();
         }
         else
         {
            switch (_editorDirection)
            {
               case ColorStringDirection.ColorToString:
                  // The color cell receives Color.ToString() text, but that column is custom drawn
                  // from Tag, so the text is never shown.
                  Item = new ListViewItem(new String[] { Color.ToString(), String, String.Empty });
                  break;
               default:
                  Item = new ListViewItem(new String[] { String, Color.ToString(), String.Empty });
                  break;
            }

            Item.Tag = Color;
            // Inserting at Count - 1 keeps the add row last.
            Items.Insert(Items.Count - 1, Item);
         }

         return true;
      }

      /// <summary>
      /// Matches on color instead: an existing row with an equal color Tag gets its string
      /// replaced, otherwise a new row is inserted above the add row.
      /// </summary>
      public Boolean AddItem(Color Color, String String)
      {
         if (String.IsNullOrEmpty(String))
            return false;

         ListViewItem Item = GetItem(Color);
         if (Item != null)
         {
            Item.SubItems[StringColumnIndex].Text = String;
            Refresh();
         }
         else
         {
            switch (_editorDirection)
            {
               case ColorStringDirection.ColorToString:
                  Item = new ListViewItem(new String[] { Color.ToString(), String, String.Empty });
                  break;
               default:
                  Item = new ListViewItem(new String[] { String, Color.ToString(), String.Empty });
                  break;
            }

            Item.Tag = Color;
            Items.Insert(Items.Count - 1, Item);
         }

         return true;
      }

      #region public properties

      /// <summary>
      /// Returns one color per entry row in display order, excluding the add row; with only the add
      /// row present the array is empty.
      /// </summary>
      public Color[] Colors
      {
         get
         {
            Color[] Result = new Color[Items.Count - 1];

            Int32 StringIndex = StringColumnIndex;
            for (Int32 i = 0, iEnd = Items.Count - 1; i < iEnd; i++)
            {
               Result[i] = (Color)Items[i].Tag;
            }

            return Result;
         }
      }

      /// <summary>
      /// Same as Colors, but wraps each color in a new FlexColor.
      /// </summary>
      public FlexColor[] FlexColors
      {
         get
         {
            FlexColor[] Result = new FlexColor[Items.Count - 1];

            Int32 StringIndex = StringColumnIndex;
            for (Int32 i = 0, iEnd = Items.Count - 1; i < iEnd; i++)
            {
               Result[i] = new FlexColor((Color)Items[i].Tag);
            }

            return Result;
         }
      }

      /// <summary>
      /// Reads each entry's text from the string column, whichever side it is on, excluding the add
      /// row.
      /// </summary>
      public String[] Strings
      {
         get
         {
            String[] Result = new String[Items.Count - 1];

            Int32 StringIndex = StringColumnIndex;
            for (Int32 i = 0, iEnd = Items.Count - 1; i < iEnd; i++)
            {
               Result[i] = Items[i].SubItems[StringIndex].Text;
            }

            return Result;
         }
      }
      #endregion
      #endregion

      #region helper members

      /// <summary>
      /// Linear search over entry rows using a case-sensitive String.Compare; returns the first
      /// match or null.
      /// </summary>
      protected ListViewItem GetItem(String StringValue)
      {
         Int32 StringIndex = StringColumnIndex;
         Int32 i = 0;
         for (Int32 iEnd = Items.Count - 1; i < iEnd; i++)
         {
            if (String.Compare(Items[i].SubItems[StringIndex].Text, StringValue, false) == 0)
            {
               return Items[i];
            }
         }

         return null;
      }

      /// <summary>
      /// Compares Tag values with Color equality, which in System.Drawing also compares whether a
      /// color is named, so Color.Red does not match the same ARGB value built with FromArgb. A Tag
      /// that is null or not a Color makes the cast throw, which is caught and reported as no
      /// match.
      /// </summary>
      protected ListViewItem GetItem(Color ColorValue)
      {
         try
         {
            Int32 ColorIndex = ColorColumnIndex;
            Int32 i = 0;
            for (Int32 iEnd = Items.Count - 1; i < iEnd; i++)
            {
               if ((Color)Items[i].Tag == ColorValue)
               {
                  return Items[i];
               }
            }

            return null;
         }
         catch (Exception)
         {
            return null;
         }
      }

      /// <summary>
      /// Hit test over entry rows only, so a point over the add row or empty space returns null.
      /// The comparisons are strict, so a point on the left or top edge of a row does not count as
      /// inside it.
      /// </summary>
      protected ListViewItem GetItem(Int32 X, Int32 Y)
      {
         Int32 i = 0;
         for (Int32 iEnd = Items.Count - 1; i < iEnd; i++)
         {
            ListViewItem Result = Items[i];
            Rectangle ItemBounds = Result.Bounds;

            if (X > ItemBounds.X && X < ItemBounds.X + ItemBounds.Width && Y > ItemBounds.Y && Y < ItemBounds.Y + ItemBounds.Height)
            {
               return Result;
            }
         }

         return null;
      }

      protected Boolean IsOverAddButton(Int32 X, Int32 Y)
      {
         return _addButtonBounds.Contains(X, Y);
      }

      /// <summary>
      /// Sums the widths of the columns left of the color column: 0 in ColorToString order, the
      /// string column width in StringToColor order.
      /// </summary>
      protected Int32 GetColorColumnLeftLeftBound()
      {
         Int32 Result = 0;

         Int32 ColorIndex = ColorColumnIndex;
         for (Int32 i = 0; i < ColorIndex; i++)
         {
            Result += Columns[i].Width;
         }

         return Result;
      }


      #endregion

      #region events

      /// <summary>
      /// Each On* method raises its event only when there are subscribers and the args are not
      /// null.
      /// </summary>
      protected virtual void OnStringChanged(StringChangedEventArgs Args)
      {
         if (StringChanged != null && Args != null)
         {
            StringChanged(this, Args);
         }
      }

      protected virtual void OnColorChanged(ColorChangedEventArgs Args)
      {
         if (ColorChanged != null && Args != null)
         {
            ColorChanged(this, Args);
         }
      }

      protected virtual void OnItemAdded(ItemAddedEventArgs Args)
      {
         if (ItemAdded != null && Args != null)
         {
            ItemAdded(this, Args);
         }
      }

      protected virtual void OnItemRemoved(ItemRemovedEventArgs Args)
      {
         if (ItemRemoved != null && Args != null)
         {
            ItemRemoved(this, Args);
         }
      }

      #endregion

      #region helper members

      /// <summary>
      /// Column 0 sub item bounds span the whole row in a ListView, so for that column the width is
      /// cut down to the first column; other columns and out of range indexes return the sub item
      /// bounds unchanged.
      /// </summary>
      protected Rectangle GetSubitemBounds(ListViewItem.ListViewSubItem SubItem, Int32 ColumnIndex)
      {
         if (SubItem == null)
            return Rectangle.Empty;

         if (ColumnIndex < 0 || ColumnIndex >= Columns.Count)
            return SubItem.Bounds;

         if (ColumnIndex > 0)
            return SubItem.Bounds;

         return new Rectangle(SubItem.Bounds.Location, SubItem.Bounds.Size) { Width = Columns[0].Width };
      }

      #endregion

      #region private properties

      /// <summary>
      /// Column of the color cell for the current direction.
      /// </summary>
      protected Int32 ColorColumnIndex
      {
         get
         {
            switch (_editorDirection)
            {
               case ColorStringDirection.ColorToString:
                  return 0;
               case ColorStringDirection.StringToColor:
                  return 1;
               default:
                  return 1;
            }
         }
      }

      /// <summary>
      /// Column of the string cell for the current direction.
      /// </summary>
      protected Int32 StringColumnIndex
      {
         get
         {
            switch (_editorDirection)
            {
               case ColorStringDirection.ColorToString:
                  return 1;
               case ColorStringDirection.StringToColor:
                  return 0;
               default:
                  return 1;
            }
         }
      }

      #endregion

      #region overridden members
      /// <summary>
      /// On the first draw of the color header, sizes the color column to its text and gives the
      /// string column the rest. For example, a 40.6 pixel header gives 40 + 4 = 44, and in a 300
      /// pixel client with a 20 pixel remove column the string column gets 300 - 44 - 20 = 236.
      /// Refresh then repaints with the new widths.
      /// </summary>
      protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
      {
         if (!_colorHeaderMeasured && e.ColumnIndex == ColorColumnIndex)
         {
            _colorHeaderMeasured = true;

            SizeF ColorHeaderMeasure = e.Graphics.MeasureString(e.Header.Text, e.Font);

            Columns[ColorColumnIndex].Width = (Int32)ColorHeaderMeasure.Width + 2 * _iconColumnPadding;
            Columns[StringColumnIndex].Width = ClientSize.Width - Columns[ColorColumnIndex].Width - Columns[2].Width;

            Refresh();
         }

         e.DrawBackground();

         SizeF HeaderMeasure = e.Graphics.MeasureString(e.Header.Text, e.Font);
         // Text is drawn 4 pixels from the header's left edge and centered vertically by the
         // measured height.
         e.Graphics.DrawString(e.Header.Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.X + 4, (e.Bounds.Height - HeaderMeasure.Height) / 2);
      }

      /// <summary>
      /// Switches to the hand cursor over a color box or the add link and back otherwise. The color
      /// box hit area repeats the geometry used in OnDrawSubItem.
      /// </summary>
      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);

         ListViewItem Item = GetItem(e.X, e.Y);
         if (Item != null)
         {
            if (Item.Index < Items.Count - 1)
            {
               Int32 ColorColumnLeftLeftBound = GetColorColumnLeftLeftBound();
               Int32 ColorColumnWidth = Columns[ColorColumnIndex].Width;
               // The box is a square of row height minus 2, centered in the color column; with a
               // 44 pixel column starting at 0 and a 17 pixel row, left is (44 - 15) / 2 = 14 and
               // right is 29.
               Int32 ColorLeftBound = ColorColumnLeftLeftBound + (ColorColumnWidth - (Item.Bounds.Height - 2)) / 2;
               Int32 ColorRightBound = ColorLeftBound + Item.Bounds.Height - 2;

               if (e.X > ColorLeftBound && e.X < ColorRightBound)
               {
                  if (_defaultCursor == null)
                     _defaultCursor = Cursor.Current;
                  _overColorBox = true;
                  Cursor.Current = Cursors.Hand;
               }
               else
               {
                  if (_defaultCursor != null)
                     Cursor.Current = _defaultCursor;
                  _overColorBox = false;
               }
            }
         }
         else
         {
            Rectangle AddButtonBounds = Items[Items.Count - 1].SubItems[0].Bounds;
            // The add row is never returned by GetItem(X, Y), so it is tested here against the
            // bounds stored when it was last painted.
            if (_addButtonBounds.Contains(new Rectangle(e.X, e.Y, 1, 1)))
            {
               if (_defaultCursor == null)
                  _defaultCursor = Cursor.Current;
               Cursor.Current = Cursors.Hand;
            }
            else
            {
               if (_defaultCursor != null)
                  Cursor.Current = _defaultCursor;
            }
         }
      }

      /// <summary>
      /// Clicks are ignored while the editor is open. Otherwise the add link inserts a new red
      /// entry, the color box opens a color dialog, the string cell starts inline editing, and
      /// anything right of the first two columns removes the row.
      /// </summary>
      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);

         if (_tbStringEdit.Visible)
            return;

         ListViewItem Item = GetItem(e.X, e.Y);
         if (IsOverAddButton(e.X, e.Y))
         {
            ListViewItem NewItem = null;
            switch (_editorDirection)
            {
               case ColorStringDirection.ColorToString:
                  // Placeholder text numbers from the item count including the add row, so with
                  // two entries the new row is "String 3" in both data cells.
                  NewItem = new ListViewItem(new String[] { "String " + Items.Count, "String " + Items.Count, String.Empty });
                  break;
               case ColorStringDirection.StringToColor:
                  NewItem = new ListViewItem(new String[] { "String " + Items.Count, "String " + Items.Count, String.Empty });
                  break;
               default:
                  NewItem = new ListViewItem(new String[] { "String " + Items.Count, "String " + Items.Count, String.Empty });
                  break;
            }
            NewItem.Tag = Color.Red;
            Items.Insert(Items.Count - 1, NewItem);

            // NewItem.Text is the column 0 text, the placeholder here.
            OnItemAdded(new ItemAddedEventArgs(NewItem.Text, (Color)NewItem.Tag));
         }
         else if (_overColorBox)
         {
            if (Item != null)
            {
               // The row is changed and ColorChanged raised only when the dialog returns OK;
               // cancelling leaves the color unchanged.
               using (ColorDialog d = new ColorDialog())
               {
                  if (d.ShowDialog() == DialogResult.OK)
                  {
                     Color OldColor = (Color)Item.Tag;
                     Item.Tag = d.Color;
                     Refresh();

                     OnColorChanged(new ColorChangedEventArgs(OldColor, d.Color, Item.Index));
                  }
               }
            }
         }
         else if (Item != null)
         {
            if (_editorDirection == ColorStringDirection.ColorToString && e.X > Columns[0].Width && e.X < Columns[0].Width + Columns[1].Width)
            {
               _editedItem = Item;
            }
            else if (_editorDirection == ColorStringDirection.StringToColor && e.X > 0 && e.X < Columns[0].Width)
            {
               _editedItem = Item;
            }
            else if (e.X > Columns[0].Width + Columns[1].Width)
            {
               // ItemRemoved is raised before RemoveAt, so handlers can still read the row at that
               // index.
               ItemRemovedEventArgs Args = new ItemRemovedEventArgs(Item.Index);
               OnItemRemoved(Args);
               Items.RemoveAt(Item.Index);
               return;
            }

            // Opens the editor over the string cell with its text selected and focus given, so
            // typing replaces it and Return or Escape reaches the PreviewKeyDown handler.
            if (_editedItem != null)
            {
               #region initiate editing
               ListViewItem.ListViewSubItem SubItem = Item.SubItems[StringColumnIndex];

               _tbStringEdit.Bounds = HelperMethods.GetSubitemBounds(this, SubItem, StringColumnIndex);
               _tbStringEdit.Text = SubItem.Text;
               _tbStringEdit.SelectAll();
               _tbStringEdit.Visible = true;
               _tbStringEdit.Tag = SubItem;
               _tbStringEdit.Focus();
               #endregion
            }
         }
      }

      /// <summary>
      /// Only column 0 of the add row is drawn, as an underlined blue link whose measured size
      /// becomes the add button hit area; its other cells stay blank. Entry rows get a framed color
      /// box from Tag, the remove icon, or default drawing for the string cell.
      /// </summary>
      protected override void OnDrawSubItem(DrawListViewSubItemEventArgs DrawSubitemArgs)
      {
         base.OnDrawSubItem(DrawSubitemArgs);

         ListViewItem.ListViewSubItem SubItem = DrawSubitemArgs.Item.SubItems[DrawSubitemArgs.ColumnIndex];
         if (DrawSubitemArgs.Item.Index == Items.Count - 1)
         {
            #region draw add buttonbounds
            if (DrawSubitemArgs.ColumnIndex == 0)
            {
               using (SolidBrush BackColorBrush = new SolidBrush(SubItem.BackColor))
               {
                  DrawSubitemArgs.Graphics.FillRectangle(BackColorBrush, DrawSubitemArgs.SubItem.Bounds);
               }

               String AddString = Singleton<LRS>.Instance[CommonLrs.LrsKeyAdd, CommonLrs.LrsKeyAdd];
               SizeF AddTextMeasure = DrawSubitemArgs.Graphics.MeasureString(AddString, SubItem.Font);
               _addButtonBounds = new Rectangle(DrawSubitemArgs.SubItem.Bounds.Location.X, DrawSubitemArgs.SubItem.Bounds.Location.Y,
                               (Int32)(AddTextMeasure.Width), (Int32)AddTextMeasure.Height);

               using (Font Fnt = new Font(Font, FontStyle.Underline))
               {
                  DrawSubitemArgs.Graphics.DrawString(AddString, Fnt, Brushes.Blue, DrawSubitemArgs.Bounds);
               }
            }
            #endregion
         }
         else
         {
            #region draw color box
            // Same mapping as the ColorColumnIndex property, which this local hides.
            Int32 ColorColumnIndex;
            switch (_editorDirection)
            {
               case ColorStringDirection.ColorToString:
                  ColorColumnIndex = 0;
                  break;
               case ColorStringDirection.StringToColor:
                  ColorColumnIndex = 1;
                  break;
               default:
                  ColorColumnIndex = 1;
                  break;
            }

            if (DrawSubitemArgs.ColumnIndex == ColorColumnIndex)
            {
               Rectangle ColorColumnBounds = HelperMethods.GetSubitemBounds(this, SubItem, this.ColorColumnIndex);

               // A square of height minus 2, centered horizontally and one pixel below the top;
               // the fill sits one pixel inside its top left so the black frame stays visible.
               Rectangle ColorBoxBounds = new Rectangle(ColorColumnBounds.Left + 
                  (ColorColumnBounds.Width - (ColorColumnBounds.Height - 2)) / 2, 
                  ColorColumnBounds.Y + 1, ColorColumnBounds.Height - 2, ColorColumnBounds.Height - 2);
               Rectangle ColorSetBounds = new Rectangle(ColorBoxBounds.X + 1, ColorBoxBounds.Y + 1,
                                  ColorBoxBounds.Height - 1, ColorBoxBounds.Height - 1);

               using (SolidBrush BackColorBrush = new SolidBrush(SubItem.BackColor))
               {
                  DrawSubitemArgs.Graphics.FillRectangle(BackColorBrush, DrawSubitemArgs.SubItem.Bounds);
               }

               DrawSubitemArgs.Graphics.DrawRectangle(Pens.Black, ColorBoxBounds);
               using (SolidBrush ColorBrush = new SolidBrush((Color)DrawSubitemArgs.Item.Tag))
               {
                  DrawSubitemArgs.Graphics.FillRectangle(ColorBrush, ColorSetBounds);
               }
            }
            #endregion
            #region draw remove icon
            else if (DrawSubitemArgs.ColumnIndex == 2)
            {
               using (SolidBrush BackColorBrush = new SolidBrush(SubItem.BackColor))
               {
                  DrawSubitemArgs.Graphics.FillRectangle(BackColorBrush, DrawSubitemArgs.SubItem.Bounds);
               }

               // The icon is drawn at its own size, centered in the remove cell.
               Rectangle IconBounds = new Rectangle(DrawSubitemArgs.SubItem.Bounds.Location, _icon.Size);
               IconBounds = HelperMethods.CenterRectIntoRect(IconBounds, DrawSubitemArgs.SubItem.Bounds);
               DrawSubitemArgs.Graphics.DrawIcon(_icon, IconBounds);
            }
            #endregion
            else
            {
               DrawSubitemArgs.DrawDefault = true;
            }
         }
      }

      /// <summary>
      /// Keeps the open editor over the string cell when a column is resized.
      /// </summary>
      protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
      {
         base.OnColumnWidthChanged(e);

         if (_tbStringEdit.Visible && _tbStringEdit.Tag is ListViewItem.ListViewSubItem)
         {
            ListViewItem.ListViewSubItem SubItem = _tbStringEdit.Tag as ListViewItem.ListViewSubItem;
            if (SubItem != null)
            {
               _tbStringEdit.Bounds = HelperMethods.GetSubitemBounds(this, SubItem, StringColumnIndex);
            }
         }
      }

      /// <summary>
      /// The string column takes whatever client width the color and remove columns leave, so the
      /// three columns fill the view.
      /// </summary>
      protected override void OnSizeChanged(EventArgs e)
      {
         base.OnSizeChanged(e);

         Columns[StringColumnIndex].Width = ClientSize.Width - Columns[ColorColumnIndex].Width - Columns[2].Width;
      }

      /// <summary>
      /// Return commits the text, hides the editor, raises StringChanged with the old text, new
      /// text and row index, then clears the edited row. Escape hides the editor and drops the edit
      /// without any event.
      /// </summary>
      private void _tbStringEdit_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Return)
         {
            String OldString = _editedItem.SubItems[StringColumnIndex].Text;

            _editedItem.SubItems[StringColumnIndex].Text = _tbStringEdit.Text;
            // ListViewItem.Text is the column 0 text, so this also writes column 0; in
            // StringToColor order that is the same cell.
            _editedItem.Text = _tbStringEdit.Text;
            _tbStringEdit.Visible = false;

            OnStringChanged(new StringChangedEventArgs(OldString, _tbStringEdit.Text, _editedItem.Index));

            _editedItem = null;
         }
         else if (e.KeyCode == Keys.Escape)
         {
            _tbStringEdit.Visible = false;
            _editedItem = null;
         }
      }
      #endregion
   }
}
