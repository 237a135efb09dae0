namespace Quadato.DorvaLix.DataModel {
	/// <summary>
	/// Gives write access to the properties of a connection.
	/// </summary>
	/// <seealso cref="T:Quadato.DorvaLix.DataModel.Connection" />
	public class ConnectionPropertyList : global::Quadato.DorvaLix.DataModel.StorableObjectPropertyList {
		public ConnectionPropertyList(StorableObject obj) : base(obj)
		{
		}

		public ConnectionPropertyList()
		{
		}

		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PLANT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PLANT {
			set {
				// Every member of this class is write-only and passes a fixed numeric id to
				// setProp. Changing a number silently redirects writes to another stored property,
				// so each id must match the field named in its summary. Plant designations use a
				// block that the location, functional assignment, place of installation,
				// user-defined and product blocks repeat. The base is 1100, and sublevel n is base
				// + n, so SUBPLANT1 to SUBPLANT9 are 1101 to 1109.
				setProp(1100, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT1 {
			set {
				setProp(1101, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT2 {
			set {
				setProp(1102, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT3 {
			set {
				setProp(1103, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT4 {
			set {
				setProp(1104, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT5 {
			set {
				setProp(1105, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT6 {
			set {
				setProp(1106, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT7 {
			set {
				setProp(1107, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT8 {
			set {
				setProp(1108, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT9 {
			set {
				setProp(1109, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPLANT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPLANT {
			set {
				// Full forms sit at base + 20 and base + 21, here 1120 and 1121, with leading
				// parts at base + 22 (1122).
				setProp(1120, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBPLANT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBPLANT {
			set {
				setProp(1121, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PLANT_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PLANT_LEADINGPARTS {
			set {
				setProp(1122, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PLANT_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PLANT_DESCR {
			set {
				// Descriptions sit at base + 30 + n. Here PLANT_DESCR is 1130 and SUBPLANT9_DESCR
				// is 1130 + 9 = 1139.
				setProp(1130, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT1_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT1_DESCR {
			set {
				setProp(1131, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT2_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT2_DESCR {
			set {
				setProp(1132, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT3_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT3_DESCR {
			set {
				setProp(1133, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT4_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT4_DESCR {
			set {
				setProp(1134, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT5_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT5_DESCR {
			set {
				setProp(1135, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT6_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT6_DESCR {
			set {
				setProp(1136, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT7_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT7_DESCR {
			set {
				setProp(1137, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT8_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT8_DESCR {
			set {
				setProp(1138, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLANT9_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLANT9_DESCR {
			set {
				setProp(1139, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPLANT_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPLANT_WITHPREFIX {
			set {
				// The with-prefix form is base + 40 (1140), and the full description is base + 50
				// (1150).
				setProp(1140, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPLANT_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPLANT_DESCR {
			set {
				setProp(1150, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_LOCATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_LOCATION {
			set {
				// Same layout with base 1200. For example, SUBLOCATION4 is 1200 + 4 = 1204 and
				// SUBLOCATION4_DESCR is 1200 + 30 + 4 = 1234.
				setProp(1200, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION1 {
			set {
				setProp(1201, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION2 {
			set {
				setProp(1202, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION3 {
			set {
				setProp(1203, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION4 {
			set {
				setProp(1204, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION5 {
			set {
				setProp(1205, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION6 {
			set {
				setProp(1206, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION7 {
			set {
				setProp(1207, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION8 {
			set {
				setProp(1208, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION9 {
			set {
				setProp(1209, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLLOCATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLLOCATION {
			set {
				setProp(1220, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBLOCATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBLOCATION {
			set {
				setProp(1221, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_LOCATION_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_LOCATION_LEADINGPARTS {
			set {
				setProp(1222, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_LOCATION_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_LOCATION_DESCR {
			set {
				setProp(1230, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION1_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION1_DESCR {
			set {
				setProp(1231, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION2_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION2_DESCR {
			set {
				setProp(1232, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION3_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION3_DESCR {
			set {
				setProp(1233, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION4_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION4_DESCR {
			set {
				setProp(1234, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION5_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION5_DESCR {
			set {
				setProp(1235, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION6_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION6_DESCR {
			set {
				setProp(1236, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION7_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION7_DESCR {
			set {
				setProp(1237, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION8_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION8_DESCR {
			set {
				setProp(1238, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBLOCATION9_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBLOCATION9_DESCR {
			set {
				setProp(1239, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLLOCATION_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLLOCATION_WITHPREFIX {
			set {
				setProp(1240, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLLOCATION_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLLOCATION_DESCR {
			set {
				setProp(1250, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FUNCTIONALASSIGNMENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT {
			set {
				// Same layout with base 1300. The full form is 1320 and the full description is
				// 1350.
				setProp(1300, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1 {
			set {
				setProp(1301, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2 {
			set {
				setProp(1302, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3 {
			set {
				setProp(1303, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4 {
			set {
				setProp(1304, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5 {
			set {
				setProp(1305, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6 {
			set {
				setProp(1306, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7 {
			set {
				setProp(1307, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8 {
			set {
				setProp(1308, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9 {
			set {
				setProp(1309, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLFUNCTIONALASSIGNMENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT {
			set {
				setProp(1320, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBFUNCTIONALASSIGNMENT {
			set {
				setProp(1321, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_LEADINGPARTS {
			set {
				setProp(1322, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FUNCTIONALASSIGNMENT_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FUNCTIONALASSIGNMENT_DESCR {
			set {
				setProp(1330, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT1_DESCR {
			set {
				setProp(1331, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT2_DESCR {
			set {
				setProp(1332, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT3_DESCR {
			set {
				setProp(1333, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT4_DESCR {
			set {
				setProp(1334, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT5_DESCR {
			set {
				setProp(1335, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT6_DESCR {
			set {
				setProp(1336, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT7_DESCR {
			set {
				setProp(1337, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT8_DESCR {
			set {
				setProp(1338, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBFUNCTIONALASSIGNMENT9_DESCR {
			set {
				setProp(1339, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_WITHPREFIX {
			set {
				setProp(1340, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLFUNCTIONALASSIGNMENT_DESCR {
			set {
				setProp(1350, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PLACEOFINSTALLATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PLACEOFINSTALLATION {
			set {
				// Same layout with base 1400. For example, SUBPLACEOFINSTALLATION2_DESCR is 1400 +
				// 30 + 2 = 1432.
				setProp(1400, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1 {
			set {
				setProp(1401, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2 {
			set {
				setProp(1402, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3 {
			set {
				setProp(1403, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4 {
			set {
				setProp(1404, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5 {
			set {
				setProp(1405, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6 {
			set {
				setProp(1406, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7 {
			set {
				setProp(1407, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8 {
			set {
				setProp(1408, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9 {
			set {
				setProp(1409, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPLACEOFINSTALLATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION {
			set {
				setProp(1420, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBPLACEOFINSTALLATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBPLACEOFINSTALLATION {
			set {
				setProp(1421, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PLACEOFINSTALLATION_LEADINGPARTS {
			set {
				setProp(1422, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PLACEOFINSTALLATION_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PLACEOFINSTALLATION_DESCR {
			set {
				setProp(1430, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION1_DESCR {
			set {
				setProp(1431, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION2_DESCR {
			set {
				setProp(1432, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION3_DESCR {
			set {
				setProp(1433, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION4_DESCR {
			set {
				setProp(1434, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION5_DESCR {
			set {
				setProp(1435, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION6_DESCR {
			set {
				setProp(1436, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION7_DESCR {
			set {
				setProp(1437, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION8_DESCR {
			set {
				setProp(1438, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPLACEOFINSTALLATION9_DESCR {
			set {
				setProp(1439, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_WITHPREFIX {
			set {
				setProp(1440, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPLACEOFINSTALLATION_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPLACEOFINSTALLATION_DESCR {
			set {
				setProp(1450, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED {
			set {
				// Same layout with base 1600. The 1500 block is skipped in this class.
				setProp(1600, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB1 {
			set {
				setProp(1601, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB2 {
			set {
				setProp(1602, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB3 {
			set {
				setProp(1603, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB4 {
			set {
				setProp(1604, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB5 {
			set {
				setProp(1605, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB6 {
			set {
				setProp(1606, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB7 {
			set {
				setProp(1607, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB8 {
			set {
				setProp(1608, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB9 {
			set {
				setProp(1609, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLUSERDEFINED" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLUSERDEFINED {
			set {
				setProp(1620, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBUSERDEFINED" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBUSERDEFINED {
			set {
				setProp(1621, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_LEADINGPARTS {
			set {
				setProp(1622, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_DESCR {
			set {
				setProp(1630, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB1_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB1_DESCR {
			set {
				setProp(1631, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB2_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB2_DESCR {
			set {
				setProp(1632, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB3_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB3_DESCR {
			set {
				setProp(1633, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB4_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB4_DESCR {
			set {
				setProp(1634, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB5_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB5_DESCR {
			set {
				setProp(1635, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB6_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB6_DESCR {
			set {
				setProp(1636, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB7_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB7_DESCR {
			set {
				setProp(1637, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB8_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB8_DESCR {
			set {
				setProp(1638, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_USERDEFINED_SUB9_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_USERDEFINED_SUB9_DESCR {
			set {
				setProp(1639, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLUSERDEFINED_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLUSERDEFINED_WITHPREFIX {
			set {
				setProp(1640, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLUSERDEFINED_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLUSERDEFINED_DESCR {
			set {
				setProp(1650, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_INSTALLATIONNUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_INSTALLATIONNUMBER {
			set {
				// The installation-number block uses base 1700 but has no sublevels 1701–1709 or
				// per-sublevel descriptions. Only the offsets 0, 20, 21, 22, 30, 40 and 50 are
				// used.
				setProp(1700, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLINSTALLATIONNUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER {
			set {
				setProp(1720, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBINSTALLATIONNUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBINSTALLATIONNUMBER {
			set {
				setProp(1721, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_INSTALLATIONNUMBER_LEADINGPARTS {
			set {
				setProp(1722, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_INSTALLATIONNUMBER_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_INSTALLATIONNUMBER_DESCR {
			set {
				setProp(1730, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_WITHPREFIX {
			set {
				setProp(1740, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLINSTALLATIONNUMBER_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLINSTALLATIONNUMBER_DESCR {
			set {
				setProp(1750, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PRODUCT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PRODUCT {
			set {
				// Same full layout with base 1800. SUBPRODUCT9 is 1809 and FULLPRODUCT_DESCR is
				// 1850.
				setProp(1800, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT1 {
			set {
				setProp(1801, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT2 {
			set {
				setProp(1802, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT3 {
			set {
				setProp(1803, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT4 {
			set {
				setProp(1804, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT5 {
			set {
				setProp(1805, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT6 {
			set {
				setProp(1806, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT7 {
			set {
				setProp(1807, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT8 {
			set {
				setProp(1808, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT9 {
			set {
				setProp(1809, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPRODUCT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPRODUCT {
			set {
				setProp(1820, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLSUBPRODUCT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLSUBPRODUCT {
			set {
				setProp(1821, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PRODUCT_LEADINGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PRODUCT_LEADINGPARTS {
			set {
				setProp(1822, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_PRODUCT_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_PRODUCT_DESCR {
			set {
				setProp(1830, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT1_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT1_DESCR {
			set {
				setProp(1831, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT2_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT2_DESCR {
			set {
				setProp(1832, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT3_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT3_DESCR {
			set {
				setProp(1833, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT4_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT4_DESCR {
			set {
				setProp(1834, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT5_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT5_DESCR {
			set {
				setProp(1835, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT6_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT6_DESCR {
			set {
				setProp(1836, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT7_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT7_DESCR {
			set {
				setProp(1837, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT8_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT8_DESCR {
			set {
				setProp(1838, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_SUBPRODUCT9_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_SUBPRODUCT9_DESCR {
			set {
				setProp(1839, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPRODUCT_WITHPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPRODUCT_WITHPREFIX {
			set {
				setProp(1840, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.DESIGNATION_FULLPRODUCT_DESCR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue DESIGNATION_FULLPRODUCT_DESCR {
			set {
				setProp(1850, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.WRITEPROTECTED" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue WRITEPROTECTED {
			set {
				setProp(3014, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.WRITEPROTECTED_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue WRITEPROTECTED_AUTOMATIC {
			set {
				setProp(3015, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.INSTANCE_REVISIONMARKER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISIONMARKER {
			set {
				setProp(10152, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.INSTANCE_REVISIONID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISIONID {
			set {
				setProp(10153, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.INSTANCE_REVISIONID_NR" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("This property is for internal use only.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_REVISIONID_NR {
			set {
				// Marked obsolete with error set to false. Using it compiles with a warning only,
				// and EditorBrowsable hides it from completion lists.
				setProp(10170, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.INSTANCE_FULLPLACEMENTLOCATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_FULLPLACEMENTLOCATION {
			set {
				setProp(19007, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.INSTANCE_TYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue INSTANCE_TYPE {
			set {
				setProp(19021, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.STRANDCONNECTOR_DESIGNATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue STRANDCONNECTOR_DESIGNATION {
			set {
				setProp(19070, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_IDENTNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_IDENTNAME {
			set {
				// The function ids from 20000 upward are not contiguous. Each setter names its id
				// explicitly, so a gap must not be closed by renumbering.
				setProp(20000, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_FULLNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_FULLNAME {
			set {
				setProp(20001, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_MAIN" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_MAIN {
			set {
				setProp(20003, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_NESTED" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_NESTED {
			set {
				setProp(20004, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_IDENTDEVICETAG" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_IDENTDEVICETAG {
			set {
				setProp(20005, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_FULLDEVICETAG" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_FULLDEVICETAG {
			set {
				setProp(20006, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES {
			set {
				setProp(20008, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_FULL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_FULL {
			set {
				setProp(20009, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_PREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_PREFIX {
			set {
				setProp(20012, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CODE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CODE {
			set {
				setProp(20013, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_COUNTER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_COUNTER {
			set {
				setProp(20014, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_SUFFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_SUFFIX {
			set {
				setProp(20015, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_NESTEDPREFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_NESTEDPREFIX {
			set {
				setProp(20016, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_NESTEDCODE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_NESTEDCODE {
			set {
				setProp(20017, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_NESTEDCOUNTER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_NESTEDCOUNTER {
			set {
				setProp(20018, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_NESTEDSUFFIX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_NESTEDSUFFIX {
			set {
				setProp(20019, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_ONLYSTRUCTURES" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_ONLYSTRUCTURES {
			set {
				setProp(20020, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_GRAVINGTEXT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_GRAVINGTEXT {
			set {
				setProp(20025, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_COMPONENTTYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_COMPONENTTYPE {
			set {
				setProp(20026, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ADDITIONALIDENTIFYINGNAMEPART" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ADDITIONALIDENTIFYINGNAMEPART {
			set {
				setProp(20032, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_COMMENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_COMMENT {
			set {
				setProp(20045, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_FULLCONNECTIONDESTINATIONNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_FULLCONNECTIONDESTINATIONNAME {
			set {
				setProp(20048, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_FULLNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_FULLNAME {
			set {
				setProp(20058, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION {
			set {
				setProp(20069, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CONNECTIONDESTINATIONNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CONNECTIONDESTINATIONNAME {
			set {
				setProp(20077, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CATEGORY_REGION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CATEGORY_REGION {
			set {
				setProp(20088, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_IDENTNAMEPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_IDENTNAMEPARTS {
			set {
				setProp(20095, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_IDENTDEVICETAGPARTS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_IDENTDEVICETAGPARTS {
			set {
				setProp(20096, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTNR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTNR {
			set {
				setProp(20100, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_VARIANT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_VARIANT {
			set {
				setProp(20101, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_COUNT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_COUNT {
			set {
				setProp(20102, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTTYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTTYPE {
			set {
				setProp(20103, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_SUPPRESSINPARTSLIST" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_SUPPRESSINPARTSLIST {
			set {
				setProp(20105, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_SINGLE_LINE_FUNCTION_COUNT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_SINGLE_LINE_FUNCTION_COUNT {
			set {
				setProp(20110, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CATEGORY" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CATEGORY {
			set {
				setProp(20115, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_GROUP" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_GROUP {
			set {
				setProp(20116, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DESC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DESC {
			set {
				setProp(20117, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_TYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_TYPE {
			set {
				setProp(20121, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_PAGECOUNTER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_PAGECOUNTER {
			set {
				// The DT field group runs from 20150 to 20160, and the DT2 group repeats it at +20
				// (20170 to 20180). For example, DT_ROW is 20153 and DT2_ROW is 20173.
				setProp(20150, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_PAGESUBCOUNTER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_PAGESUBCOUNTER {
			set {
				setProp(20151, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_COLUMN" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_COLUMN {
			set {
				setProp(20152, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_ROW" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_ROW {
			set {
				setProp(20153, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_SECTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_SECTION {
			set {
				setProp(20154, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_FUNCTIONCODE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_FUNCTIONCODE {
			set {
				setProp(20155, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_SUPPLEMENTARYFIELD01" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_SUPPLEMENTARYFIELD01 {
			set {
				setProp(20156, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_SUPPLEMENTARYFIELD02" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_SUPPLEMENTARYFIELD02 {
			set {
				setProp(20157, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_SUPPLEMENTARYFIELD03" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_SUPPLEMENTARYFIELD03 {
			set {
				setProp(20158, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_SUPPLEMENTARYFIELD04" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_SUPPLEMENTARYFIELD04 {
			set {
				setProp(20159, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT_SUPPLEMENTARYFIELD05" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT_SUPPLEMENTARYFIELD05 {
			set {
				setProp(20160, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_PAGECOUNTER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_PAGECOUNTER {
			set {
				setProp(20170, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_PAGESUBCOUNTER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_PAGESUBCOUNTER {
			set {
				setProp(20171, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_COLUMN" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_COLUMN {
			set {
				setProp(20172, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_ROW" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_ROW {
			set {
				setProp(20173, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_SECTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_SECTION {
			set {
				setProp(20174, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_FUNCTIONCODE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_FUNCTIONCODE {
			set {
				setProp(20175, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_SUPPLEMENTARYFIELD01" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD01 {
			set {
				setProp(20176, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_SUPPLEMENTARYFIELD02" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD02 {
			set {
				setProp(20177, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_SUPPLEMENTARYFIELD03" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD03 {
			set {
				setProp(20178, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_SUPPLEMENTARYFIELD04" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD04 {
			set {
				setProp(20179, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DT2_SUPPLEMENTARYFIELD05" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DT2_SUPPLEMENTARYFIELD05 {
			set {
				setProp(20180, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNCTION_MESSAGETEXT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_MESSAGETEXT {
			set {
				setProp(20185, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED {
			set {
				setProp(20186, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CATEGORY_GROUP_ID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CATEGORY_GROUP_ID {
			set {
				setProp(20188, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 {
			set {
				// External documents 1 to 3 are 20190 to 20192, but 4 to 20 resume at 20263 to
				// 20279. The numbering is not one run.
				setProp(20190, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 {
			set {
				setProp(20191, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 {
			set {
				setProp(20192, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_DESCR1" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_DESCR1 {
			set {
				setProp(20193, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_DESCR2" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_DESCR2 {
			set {
				setProp(20194, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_TYPENOTATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_TYPENOTATION {
			set {
				setProp(20200, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_BLOCK_VALUE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_BLOCK_VALUE {
			set {
				setProp(20201, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_DESCR3" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_DESCR3 {
			set {
				setProp(20203, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNCTION_TEMPLATE_INFO" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("This property is for internal use only.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_TEMPLATE_INFO {
			set {
				// Obsolete with error set to false and hidden from the editor. Callers get only a
				// compiler warning.
				setProp(20210, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_MAIN_WITHSEPARATOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_MAIN_WITHSEPARATOR {
			set {
				setProp(20211, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_NESTED_WITHSEPARATOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_NESTED_WITHSEPARATOR {
			set {
				setProp(20212, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_FULL_WITHSEPARATOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_FULL_WITHSEPARATOR {
			set {
				setProp(20213, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR {
			set {
				setProp(20214, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_IDENTDEVICETAGWITHOUTSTRUCTURES_WITHSEPARATOR {
			set {
				setProp(20215, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CABLING_PATH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CABLING_PATH {
			set {
				setProp(20237, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_BYLEVEL" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_BYLEVEL {
			set {
				setProp(20244, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CABLING_STRUCTURE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CABLING_STRUCTURE {
			set {
				setProp(20245, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_4" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_4 {
			set {
				// Document n for n from 4 to 20 is at 20259 + n. For example, document 4 is 20263
				// and document 20 is 20279.
				setProp(20263, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_5" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_5 {
			set {
				setProp(20264, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_6" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_6 {
			set {
				setProp(20265, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_7" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_7 {
			set {
				setProp(20266, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_8" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_8 {
			set {
				setProp(20267, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_9" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_9 {
			set {
				setProp(20268, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_10" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_10 {
			set {
				setProp(20269, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_11" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_11 {
			set {
				setProp(20270, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_12" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_12 {
			set {
				setProp(20271, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_13" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_13 {
			set {
				setProp(20272, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_14" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_14 {
			set {
				setProp(20273, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_15" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_15 {
			set {
				setProp(20274, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_16" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_16 {
			set {
				setProp(20275, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_17" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_17 {
			set {
				setProp(20276, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_18" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_18 {
			set {
				setProp(20277, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_19" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_19 {
			set {
				setProp(20278, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_DOCUMENT_20" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_20 {
			set {
				setProp(20279, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CONSTRUCTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CONSTRUCTION {
			set {
				setProp(20284, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETYPE_MANUAL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETYPE_MANUAL {
			set {
				setProp(20294, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_USED_SAFETYRELATEDVALUE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_USED_SAFETYRELATEDVALUE {
			set {
				setProp(20307, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CRAFTCODE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CRAFTCODE {
			set {
				setProp(20316, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CIRCUITNUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CIRCUITNUMBER {
			set {
				setProp(20317, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_COMPONENTNUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_COMPONENTNUMBER {
			set {
				setProp(20318, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_MAINNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_MAINNAME {
			set {
				setProp(20335, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_NESTEDNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_NESTEDNAME {
			set {
				setProp(20336, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_DEVICETAG_BYLEVEL_NAME" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_BYLEVEL_NAME {
			set {
				setProp(20337, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CABLING_DUCT_TYPES" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CABLING_DUCT_TYPES {
			set {
				setProp(20344, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_HARNESSPROD_GUID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_HARNESSPROD_GUID {
			set {
				setProp(20358, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_MODULE_ID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_MODULE_ID {
			set {
				setProp(20359, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNCTION_TEMPLATE_DESCRIPTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_TEMPLATE_DESCRIPTION {
			set {
				setProp(20389, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_AML_GUID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_AML_GUID {
			set {
				setProp(20399, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNCTION_TEMPLATE_COMBINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_TEMPLATE_COMBINATION {
			set {
				setProp(20429, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_POSNR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_POSNR {
			set {
				setProp(20464, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CRAFT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CRAFT {
			set {
				setProp(20466, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_SUBCRAFT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_SUBCRAFT {
			set {
				setProp(20467, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_MACRO" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_MACRO {
			set {
				setProp(20468, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ISPLACEDIN_CIRCUIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ISPLACEDIN_CIRCUIT {
			set {
				setProp(20470, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ISPLACEDIN_SINGLELINE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ISPLACEDIN_SINGLELINE {
			set {
				setProp(20471, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ISPLACEDIN_PAIRCROSSREFERENCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ISPLACEDIN_PAIRCROSSREFERENCE {
			set {
				setProp(20472, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ISPLACEDIN_OVERVIEW" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ISPLACEDIN_OVERVIEW {
			set {
				setProp(20473, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ISPLACEDIN_PROCESSANDINSTDIAGRAM {
			set {
				setProp(20474, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_FIXED_DEVICE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_FIXED_DEVICE {
			set {
				setProp(20475, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_CANHAVEARTICLEDATA" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_CANHAVEARTICLEDATA {
			set {
				setProp(20612, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_SUPPLEMENTARYFIELD" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_SUPPLEMENTARYFIELD {
			set {
				setProp(20901, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_FUNCTIONGROUP" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_FUNCTIONGROUP {
			set {
				setProp(20902, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PIECETYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PIECETYPE {
			set {
				setProp(20903, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ASSIGNMENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ASSIGNMENT {
			set {
				setProp(20904, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ASSEMBLY" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ASSEMBLY {
			set {
				setProp(20905, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_SPARE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_SPARE {
			set {
				setProp(20907, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_WEAR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_WEAR {
			set {
				setProp(20908, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_LIFETIME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_LIFETIME {
			set {
				setProp(20909, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_STRESS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_STRESS {
			set {
				setProp(20910, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_USAGE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_USAGE {
			set {
				setProp(20911, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_MAINTENANCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_MAINTENANCE {
			set {
				setProp(20912, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ADDITIONAL_TEXTFIELD" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ADDITIONAL_TEXTFIELD {
			set {
				setProp(20915, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ADDITIONAL_BOOLFIELD" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ADDITIONAL_BOOLFIELD {
			set {
				setProp(20916, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_EXTERNAL_PLACEMENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_PLACEMENT {
			set {
				setProp(20917, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_MOUNTINGSITE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_MOUNTINGSITE {
			set {
				setProp(20918, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ORDERNR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ORDERNR {
			set {
				setProp(20919, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_SUPPLIER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_SUPPLIER {
			set {
				setProp(20920, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_MANUFACTURER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_MANUFACTURER {
			set {
				setProp(20921, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ASSEMBLY_STRUCTURE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ASSEMBLY_STRUCTURE {
			set {
				setProp(20922, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ASSEMBLYVARIANT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ASSEMBLYVARIANT {
			set {
				setProp(20923, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLEREF_PARTSLISTGROUP" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLEREF_PARTSLISTGROUP {
			set {
				setProp(20924, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.MESSAGEMGMT_MESSAGES" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue MESSAGEMGMT_MESSAGES {
			set {
				setProp(20930, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.ARTICLE_MATERIAL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue ARTICLE_MATERIAL {
			set {
				setProp(22081, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.ARTICLE_PIPECLASS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue ARTICLE_PIPECLASS {
			set {
				setProp(22224, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.ARTICLE_WIDTHRATING" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue ARTICLE_WIDTHRATING {
			set {
				setProp(22225, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.ARTICLE_PRESSURELEVEL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue ARTICLE_PRESSURELEVEL {
			set {
				setProp(22226, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.ARTICLE_NORM" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue ARTICLE_NORM {
			set {
				setProp(22227, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.EDITINGAREA_CRAFT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue EDITINGAREA_CRAFT {
			set {
				setProp(25000, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.AUTOMATIONML_OBJECTID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue AUTOMATIONML_OBJECTID {
			set {
				setProp(25030, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.SUBPROJECT_NUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue SUBPROJECT_NUMBER {
			set {
				setProp(25101, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRELENGTH_VALUE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRELENGTH_VALUE {
			set {
				// Connection ids start at 31000. Wire length is split into value (31000), unit
				// (31001) and combined length (31003). Each part is written separately here, with
				// no cross-checking.
				setProp(31000, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRELENGTH_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRELENGTH_UNIT {
			set {
				setProp(31001, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRECROSSSECTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRECROSSSECTION {
			set {
				setProp(31002, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRELENGTH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRELENGTH {
			set {
				setProp(31003, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRENUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRENUMBER {
			set {
				setProp(31004, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ACL_COLOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ACL_COLOR {
			set {
				setProp(31005, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_TYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue POTENTIAL_TYPE {
			set {
				setProp(31006, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRECROSSSECTION_WITH_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRECROSSSECTION_WITH_UNIT {
			set {
				setProp(31007, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTIAL_LENGTH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH {
			set {
				setProp(31008, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DESCRIPTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DESCRIPTION {
			set {
				setProp(31009, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTIAL_LENGTH_VALUE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_VALUE {
			set {
				setProp(31010, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DESIGNATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DESIGNATION {
			set {
				setProp(31011, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTIAL_LENGTH_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_UNIT {
			set {
				setProp(31012, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_SWAP_SRC_DEST" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_SWAP_SRC_DEST {
			set {
				setProp(31013, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_NOTE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_NOTE {
			set {
				setProp(31014, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ACL_STYLE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ACL_STYLE {
			set {
				setProp(31015, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ACL_WIDTH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ACL_WIDTH {
			set {
				setProp(31016, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ACL_LAYER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ACL_LAYER {
			set {
				setProp(31017, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ACL_FACTOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ACL_FACTOR {
			set {
				setProp(31018, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_SOURCE {
			set {
				setProp(31019, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DESTINATION {
			set {
				setProp(31020, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_LOCATION_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_LOCATION_SOURCE {
			set {
				setProp(31021, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_LOCATION_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_LOCATION_DESTINATION {
			set {
				setProp(31022, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_NR_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_NR_SOURCE {
			set {
				setProp(31023, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_NR_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_NR_DESTINATION {
			set {
				setProp(31024, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ALTERNATE_WIRECROSSSECTION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ALTERNATE_WIRECROSSSECTION {
			set {
				setProp(31025, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PAGENAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PAGENAME {
			set {
				setProp(31026, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.INTRINSICSAFETY" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue INTRINSICSAFETY {
			set {
				setProp(31030, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_IN_PROJECT_UNIT {
			set {
				setProp(31040, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_WITH_PROJECT_UNIT {
			set {
				setProp(31043, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_QUANTITY_IN_PROJECT_UNIT {
			set {
				setProp(31044, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CDP_SET_AS_MANUAL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CDP_SET_AS_MANUAL {
			set {
				setProp(31046, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PROP_SOURCE" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PROP_SOURCE {
			set {
				setProp(31047, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRETYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRETYPE {
			set {
				setProp(31048, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_CABLEWIRE_SHIELDEDBY" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_CABLEWIRE_SHIELDEDBY {
			set {
				setProp(31049, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_CABLEWIRE_PAIRINDEX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_CABLEWIRE_PAIRINDEX {
			set {
				setProp(31050, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TYPEOFENDSTOP_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TYPEOFENDSTOP_SOURCE {
			set {
				setProp(31051, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TYPEOFENDSTOP_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TYPEOFENDSTOP_DESTINATION {
			set {
				setProp(31052, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_SLEEVECROSSSECTION_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_SLEEVECROSSSECTION_SOURCE {
			set {
				setProp(31053, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_SLEEVECROSSSECTION_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_SLEEVECROSSSECTION_DESTINATION {
			set {
				setProp(31054, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_STRIPPINGLENGTH_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_STRIPPINGLENGTH_SOURCE {
			set {
				setProp(31055, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_STRIPPINGLENGTH_DESIGNATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_STRIPPINGLENGTH_DESIGNATION {
			set {
				setProp(31056, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WORKING_CONTROL_LINE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WORKING_CONTROL_LINE {
			set {
				setProp(31057, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_IS_CABLE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_IS_CABLE {
			set {
				setProp(31058, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRECROSSSECTION_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRECROSSSECTION_UNIT {
			set {
				setProp(31059, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_AUTO_WIRECROSSSECTION_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_AUTO_WIRECROSSSECTION_UNIT {
			set {
				setProp(31060, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_MLWIRENUMBER" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_MLWIRENUMBER {
			set {
				setProp(31061, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_AUTO_ALTERNATE_WIRECROSSSECTION_WITH_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_AUTO_ALTERNATE_WIRECROSSSECTION_WITH_UNIT {
			set {
				setProp(31064, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT {
			set {
				setProp(31065, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_MEDIUM" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_MEDIUM {
			set {
				setProp(31068, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_GROUPING" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_GROUPING {
			set {
				setProp(31069, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD01 {
			set {
				// The custom supplementary fields are obsolete with error set to false, so callers
				// get only a warning. Fields 01 to 05 use 31070 to 31074, 06 and 07 use 31087 and
				// 31088, and 08 to 20 use 31120 to 31132.
				setProp(31070, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD02 {
			set {
				setProp(31071, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD03 {
			set {
				setProp(31072, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD04 {
			set {
				setProp(31073, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD05 {
			set {
				setProp(31074, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TYPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TYPE {
			set {
				setProp(31075, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_NET_INDEX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_NET_INDEX {
			set {
				setProp(31076, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DAISYCHAIN_INDEX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DAISYCHAIN_INDEX {
			set {
				setProp(31077, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_CONNECTION_INDEX" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_CONNECTION_INDEX {
			set {
				setProp(31078, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_EMBEDDEDCONNPOINTID" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_EMBEDDEDCONNPOINTID {
			set {
				setProp(31079, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_SOURCE_CP_LENGTH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_SOURCE_CP_LENGTH {
			set {
				setProp(31080, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_STATE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_STATE {
			set {
				setProp(31081, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PRESSURE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PRESSURE {
			set {
				setProp(31082, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DEST_CP_LENGTH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DEST_CP_LENGTH {
			set {
				setProp(31083, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TEMPERATURE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TEMPERATURE {
			set {
				setProp(31084, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FLOW" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FLOW {
			set {
				setProp(31085, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_IS_PACKET" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_IS_PACKET {
			set {
				setProp(31086, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD06 {
			set {
				setProp(31087, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD07 {
			set {
				setProp(31088, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_HAS_CDP" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_HAS_CDP {
			set {
				setProp(31089, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRELENGTH_FULL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRELENGTH_FULL {
			set {
				setProp(31090, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_PARTIAL_LENGTH_FULL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_PARTIAL_LENGTH_FULL {
			set {
				setProp(31091, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRE_BUNDLE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRE_BUNDLE {
			set {
				setProp(31092, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_BUNDLE_GROUP" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_BUNDLE_GROUP {
			set {
				setProp(31093, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRING_PATH_PRESETTING" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRING_PATH_PRESETTING {
			set {
				setProp(31094, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRING_PATH" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRING_PATH {
			set {
				setProp(31095, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TERMINALSIZE_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TERMINALSIZE_SOURCE {
			set {
				setProp(31096, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TERMINALSIZE_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TERMINALSIZE_DESTINATION {
			set {
				setProp(31097, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DOUBLE_SLEEVES_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DOUBLE_SLEEVES_SOURCE {
			set {
				setProp(31098, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DOUBLE_SLEEVES_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DOUBLE_SLEEVES_DESTINATION {
			set {
				setProp(31099, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRING_PATH_PRESETTING_AT_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRING_PATH_PRESETTING_AT_SOURCE {
			set {
				setProp(31100, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLPLANT_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLPLANT_AUTOMATIC {
			set {
				// The *_AUTOMATIC ids alternate full and plain forms in pairs from 31101 to 31112,
				// for example FULLPLANT 31101 and PLANT 31102. Product breaks the order:
				// CONNECTION_PRODUCT_AUTOMATIC is 31133 and the full form is 31134.
				setProp(31101, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PLANT_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PLANT_AUTOMATIC {
			set {
				setProp(31102, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLLOCATION_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLLOCATION_AUTOMATIC {
			set {
				setProp(31103, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_LOCATION_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_LOCATION_AUTOMATIC {
			set {
				setProp(31104, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLFUNCTIONALASSIGNMENT_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLFUNCTIONALASSIGNMENT_AUTOMATIC {
			set {
				setProp(31105, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FUNCTIONALASSIGNMENT_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FUNCTIONALASSIGNMENT_AUTOMATIC {
			set {
				setProp(31106, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLPLACEOFINSTALLATION_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLPLACEOFINSTALLATION_AUTOMATIC {
			set {
				setProp(31107, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PLACEOFINSTALLATION_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PLACEOFINSTALLATION_AUTOMATIC {
			set {
				setProp(31108, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLUSERDEFINED_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLUSERDEFINED_AUTOMATIC {
			set {
				setProp(31109, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_USERDEFINED_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_USERDEFINED_AUTOMATIC {
			set {
				setProp(31110, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLINSTALLATIONNUMBER_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLINSTALLATIONNUMBER_AUTOMATIC {
			set {
				setProp(31111, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_INSTALLATIONNUMBER_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_INSTALLATIONNUMBER_AUTOMATIC {
			set {
				setProp(31112, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PROTECTED_ROUTING" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PROTECTED_ROUTING {
			set {
				setProp(31113, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTING_DIRECTION_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTING_DIRECTION_SOURCE {
			set {
				setProp(31114, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTING_DIRECTION_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTING_DIRECTION_DESTINATION {
			set {
				setProp(31115, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_WIRING_PATH_PRESETTING_AT_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_WIRING_PATH_PRESETTING_AT_DESTINATION {
			set {
				setProp(31116, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_ERPNR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_ERPNR {
			set {
				setProp(31117, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TERMINAL_CONNECTIONDESIGNATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TERMINAL_CONNECTIONDESIGNATION {
			set {
				setProp(31118, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_CABLING_PATH_PRESETTING" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_CABLING_PATH_PRESETTING {
			set {
				setProp(31119, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD08 {
			set {
				// Field n for n from 8 to 20 is at 31112 + n. For example, field 08 is 31120 and
				// field 20 is 31132.
				setProp(31120, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD09 {
			set {
				setProp(31121, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD10 {
			set {
				setProp(31122, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD11 {
			set {
				setProp(31123, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD12 {
			set {
				setProp(31124, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD13 {
			set {
				setProp(31125, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD14 {
			set {
				setProp(31126, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD15 {
			set {
				setProp(31127, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD16 {
			set {
				setProp(31128, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD17 {
			set {
				setProp(31129, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD18 {
			set {
				setProp(31130, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD19 {
			set {
				setProp(31131, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20" />.
		/// </summary>
		[global::System.Obsolete("Please access user-defined properties by identifying name.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_CUSTOM_SUPPLEMENTARYFIELD20 {
			set {
				setProp(31132, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PRODUCT_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PRODUCT_AUTOMATIC {
			set {
				setProp(31133, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FULLPRODUCT_AUTOMATIC" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FULLPRODUCT_AUTOMATIC {
			set {
				setProp(31134, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_IS_PHASEBAR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_IS_PHASEBAR {
			set {
				setProp(31135, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DISTRIBUTORS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DISTRIBUTORS {
			set {
				setProp(31136, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_CABLING_DISTRIBUTOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_CABLING_DISTRIBUTOR {
			set {
				setProp(31137, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_CABLING_DISTRIBUTOR_DISTANCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_CABLING_DISTRIBUTOR_DISTANCE {
			set {
				setProp(31138, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_HAS_DISTRIBUTOR" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_HAS_DISTRIBUTOR {
			set {
				setProp(31139, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TARGETINFO_SOURCE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TARGETINFO_SOURCE {
			set {
				setProp(31140, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_TARGETINFO_DESTINATION" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_TARGETINFO_DESTINATION {
			set {
				setProp(31141, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_KINDOFWIRE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_KINDOFWIRE {
			set {
				setProp(31142, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.HARNESS_NAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue HARNESS_NAME {
			set {
				setProp(31143, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_FIRST_LABEL" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_FIRST_LABEL {
			set {
				setProp(31144, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_LAST_LABEL" />.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("This property is for internal use only.", false)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_LAST_LABEL {
			set {
				setProp(31145, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_IS_PIPE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_IS_PIPE {
			set {
				setProp(31146, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ENDLESS_LABEL" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ENDLESS_LABEL {
			set {
				setProp(31147, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTE_SOURCE_XPOS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTE_SOURCE_XPOS {
			set {
				// Route coordinates are source X/Y/Z at 31148 to 31150, followed by destination
				// X/Y/Z at 31151 to 31153.
				setProp(31148, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTE_SOURCE_YPOS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTE_SOURCE_YPOS {
			set {
				setProp(31149, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTE_SOURCE_ZPOS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTE_SOURCE_ZPOS {
			set {
				setProp(31150, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTE_DESTINATION_XPOS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTE_DESTINATION_XPOS {
			set {
				setProp(31151, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTE_DESTINATION_YPOS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTE_DESTINATION_YPOS {
			set {
				setProp(31152, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_ROUTE_DESTINATION_ZPOS" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_ROUTE_DESTINATION_ZPOS {
			set {
				setProp(31153, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_LABEL_SORTID" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_LABEL_SORTID {
			set {
				// Id 31154 is skipped. LABEL_SORTID uses 31155.
				setProp(31155, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PLAOBJECT" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PLAOBJECT {
			set {
				setProp(31156, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PIPENAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PIPENAME {
			set {
				setProp(31157, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_PROP_SOURCE_SUPPLEMENTARY" />.
		/// </summary>
		[global::System.Obsolete("This property is for internal use only.", false)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_PROP_SOURCE_SUPPLEMENTARY {
			set {
				setProp(31158, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_SOURCE_DBOBJECTID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_SOURCE_DBOBJECTID {
			set {
				setProp(31160, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.CONNECTION_DESTINATION_DBOBJECTID" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue CONNECTION_DESTINATION_DBOBJECTID {
			set {
				setProp(31161, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_NAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue POTENTIAL_NAME {
			set {
				// Potential ids start at 33000. 33002, 33004 and 33005 are not set in this class.
				setProp(33000, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_PARENT" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue POTENTIAL_PARENT {
			set {
				setProp(33001, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_VALUE" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue POTENTIAL_VALUE {
			set {
				setProp(33003, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_SIGNAL" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue POTENTIAL_SIGNAL {
			set {
				setProp(33006, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_NETNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue this[int index] {
			set {
				// Indexed write to the same id 33007 as POTENTIAL_NETNAME, passing the index
				// through to setProp. The valid index range is decided by setProp, not here.
				setProp(33007, index, value);
			}
		}
		/// <summary>
		/// Sets the property <see cref="F:Quadato.DorvaLix.DataModel.Properties.Connection.POTENTIAL_NETNAME" />.
		/// </summary>
		public global::Quadato.DorvaLix.DataModel.PropertyValue POTENTIAL_NETNAME {
			set {
				// Unindexed write to id 33007, the id the indexer above uses. Keep the two ids
				// equal if either changes.
				setProp(33007, value);
			}
		}
		/// <summary>
		/// Releases the unmanaged resources and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// Indicates whether also managed resources should be released.
		/// </param>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			// Both branches call the base Dispose inside finally, so the base class is released
			// even if the release hook throws. When disposing is true the call came from
			// Dispose(), and managed state may still be touched. When it is false the call came
			// from the finalizer, so only ReleaseUnmanaged runs, because other managed objects may
			// already be finalized.
			if (disposing)
				try {
					// Runs before base.Dispose(true). Anything added here can still rely on state
					// held by the base class, which is released only afterwards.
					ReleaseManaged();
				} finally {
					// Passes true unchanged, so the base class also takes its managed-release
					// path.
					base.Dispose(true);
				}
			else
				try {
					// Finalizer path. Code added here must not touch other managed objects, whose
					// finalization order is not defined.
					ReleaseUnmanaged();
				} finally {
					// Passes false, so the base class also limits itself to unmanaged cleanup.
					base.Dispose(false);
				}
		}
		/// <summary>
		/// Hook for managed cleanup, called only when disposing is true and always before the base
		/// class is disposed.
		/// </summary>
		private void ReleaseManaged() {
		}
		/// <summary>
		/// Hook for unmanaged cleanup, called only from the finalizer path and always before the
		/// base class is disposed.
		/// </summary>
		private void ReleaseUnmanaged() {
		}
	}
}
