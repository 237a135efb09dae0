/*
 * A transformable, rotatable 2D line whose points are held in one settable list of 2D length
 * positions.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSpline : I2DGeometricObjectWithLine, I2DTransformable, I2DRotateable
    {
        List<Transform2DProperty<LengthProperty>> PointsPositions { get; set; }
    }
}
