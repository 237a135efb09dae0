namespace QUADATO.Harness.Core.Compatibility.Before_HpD_23 {
    /**
    <summary>Drawing quality</summary>
    */

    public enum Quality {
        ///<summary>Worst quality - fastest to draw. The backdrops are not drawn but only depth information is updated</summary>
        Worst = 20,
        ///<summary>Low quality - fast to draw. The image frame cannot be dragged along the scene axes</summary>
        Low = 50,
        ///<summary>Regular verison. The backdrops can be dragged</summary>
        Standard = 100,
        ///<summary>High quality - slow to draw, the backdrops can be turned off/on in the scene</summary>
        High = 200,
        ///<summary>Best quality - slowest to draw, the backdrops can be turned off/on in the scene</summary>
        Best = 500,
    }
}
