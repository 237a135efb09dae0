using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents base drawable nailboard occurrence with layer assignment and z-order.
    /// </summary>
    public abstract class BaseNbDrawableOccurrence : BaseNbOccurrence
    {
        #region public methods

        /// <summary>
        /// Gets or sets the layer info of the occurrence.<br />
        /// <br />
        /// Important:<br />
        /// The getter is thread safe.<br />
        /// The setter is not thread safe.<br />
        /// <br />
        /// Note that not all occurrences have layer info.<br />
        /// </summary>
        /// <value>
        /// The drawable layer info, or null if drawable occurrence does not have layer info.
        /// </value>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If a API is not initialized.</exception>
        /// <exception cref="HPDException">Base exception for other harness data library errors.</exception>
        /// <exception cref="ArgumentNullException">If value is null.</exception>
        /// <exception cref="ProjectPartMissingException">If the part data isn't found for this occurrence.</exception>
        public virtual LayerInfo Layer
        {
            get
            {
                LayerInfo ret;
                try
                {
                    // If the occurrence is not an OccBaseNailboard, the cast yields null and the
                    // member access throws, which is then translated by the resolver.
                    OccBaseNailboard hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailboard;
                    // The layer is matched by ID in the layer manager; when no layer has that ID
                    // the property returns null instead of throwing.
                    var hpdLayer = hpdOcc.Layer_UI.GetLayerManager().Layers
                        .FirstOrDefault(l => l.ID == hpdOcc.LayerId);
                    ret = hpdLayer == null
                        ? null
                        : new LayerInfo(hpdLayer);

                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return ret;
            }
            set
            {
                try
                {
                    // Null is rejected before the occurrence is touched, so a null value never
                    // partly changes the layer.
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    OccBaseNailboard hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailboard;

                    var actual = hpdOcc.Layer_UI;
                    // Only the layer ID is carried over into the new storage; any other data held
                    // in the previous storage is not copied.
                    var updated = new LayerDataStorage(actual?.GetLayerManager())
                    {
                        LayerId = value.Id
                    };

                    var hpdOccType = hpdOcc.GetType();
                    // The property is set through reflection by name, and the same name is passed
                    // to the storage command together with the old and new values.
                    var prop = hpdOccType.GetProperty(nameof(OccBaseNailboard.Layer_UI));

                    prop.SetValue(hpdOcc, updated);
                    // The command receives both the previous and updated storage, so the change
                    // can be traced back to the value it replaced.
                    InvokePropertyStorageCommand(hpdOcc, prop.Name, actual, updated);

                    HpdAccessEnd(hpdOcc);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the occurrence Z order.<br />
        /// <br />
        /// Important:<br />
        /// The getter is thread safe.<br />
        /// <br />
        /// Note that not all occurrences are drawable.<br />
        /// </summary>
        /// <value>
        ///  The z-order value, or 0 if drawable occurrence does not have z-order information.
        /// </value>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If a API is not initialized.</exception>
        /// <exception cref="HPDException">Base exception for other harness data library errors.</exception>
        /// <exception cref="ProjectPartMissingException">If the part data isn't found for this occurrence.</exception>
        public int ZOrder
        {
            get
            {
                try
                {
                    // A non-graph occurrence or one without a renderable returns 0 instead of
                    // throwing, so 0 also stands for "no drawing order".
                    var occGraph =  HpdAccessBegin(ApiDataReaderRequest.Common) as BaseGraphOcc;
                    var renderable = occGraph?.GetRenderable();
                    int ret = 0;
                    if (renderable != null)
                    {
                        ret = renderable.RenderPriority;
                    }

                    HpdAccessEnd(occGraph);

                    return ret;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion
        #region internal

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseNbDrawableOccurrence"/> class.
        /// </summary>
        /// <param name="id">The occurrence identifier.</param>
        internal BaseNbDrawableOccurrence(string id) : base(id)
        {
        }
        #endregion
    }
}
