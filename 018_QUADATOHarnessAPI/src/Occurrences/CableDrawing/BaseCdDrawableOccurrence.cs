/*
 * Base for drawable cable-drawing occurrences, adding a layer that can be read and assigned and a
 * read-only depth order. Layer reads go through GetHpdLayer, which requires the stored object to
 * implement IDrawingGraphicalOccurrence and finds the layer with a matching ID. Layer writes go
 * through SetHpdLayer, which replaces the layer storage by reflection and records the change with
 * InvokePropertyStorageCommand.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
  using System;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Reflection;
  using QUADATO.Harness.API.Common;
  using QUADATO.Harness.API.Common.Enums;
  using QUADATO.Harness.API.DataStructures;
  using QUADATO.Harness.API.Exceptions;
  using QUADATO.Harness.API.Internal;
  using QUADATO.Harness.Common;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.ProjectCore;
  using QUADATO.Harness.ProjectCore.Occurrences;
  using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

  /// <summary>
  /// BaseCdDrawableOccurrence class represents graphic occurrences in cable drawing document.
  /// </summary>
  public abstract class BaseCdDrawableOccurrence : BaseCdOccurrence
  {
    #region Constructors
    internal BaseCdDrawableOccurrence(string id) : base(id)
    {
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// Gets or sets the layer of the occurrence.
    /// </summary>
    /// <value>
    /// The layer of the cable drawing document.
    /// </value>
    /// <returns>The layer assigned to this occurrence or null if layer could not be found</returns>
    public virtual LayerInfo Layer
    {
      get
      {
        try
        {
          var hpdLayer = GetHpdLayer();
          // A layer ID with no match in the layer manager yields a null LayerInfo rather than an
          // exception.
          return hpdLayer == null ? null : new LayerInfo(hpdLayer);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
      set
      {
        try
        {
          this.SetHpdLayer(value);
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }

    /// <summary>
    /// Depth order of Occurrence (to solve overlapping)
    /// </summary>
    public int ZOrder
    {
      get
      {
        try
        {
          var occ = HpdAccessBegin(ApiDataReaderRequest.Common) as BaseGraphOcc;
          // An object that is not a BaseGraphOcc, or one without a renderable, reports a ZOrder of
          // 0; otherwise the renderable's RenderPriority is returned.
          IRenderable renderable = occ?.GetRenderable();
          int res = 0;
          if (renderable != null)
            res = renderable.RenderPriority;
          HpdAccessEnd(occ);
          return res;
        }
        catch (Exception ex)
        {
          throw ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }
    #endregion
    #region Internal Methods
    internal Layer GetHpdLayer()
    {
      BaseOccurrence hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
      if (!(hpdOcc is IDrawingGraphicalOccurrence drawingOcc))
        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

      // The layer list is reached through the occurrence's own Layer_UI storage and searched for
      // the layer whose ID equals LayerId; FirstOrDefault returns null when none matches.
      Layer hpdLayer = drawingOcc.Layer_UI.GetLayerManager().Layers.FirstOrDefault(l => l.ID == drawingOcc.LayerId);

      HpdAccessEnd(hpdOcc);

      return hpdLayer;

    }

    internal void SetHpdLayer(LayerInfo value)
    {
      Validations.ValidateNonNullArgument(() => new LayerInfo[] { value });

      BaseOccurrence hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
      if (!(hpdOcc is IDrawingGraphicalOccurrence drawingOcc))
        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");

      var oldValue = drawingOcc.Layer_UI;
      // Only the layer ID is taken from value; the new storage is built with a null argument and
      // carries no other data from the LayerInfo.
      var newValue = new LayerDataStorage(null) { LayerId = value.Id };

      // The property is looked up by name on the runtime type and set by reflection. Its name,
      // Layer_UI, is then passed to the storage command together with the old and new storage
      // objects.
      var prop = drawingOcc.GetType().GetProperty(nameof(drawingOcc.Layer_UI));
      prop.SetValue(drawingOcc, newValue);

      InvokePropertyStorageCommand(hpdOcc, prop.Name, oldValue, newValue);

      HpdAccessEnd(hpdOcc);
    }
    #endregion
  }
}
