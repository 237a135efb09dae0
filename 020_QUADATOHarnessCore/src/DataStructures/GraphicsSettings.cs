/*
 * Holds 2D and 3D rendering options, each serialized by property name and copyable through Clone.
 * GraphicsSettings3D ties its quality options to a preset: assigning Performance, Balanced or
 * BestQuality writes a fixed bundle of values, and while the preset is not Custom the setters for
 * those options silently drop new values. The display driver and the CFR values stay freely
 * settable under any preset. Because of this, the order in which Preset and the other properties
 * are assigned decides the final state.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Graphicals;
using System;

namespace QUADATO.Harness.Core.DataStructures
{
   [SerializedClass("GraphicsSettings2D")]
   public class GraphicsSettings2D
   {
      /// <summary>
      /// The backing fields are excluded from standard serialization; the values are persisted
      /// through the properties marked Serialized instead.
      /// </summary>
      [NonSerialized]
      private DriverType _displayDriver;
      [NonSerialized]
      private AntialiasingType _antialiasing;
      [NonSerialized]
      private Int32 _textGreekingLimit;

      [Serialized("DisplayDriver")]
      public DriverType DisplayDriver
      {
         get { return _displayDriver; }
         set { _displayDriver = value; }
      }
      [Serialized("Antialiasing")]
      public AntialiasingType Antialiasing
      {
         get { return _antialiasing; }
         set { _antialiasing = value; }
      }
      [Serialized("TextGreekingLimit")]
      public Int32 TextGreekingLimit
      {
         get { return _textGreekingLimit; }
         set { _textGreekingLimit = value; }
      }

      public GraphicsSettings2D Clone()
      {
         var graphicsSettings = new GraphicsSettings2D();
         graphicsSettings.DisplayDriver = DisplayDriver;
         graphicsSettings.Antialiasing = Antialiasing;
         graphicsSettings.TextGreekingLimit = TextGreekingLimit;
         return graphicsSettings;
      }
   }

   [SerializedClass("GraphicsSettings3D")]
   public class GraphicsSettings3D
   {
      /// <summary>
      /// Starts as Custom, so a fresh instance accepts every setter until a named preset is chosen.
      /// </summary>
      [NonSerialized]
      private GraphicsPreset _preset = GraphicsPreset.Custom;
      [NonSerialized]
      private DriverType _displayDriver;
      [NonSerialized]
      private AntialiasingType _antialiasing;
      [NonSerialized]
      private ShadingModel _shadingModel;
      [NonSerialized]
      private Int32 _pixelCullingThreshold;
      [NonSerialized]
      private Boolean _contourEdges;
      [NonSerialized]
      private Boolean _localSoftShadows;
      [NonSerialized]
      private Boolean _backfaceCulling;
      [NonSerialized]
      private Boolean _CFREnabled;
      [NonSerialized]
      private Int32 _CFRThreshold;
      [NonSerialized]
      private Boolean _fastTransparency;

      [Serialized("DisplayDriver")]
      public DriverType DisplayDriver
      {
         get { return _displayDriver; }
         set { _displayDriver = value; }
      }
      [Serialized("Antialiasing")]
      public AntialiasingType Antialiasing
      {
         get { return _antialiasing; }
         set
         {
            // Ignored unless Preset is Custom; after Preset = Performance, assigning AA8 leaves
            // Antialiasing at None.
            if (IsCustomPreset())
            {
               _antialiasing = value;
            }
         }
      }
      [Serialized("ShadingModel")]
      public ShadingModel ShadingModel
      {
         get { return _shadingModel; }
         set
         {
            if (IsCustomPreset())
            {
               _shadingModel = value;
            }
         }
      }
      [Serialized("PixelCullingThreshold")]
      public Int32 PixelCullingThreshold
      {
         get { return _pixelCullingThreshold; }
         set
         {
            if (IsCustomPreset())
            {
               _pixelCullingThreshold = value;
            }
         }
      }
      [Serialized("ContourEdges")]
      public Boolean ContourEdges
      {
         get { return _contourEdges; }
         set
         {
            if (IsCustomPreset())
            {
               _contourEdges = value;
            }
         }
      }
      [Serialized("LocalSoftShadows")]
      public Boolean LocalSoftShadows
      {
         get { return _localSoftShadows; }
         set
         {
            if (IsCustomPreset())
            {
               _localSoftShadows = value;
            }
         }
      }
      [Serialized("BackfaceCulling")]
      public Boolean BackfaceCulling
      {
         get { return _backfaceCulling; }
         set
         {
            if (IsCustomPreset())
            {
               _backfaceCulling = value;
            }
         }
      }
      /// <summary>
      /// The CFR values and DisplayDriver are not governed by the preset and can be changed at any
      /// time.
      /// </summary>
      [Serialized("CFREnabled")]
      public Boolean CFREnabled
      {
         get { return _CFREnabled; }
         set { _CFREnabled = value; }
      }
      [Serialized("CFRThreshold")]
      public Int32 CFRThreshold
      {
         get { return _CFRThreshold; }
         set { _CFRThreshold = value; }
      }
      [Serialized("FastTransparency")]
      public Boolean FastTransparency
      {
         get { return _fastTransparency; }
         set
         {
            if (IsCustomPreset())
            {
               _fastTransparency = value;
            }
         }
      }
      [Serialized("Preset")]
      public GraphicsPreset Preset
      {
         get { return _preset; }
         set
         {
            _preset = value;

            // Custom, or any value without a case, keeps the current field values, so switching
            // back to Custom leaves the last preset's settings as the editable starting point.
            switch (_preset)
            {
               // Performance disables antialiasing, contour edges and soft shadows, uses Gouraud
               // shading, sets the pixel culling threshold to 5, and turns on backface culling and
               // fast transparency.
               case GraphicsPreset.Performance:
                  _antialiasing = AntialiasingType.None;
                  _shadingModel = ShadingModel.Gouraud;
                  _pixelCullingThreshold = 5;
                  _contourEdges = false;
                  _localSoftShadows = false;
                  _backfaceCulling = true;
                  _fastTransparency = true;
                  break;
               // Balanced and BestQuality differ only in antialiasing level (AA4 versus AA8) and
               // in local soft shadows.
               case GraphicsPreset.Balanced:
                  _antialiasing = AntialiasingType.AA4;
                  _shadingModel = ShadingModel.Phong;
                  _pixelCullingThreshold = 0;
                  _contourEdges = true;
                  _localSoftShadows = false;
                  _backfaceCulling = false;
                  _fastTransparency = false;
                  break;
               case GraphicsPreset.BestQuality:
                  _antialiasing = AntialiasingType.AA8;
                  _shadingModel = ShadingModel.Phong;
                  _pixelCullingThreshold = 0;
                  _contourEdges = true;
                  _localSoftShadows = true;
                  _backfaceCulling = false;
                  _fastTransparency = false;
                  break;
            }
         }
      }

      public GraphicsSettings3D Clone()
      {
         var graphicsSettings = new GraphicsSettings3D();
         graphicsSettings.DisplayDriver = DisplayDriver;
         // Preset is copied before the individual options. For a named preset it rewrites those
         // options and the setters that follow are dropped; for Custom the following assignments
         // copy each value across.
         graphicsSettings.Preset = Preset;
         graphicsSettings.Antialiasing = Antialiasing;
         graphicsSettings.ShadingModel = ShadingModel;
         graphicsSettings.PixelCullingThreshold = PixelCullingThreshold;
         graphicsSettings.ContourEdges = ContourEdges;
         graphicsSettings.LocalSoftShadows = LocalSoftShadows;
         graphicsSettings.BackfaceCulling = BackfaceCulling;
         graphicsSettings.CFREnabled = CFREnabled;
         graphicsSettings.CFRThreshold = CFRThreshold;
         graphicsSettings.FastTransparency = FastTransparency;
         return graphicsSettings;
      }

      private Boolean IsCustomPreset()
      {
         // Gate shared by the seven setters that the preset controls.
         return Preset == GraphicsPreset.Custom;
      }
   }
}
