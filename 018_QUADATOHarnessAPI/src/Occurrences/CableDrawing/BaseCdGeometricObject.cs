/*
 * Gives cable-drawing geometric objects a Name that keeps the base getter and a Layer that is read
 * and written through OccTableExtension. The Name setter rejects null and writes through
 * OccTableExtension.SetNameBody.
 */
using System;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Base CableDrawing geometric object.
    /// </summary>
    public abstract class BaseCdGeometricObject : BaseCdDrawableOccurrence, I2DFreeDrawing
    {

        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                try
                {
                    OccTableExtension.SetNameBody(this, value);
                }
                catch (Exception ex)
                {
                    // Any failure from the name write is replaced by whatever ExceptionResolver
                    // returns for it, so the caught exception is not rethrown as is.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public override LayerInfo Layer
        {
            get => OccTableExtension.GetLayerBody(this);
            set => OccTableExtension.SetLayerBody(this, value);
        }

        internal BaseCdGeometricObject(string id)
            : base(id)
        {

        }
    }
}
