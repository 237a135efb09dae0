namespace QUADATO.Harness.Core
{
    /**
   <summary>Wire rounding in mm</summary>
  */

    public enum WireRounding
    {
        ///<summary>Unspecified or no rounding</summary>
        WR_NONE = 0,
        ///<summary>wire crossings to 5 decimal places (0.5 mm)</summary>
        WR_0_5 = 5,
        ///<summary>wire crossings to 4 decimal places (1mm)</summary>
        WR_1 = 10,
        ///<summary>wire crossings to 3 decimal places (2mm)</summary>
        WR_2 = 20,
        ///<summary>wire crossings to 2 decimal places (5mm)</summary>
        WR_5 = 50,
        ///<summary>wire crossings to 1 decimal places (10mm)</summary>
        WR_10 = 100,
        ///<summary>wire crossings to integral mm (100mm)</summary>
        WR_100 = 1000,

    }
}
