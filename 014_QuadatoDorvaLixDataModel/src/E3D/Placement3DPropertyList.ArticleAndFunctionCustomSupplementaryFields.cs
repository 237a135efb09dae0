using System;
using System.ComponentModel;

namespace Quadato.DorvaLix.DataModel.E3D {
  ///<summary>
  /// 3D host part properties.
  ///</summary>
  public partial class Placement3DPropertyList : StorableObjectPropertyList {
    ///<summary>
    /// Article supplementary field 10
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10( int index, PropertyValue pv ) {
      // Article supplementary fields 10 to 20 use consecutive ids: id = 31112 + field number.
      // Field 10 gives 31122 and field 20 gives 31132. This method passes index to setProp as
      // given, so zero, negative or large values all reach setProp unchanged.
      setProp( ( AnyPropertyId ) 31122, index, pv );
    }
    ///<summary>
    /// Article supplementary field 10
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10 {
      // This property has a setter only, so code that reads it does not compile. Callers get an
      // obsolete warning and the member is hidden from editor completion in other assemblies, but
      // a write still reaches the same id as set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10.
      set {
        // Same id 31122 as the indexed setter above, without an index. If the id changes in one
        // place, it must change in the other as well, or the two routes write different
        // properties.
        setProp( ( AnyPropertyId ) 31122, value );
      }
    }
    ///<summary>
    /// Article supplementary field 11
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11( int index, PropertyValue pv ) {
      // Field 11: 31112 + 11 = 31123. Keep this id in step with the property setter below.
      setProp( ( AnyPropertyId ) 31123, index, pv );
    }
    ///<summary>
    /// Article supplementary field 11
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11 {
      set {
        // Writes the same id 31123 as set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11, without an
        // index.
        setProp( ( AnyPropertyId ) 31123, value );
      }
    }
    ///<summary>
    /// Article supplementary field 12
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31124, index, pv );
    }
    ///<summary>
    /// Article supplementary field 12
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12 {
      set {
        setProp( ( AnyPropertyId ) 31124, value );
      }
    }
    ///<summary>
    /// Article supplementary field 13
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31125, index, pv );
    }
    ///<summary>
    /// Article supplementary field 13
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13 {
      set {
        setProp( ( AnyPropertyId ) 31125, value );
      }
    }
    ///<summary>
    /// Article supplementary field 14
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31126, index, pv );
    }
    ///<summary>
    /// Article supplementary field 14
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14 {
      set {
        setProp( ( AnyPropertyId ) 31126, value );
      }
    }
    ///<summary>
    /// Article supplementary field 15
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15( int index, PropertyValue pv ) {
      // Field 15: 31112 + 15 = 31127, in the middle of the article block.
      setProp( ( AnyPropertyId ) 31127, index, pv );
    }
    ///<summary>
    /// Article supplementary field 15
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15 {
      set {
        setProp( ( AnyPropertyId ) 31127, value );
      }
    }
    ///<summary>
    /// Article supplementary field 16
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31128, index, pv );
    }
    ///<summary>
    /// Article supplementary field 16
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16 {
      set {
        setProp( ( AnyPropertyId ) 31128, value );
      }
    }
    ///<summary>
    /// Article supplementary field 17
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31129, index, pv );
    }
    ///<summary>
    /// Article supplementary field 17
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17 {
      set {
        setProp( ( AnyPropertyId ) 31129, value );
      }
    }
    ///<summary>
    /// Article supplementary field 18
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31130, index, pv );
    }
    ///<summary>
    /// Article supplementary field 18
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18 {
      set {
        setProp( ( AnyPropertyId ) 31130, value );
      }
    }
    ///<summary>
    /// Article supplementary field 19
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 31131, index, pv );
    }
    ///<summary>
    /// Article supplementary field 19
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19 {
      set {
        setProp( ( AnyPropertyId ) 31131, value );
      }
    }
    ///<summary>
    /// Article supplementary field 20
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20( int index, PropertyValue pv ) {
      // Field 20 ends the article block at 31132. The next id in this class, 31143 for the harness
      // name, does not follow the +1 step, so it cannot be derived from this block.
      setProp( ( AnyPropertyId ) 31132, index, pv );
    }
    ///<summary>
    /// Article supplementary field 20
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20 {
      set {
        setProp( ( AnyPropertyId ) 31132, value );
      }
    }
    ///<summary>
    /// Wiring Harness name
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_HARNESS_NAME( int index, PropertyValue pv ) {
      // The harness name id stands alone rather than in a numbered series. Its index is passed to
      // setProp unchecked, as with the other indexed setters.
      setProp( ( AnyPropertyId ) 31143, index, pv );
    }
    ///<summary>
    /// Wiring Harness name
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public PropertyValue HARNESS_NAME {
      // Unlike the supplementary fields, this setter has no Obsolete or EditorBrowsable attribute,
      // so it stays visible and raises no warning. It is write-only like the other properties here
      // and uses the same id 31143 as set_HARNESS_NAME.
      set {
        setProp( ( AnyPropertyId ) 31143, value );
      }
    }
    ///<summary>
    /// Manually specify cable wires used count
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_CABLE_COUNTOFUSEDWIRES_MANUAL( int index, PropertyValue pv ) {
      // The manual used-wire count is declared with standard type Text, like every other entry
      // here. This method hands pv to setProp as given and does no parsing or range check of the
      // count.
      setProp( ( AnyPropertyId ) 35109, index, pv );
    }
    ///<summary>
    /// Manually specify cable wires used count
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public PropertyValue CABLE_COUNTOFUSEDWIRES_MANUAL {
      // Not marked obsolete, so this property stays visible for writing the manual count without
      // an index. It uses the same id 35109 as set_CABLE_COUNTOFUSEDWIRES_MANUAL.
      set {
        setProp( ( AnyPropertyId ) 35109, value );
      }
    }
    ///<summary>
    /// Supplementary field 01
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD01( int index, PropertyValue pv ) {
      // Supplementary fields 01 to 43 use id = 40200 + field number. Field 01 gives 40201 and
      // field 43 gives 40243, so the two digits in the name are the last two digits of the id. A
      // new field must keep the name and the id in step.
      setProp( ( AnyPropertyId ) 40201, index, pv );
    }
    ///<summary>
    /// Supplementary field 01
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD01 {
      // The attribute message points callers to access by identifying name. The indexed method
      // set_FUNC_CUSTOM_SUPPLEMENTARYFIELD01 has neither attribute, so calling it raises no
      // warning.
      set {
        // Writes the same id 40201 as the indexed setter, without an index.
        setProp( ( AnyPropertyId ) 40201, value );
      }
    }
    ///<summary>
    /// Supplementary field 02
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD02( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40202, index, pv );
    }
    ///<summary>
    /// Supplementary field 02
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD02 {
      set {
        setProp( ( AnyPropertyId ) 40202, value );
      }
    }
    ///<summary>
    /// Supplementary field 03
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD03( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40203, index, pv );
    }
    ///<summary>
    /// Supplementary field 03
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD03 {
      set {
        setProp( ( AnyPropertyId ) 40203, value );
      }
    }
    ///<summary>
    /// Supplementary field 04
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD04( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40204, index, pv );
    }
    ///<summary>
    /// Supplementary field 04
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD04 {
      set {
        setProp( ( AnyPropertyId ) 40204, value );
      }
    }
    ///<summary>
    /// Supplementary field 05
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD05( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40205, index, pv );
    }
    ///<summary>
    /// Supplementary field 05
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD05 {
      set {
        setProp( ( AnyPropertyId ) 40205, value );
      }
    }
    ///<summary>
    /// Supplementary field 06
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD06( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40206, index, pv );
    }
    ///<summary>
    /// Supplementary field 06
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD06 {
      set {
        setProp( ( AnyPropertyId ) 40206, value );
      }
    }
    ///<summary>
    /// Supplementary field 07
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD07( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40207, index, pv );
    }
    ///<summary>
    /// Supplementary field 07
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD07 {
      set {
        setProp( ( AnyPropertyId ) 40207, value );
      }
    }
    ///<summary>
    /// Supplementary field 08
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD08( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40208, index, pv );
    }
    ///<summary>
    /// Supplementary field 08
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD08 {
      set {
        setProp( ( AnyPropertyId ) 40208, value );
      }
    }
    ///<summary>
    /// Supplementary field 09
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD09( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40209, index, pv );
    }
    ///<summary>
    /// Supplementary field 09
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD09 {
      set {
        setProp( ( AnyPropertyId ) 40209, value );
      }
    }
    ///<summary>
    /// Supplementary field 10
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD10( int index, PropertyValue pv ) {
      // Field 10: 40200 + 10 = 40210. Article field 10 uses 31122, so fields with the same number
      // in the two series never share an id.
      setProp( ( AnyPropertyId ) 40210, index, pv );
    }
    ///<summary>
    /// Supplementary field 10
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD10 {
      set {
        // Same id 40210 as set_FUNC_CUSTOM_SUPPLEMENTARYFIELD10.
        setProp( ( AnyPropertyId ) 40210, value );
      }
    }
    ///<summary>
    /// Supplementary field 11
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD11( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40211, index, pv );
    }
    ///<summary>
    /// Supplementary field 11
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD11 {
      set {
        setProp( ( AnyPropertyId ) 40211, value );
      }
    }
    ///<summary>
    /// Supplementary field 12
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD12( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40212, index, pv );
    }
    ///<summary>
    /// Supplementary field 12
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD12 {
      set {
        setProp( ( AnyPropertyId ) 40212, value );
      }
    }
    ///<summary>
    /// Supplementary field 13
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD13( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40213, index, pv );
    }
    ///<summary>
    /// Supplementary field 13
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD13 {
      set {
        setProp( ( AnyPropertyId ) 40213, value );
      }
    }
    ///<summary>
    /// Supplementary field 14
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD14( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40214, index, pv );
    }
    ///<summary>
    /// Supplementary field 14
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD14 {
      set {
        setProp( ( AnyPropertyId ) 40214, value );
      }
    }
    ///<summary>
    /// Supplementary field 15
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD15( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40215, index, pv );
    }
    ///<summary>
    /// Supplementary field 15
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD15 {
      set {
        setProp( ( AnyPropertyId ) 40215, value );
      }
    }
    ///<summary>
    /// Supplementary field 16
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD16( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40216, index, pv );
    }
    ///<summary>
    /// Supplementary field 16
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD16 {
      set {
        setProp( ( AnyPropertyId ) 40216, value );
      }
    }
    ///<summary>
    /// Supplementary field 17
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD17( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40217, index, pv );
    }
    ///<summary>
    /// Supplementary field 17
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD17 {
      set {
        setProp( ( AnyPropertyId ) 40217, value );
      }
    }
    ///<summary>
    /// Supplementary field 18
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD18( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40218, index, pv );
    }
    ///<summary>
    /// Supplementary field 18
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD18 {
      set {
        setProp( ( AnyPropertyId ) 40218, value );
      }
    }
    ///<summary>
    /// Supplementary field 19
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD19( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40219, index, pv );
    }
    ///<summary>
    /// Supplementary field 19
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD19 {
      set {
        setProp( ( AnyPropertyId ) 40219, value );
      }
    }
    ///<summary>
    /// Supplementary field 20
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD20( int index, PropertyValue pv ) {
      // Field 20: 40200 + 20 = 40220. Article field 20 uses 31132, so the same number in the two
      // series again maps to different ids.
      setProp( ( AnyPropertyId ) 40220, index, pv );
    }
    ///<summary>
    /// Supplementary field 20
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD20 {
      set {
        setProp( ( AnyPropertyId ) 40220, value );
      }
    }
    ///<summary>
    /// Supplementary field 21
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD21( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40221, index, pv );
    }
    ///<summary>
    /// Supplementary field 21
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD21 {
      set {
        setProp( ( AnyPropertyId ) 40221, value );
      }
    }
    ///<summary>
    /// Supplementary field 22
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD22( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40222, index, pv );
    }
    ///<summary>
    /// Supplementary field 22
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD22 {
      set {
        setProp( ( AnyPropertyId ) 40222, value );
      }
    }
    ///<summary>
    /// Supplementary field 23
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD23( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40223, index, pv );
    }
    ///<summary>
    /// Supplementary field 23
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD23 {
      set {
        setProp( ( AnyPropertyId ) 40223, value );
      }
    }
    ///<summary>
    /// Supplementary field 24
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD24( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40224, index, pv );
    }
    ///<summary>
    /// Supplementary field 24
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD24 {
      set {
        setProp( ( AnyPropertyId ) 40224, value );
      }
    }
    ///<summary>
    /// Supplementary field 25
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD25( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40225, index, pv );
    }
    ///<summary>
    /// Supplementary field 25
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD25 {
      set {
        setProp( ( AnyPropertyId ) 40225, value );
      }
    }
    ///<summary>
    /// Supplementary field 26
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD26( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40226, index, pv );
    }
    ///<summary>
    /// Supplementary field 26
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD26 {
      set {
        setProp( ( AnyPropertyId ) 40226, value );
      }
    }
    ///<summary>
    /// Supplementary field 27
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD27( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40227, index, pv );
    }
    ///<summary>
    /// Supplementary field 27
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD27 {
      set {
        setProp( ( AnyPropertyId ) 40227, value );
      }
    }
    ///<summary>
    /// Supplementary field 28
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD28( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40228, index, pv );
    }
    ///<summary>
    /// Supplementary field 28
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD28 {
      set {
        setProp( ( AnyPropertyId ) 40228, value );
      }
    }
    ///<summary>
    /// Supplementary field 29
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD29( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40229, index, pv );
    }
    ///<summary>
    /// Supplementary field 29
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD29 {
      set {
        setProp( ( AnyPropertyId ) 40229, value );
      }
    }
    ///<summary>
    /// Supplementary field 30
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD30( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40230, index, pv );
    }
    ///<summary>
    /// Supplementary field 30
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD30 {
      set {
        setProp( ( AnyPropertyId ) 40230, value );
      }
    }
    ///<summary>
    /// Supplementary field 31
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD31( int index, PropertyValue pv ) {
      // Field 31: 40200 + 31 = 40231.
      setProp( ( AnyPropertyId ) 40231, index, pv );
    }
    ///<summary>
    /// Supplementary field 31
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD31 {
      set {
        setProp( ( AnyPropertyId ) 40231, value );
      }
    }
    ///<summary>
    /// Supplementary field 32
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD32( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40232, index, pv );
    }
    ///<summary>
    /// Supplementary field 32
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD32 {
      set {
        setProp( ( AnyPropertyId ) 40232, value );
      }
    }
    ///<summary>
    /// Supplementary field 33
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD33( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40233, index, pv );
    }
    ///<summary>
    /// Supplementary field 33
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD33 {
      set {
        setProp( ( AnyPropertyId ) 40233, value );
      }
    }
    ///<summary>
    /// Supplementary field 34
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD34( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40234, index, pv );
    }
    ///<summary>
    /// Supplementary field 34
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD34 {
      set {
        setProp( ( AnyPropertyId ) 40234, value );
      }
    }
    ///<summary>
    /// Supplementary field 35
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD35( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40235, index, pv );
    }
    ///<summary>
    /// Supplementary field 35
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD35 {
      set {
        setProp( ( AnyPropertyId ) 40235, value );
      }
    }
    ///<summary>
    /// Supplementary field 36
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD36( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40236, index, pv );
    }
    ///<summary>
    /// Supplementary field 36
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD36 {
      set {
        setProp( ( AnyPropertyId ) 40236, value );
      }
    }
    ///<summary>
    /// Supplementary field 37
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD37( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40237, index, pv );
    }
    ///<summary>
    /// Supplementary field 37
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD37 {
      set {
        setProp( ( AnyPropertyId ) 40237, value );
      }
    }
    ///<summary>
    /// Supplementary field 38
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD38( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40238, index, pv );
    }
    ///<summary>
    /// Supplementary field 38
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD38 {
      set {
        setProp( ( AnyPropertyId ) 40238, value );
      }
    }
    ///<summary>
    /// Supplementary field 39
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD39( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40239, index, pv );
    }
    ///<summary>
    /// Supplementary field 39
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD39 {
      set {
        setProp( ( AnyPropertyId ) 40239, value );
      }
    }
    ///<summary>
    /// Supplementary field 40
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD40( int index, PropertyValue pv ) {
      // Field 40: 40200 + 40 = 40240. The step stays +1 beyond field 20, where the article series
      // stops.
      setProp( ( AnyPropertyId ) 40240, index, pv );
    }
    ///<summary>
    /// Supplementary field 40
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD40 {
      set {
        setProp( ( AnyPropertyId ) 40240, value );
      }
    }
    ///<summary>
    /// Supplementary field 41
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD41( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40241, index, pv );
    }
    ///<summary>
    /// Supplementary field 41
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD41 {
      set {
        setProp( ( AnyPropertyId ) 40241, value );
      }
    }
    ///<summary>
    /// Supplementary field 42
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD42( int index, PropertyValue pv ) {
      setProp( ( AnyPropertyId ) 40242, index, pv );
    }
    ///<summary>
    /// Supplementary field 42
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    [Obsolete( "Please access user-defined properties by identifying name." )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public PropertyValue FUNC_CUSTOM_SUPPLEMENTARYFIELD42 {
      set {
        setProp( ( AnyPropertyId ) 40242, value );
      }
    }
    ///<summary>
    /// Supplementary field 43
    ///</summary>
    ///<property name = "value">The property value.</property>
    ///<value>Standard type: Text</value>
    public void set_FUNC_CUSTOM_SUPPLEMENTARYFIELD43( int index, PropertyValue pv ) {
      // Field 43: 40200 + 43 = 40243, the highest id written by this class.
      setProp( ( AnyPropertyId ) 40243, index, pv );
    }
  }
}
