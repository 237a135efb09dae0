/*
 * Library entity for a loop part, holding a diameter, a loop number and a set of arc-point counts.
 * New instances take their diameter and loop number from static defaults. Saving writes the base
 * data first and then the arc points as one serialized chunk. Loading reverses this, and replaces
 * the arc points only when the base load succeeded and the chunk holds data.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.LibEntities.Entities;

public class Loop : LeadingPart
{
    private const string CHUNK_ARCPOINTS = "arcPoints";

    public const string TOP_CIRCLE = "top_circle";

    public const string BOTTOM_CIRCLE = "bottom_circle";

    public const string OUTLINE_CIRCLE = "outline_circle";

    /// <summary>
    /// These mutable statics are read only by the constructor, so changing them affects loops
    /// created afterwards, not existing ones.
    /// </summary>
    public static float DefaultDiameter = 0.040f;

    public static int DefaultLoopNumber = 1;

    private float _diameter;

    private int _loopNumber;

    /// <summary>
    /// Starts as an empty LoopArcPoints so ArcPoints is non-null even when nothing has been loaded;
    /// since ArcPoints has no setter, only Load replaces it.
    /// </summary>
    private LoopArcPoints _arcPoints;

    public Loop()
    {
        _arcPoints = new LoopArcPoints();
        _diameter = DefaultDiameter;
        _loopNumber = DefaultLoopNumber;
    }

    public float Diameter
    {
        get
        {
            return _diameter;
        }

        set
        {
            _diameter = value;
        }
    }

    public int LoopNumber
    {
        get
        {
            return _loopNumber;
        }

        set
        {
            _loopNumber = value;
        }
    }

    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.Loop;
        }
    }

    public LoopArcPoints ArcPoints
    {
        get
        {
            return _arcPoints;
        }
    }

    public override void Save(int fid, IStorage storageWrite)
    {
        base.Save(fid, storageWrite);

        byte[] array = FileManager.SerializeObject(_arcPoints);
        // With a null storage the chunk is skipped silently, though base.Save was still called
        // with that null.
        storageWrite?.StorageSaveImmediately(fid, CHUNK_ARCPOINTS, array, false);
    }

    public override bool Load(int fid, IStorageRead storage, ILibEntityLoadParameters parameters = null)
    {
        if (!base.Load(fid, storage, parameters))
        {
            return false;
        }

        // A missing or empty chunk leaves in place the arc points from the constructor or from an
        // earlier load.
        byte[] array = storage?.StorageGetDataBuffer(fid, CHUNK_ARCPOINTS, false);

        if (array != null && array.Length != 0)
        {
            // The stored object must deserialize to LoopArcPoints, otherwise the cast throws
            // InvalidCastException.
            var loopArcIn = (LoopArcPoints)FileManager.DeserializeObject(array);
            _arcPoints = loopArcIn;
        }

        // Returns true once the base load succeeded, whether or not arc points were found.
        return true;
    }

    public override bool IsNotCountable()
    {
        return false;
    }
}

/// <summary>
/// Four serialized counters for a loop's arc points, stored under short keys; the properties only
/// wrap the fields, with no range checks.
/// </summary>
[Serializable]
[SerializedClass("looparcpts")]
public class LoopArcPoints
{
    [Serialized("oapnb")]
    protected int _outerArcPointsNB;

    public int OuterArcPointsNB
    {
        get
        {
            return _outerArcPointsNB;
        }

        set
        {
            _outerArcPointsNB = value;
        }
    }

    [Serialized("iapnb")]
    protected int _innerArcPointsNB;

    public int InnerArcPointsNB
    {
        get
        {
            return _innerArcPointsNB;
        }

        set
        {
            _innerArcPointsNB = value;
        }
    }

    [Serialized("oapcd")]
    protected int _outerArcPointsCD;

    public int OuterArcPointsCD
    {
        get
        {
            return _outerArcPointsCD;
        }

        set
        {
            _outerArcPointsCD = value;
        }
    }

    [Serialized("iapcd")]
    protected int _innerArcPointsCD;

    public int InnerArcPointsCD
    {
        get
        {
            return _innerArcPointsCD;
        }

        set
        {
            _innerArcPointsCD = value;
        }
    }
}
