namespace QUADATO.Harness.Core.DataStructures {
  /**<summary>Dimensining visibility flags</summary>*/
  [System.Serializable] // stored in the workdesk settings ([Serialized("AdimVis")])
  public struct ADimVisibility {
    /** <summary>display bundle length as a default. </summary> */
    public bool Bundle;
    /** <summary>display wire length as a default.</summary> */
    public bool Wires;
    /** <summary>display length of terminated cables in some drawing modes.</summary> */
    public bool CablesRounded;
    /** <summary>display length of terminated cables in some drawing modes.</summary> */
    public bool CablesFlat;
  }
}
