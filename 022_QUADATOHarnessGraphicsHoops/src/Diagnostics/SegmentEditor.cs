/*
 * User control for inspecting and editing one HOOPS segment. A BindingManager links each text box
 * to the segment: the ID and path boxes only display values, while the color, heuristics,
 * rendering options and visibility boxes also have setters that write back to the segment.
 * SetSegment swaps the segment and pulls its values into the boxes. Each attribute link shows the
 * matching inherited "net" value in the shared bottom box. Attribute strings are shown with a line
 * break after each top-level comma.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Bindings;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.Diagnostics
{
   public partial class SegmentEditor : UserControl
   {
      /// <summary>
      /// Holds the getter/setter pairs registered in the constructor and is refreshed from the
      /// model by SetSegment.
      /// </summary>
      private readonly BindingManager _bm;
      /// <summary>
      /// May be null, in which case every getter yields an empty string and every setter does
      /// nothing.
      /// </summary>
      private Segment _segment;

      public SegmentEditor( )
      {
         InitializeComponent( );
         _bm = new BindingManager( ) ;
         // ID and path setters discard their value, so these boxes never change the segment.
         _bm.Add( tbSegmentId, ( ) => _segment?.KeyId.ToString("D") ?? "", value => {} );
         _bm.Add( tbSegmentPath, () => _segment!=null ? _segment.Path : "", value => {} );
         // Setters check for a segment first, so an edit made while none is assigned is dropped.
         _bm.Add( tbColor, ( ) => FormatHoopsString(_segment != null ? _segment.Color : ""), value => { if( _segment != null ) _segment.Color = value; });
         _bm.Add( tbHeuristics, ( ) => FormatHoopsString(_segment != null ? _segment.Heuristics : ""), value => { if( _segment != null ) _segment.Heuristics = value; });
         _bm.Add( tbRenderingOptions, ( ) => FormatHoopsString(_segment != null ? _segment.RenderingOptions : ""), value => { if( _segment != null ) _segment.RenderingOptions = value; });
         _bm.Add( tbVisibility, ( ) => FormatHoopsString(_segment != null ? _segment.Visibility : ""), value => { if( _segment != null ) _segment.Visibility = value; });
      }

      /// <summary>
      /// Clears the net-value area before rebinding so a net value from the previous segment is not
      /// left showing; a null segment empties all bound boxes.
      /// </summary>
      public void SetSegment( Segment segment )
      {
         _segment = segment;
         lblNetValue.Text = "Net Value";
         tbNetValue.Text = "";
         _bm.ModelToControls();
      }

      /// <summary>
      /// Without a segment the click is ignored; otherwise it relabels the shared bottom box and
      /// fills it with the formatted net color.
      /// </summary>
      private void lblColor_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
      {
         if( _segment == null )
            return;
         lblNetValue.Text = "Net Color";
         tbNetValue.Text = FormatHoopsString( _segment.NetColor );
      }

      private void lblHeuristics_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
      {
         if( _segment == null )
            return;
         lblNetValue.Text = "Net Heuristics";
         tbNetValue.Text = FormatHoopsString( _segment.NetHeuristics );
      }

      private void lblRenderingOptions_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
      {
         if( _segment == null )
            return;
         lblNetValue.Text = "Net Rendering Options";
         tbNetValue.Text = FormatHoopsString( _segment.NetRenderingOptions );
      }

      private void lblVisibility_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
      {
         if( _segment == null )
            return;
         lblNetValue.Text = "Net Visibility";
         tbNetValue.Text = FormatHoopsString( _segment.NetVisibility );
      }

      /// <summary>
      /// Breaks the string after each comma outside parentheses, e.g. "a=1,b=(c,d)" becomes "a=1,"
      /// then "b=(c,d)" on the next line. Null or empty input is returned unchanged.
      /// </summary>
      private string FormatHoopsString( string input )
      {
         if( string.IsNullOrEmpty( input ) )
            return input;
         var sb = new StringBuilder( input.Length * 2 );
         var depth = 0;

         for( int i = 0, l = input.Length; i < l; i++ )
         {
            var c = input[ i ];
            sb.Append( c );

            switch( c )
            {
               case '(':
                  depth++;
                  break;

               case ')':
                  depth--;
                  break;

               // The comma is appended before the newline, so it ends the line instead of starting
               // the next one.
               case ',' when depth == 0:
                  sb.Append( Environment.NewLine );
                  break;
            }
         }

         return sb.ToString();
      }
   }
}
