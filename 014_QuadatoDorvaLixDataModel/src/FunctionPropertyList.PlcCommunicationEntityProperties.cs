namespace Quadato.DorvaLix.DataModel
{
    using System;

    /// <summary>
    /// This class provides the functions for the given object type.
    /// </summary>
    public partial class FunctionPropertyList : FunctionBasePropertyList
    {
        /// <summary>
        /// Sets property FUNC_PLCCONFIGURATIONPROJECT_INDIRECT - configuration project indirect
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCONFIGURATIONPROJECT_INDIRECT { set { this.setProp(20108, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM at the array positon index- bus system
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20109, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM - bus system
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_BUSSYSTEM { set { this.setProp(20109, value); } }
        /// <summary>
        /// Sets property FUNC_SINGLE_LINE_FUNCTION_COUNT at the array positon index- Function count
        /// </summary>
        public void set_FUNC_SINGLE_LINE_FUNCTION_COUNT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20110, index, pv); }
        /// <summary>
        /// Sets property FUNC_SINGLE_LINE_FUNCTION_COUNT - Function count
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_SINGLE_LINE_FUNCTION_COUNT { set { this.setProp(20110, value); } }
        /// <summary>
        /// Sets property FUNC_CATEGORY at the array positon index- Function category
        /// </summary>
        public void set_FUNC_CATEGORY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20115, index, pv); }
        /// <summary>
        /// Sets property FUNC_CATEGORY - Function category
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CATEGORY { set { this.setProp(20115, value); } }
        /// <summary>
        /// Sets property FUNC_GROUP at the array positon index- Function group
        /// </summary>
        public void set_FUNC_GROUP(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20116, index, pv); }
        /// <summary>
        /// Sets property FUNC_GROUP - Function group
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_GROUP { set { this.setProp(20116, value); } }
        /// <summary>
        /// Sets property FUNC_DESC at the array positon index- Comment {0}
        /// </summary>
        public void set_FUNC_DESC(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20117, index, pv); }
        /// <summary>
        /// Sets property FUNC_DESC - Comment
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_DESC { set { this.setProp(20117, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUBNETMASK at the array positon index- subnet mask
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUBNETMASK(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20118, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUBNETMASK - subnet mask
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUBNETMASK { set { this.setProp(20118, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_STANDARDGATEWAY at the array positon index- standard gateway
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_STANDARDGATEWAY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20119, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_STANDARDGATEWAY - standard gateway
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_STANDARDGATEWAY { set { this.setProp(20119, value); } }
        /// <summary>
        /// Sets property FUNC_TEXT_COMMON at the array positon index- Common text
        /// </summary>
        public void set_FUNC_TEXT_COMMON(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20120, index, pv); }
        /// <summary>
        /// Sets property FUNC_TEXT_COMMON - Common text
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_TEXT_COMMON { set { this.setProp(20120, value); } }
        /// <summary>
        /// Sets property FUNC_MAINFUNCTION at the array positon index- main function
        /// </summary>
        public void set_FUNC_MAINFUNCTION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20122, index, pv); }
        /// <summary>
        /// Sets property FUNC_MAINFUNCTION - main function
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_MAINFUNCTION { set { this.setProp(20122, value); } }
        /// <summary>
        /// Sets property FUNC_POTENTIALSEPARATED at the array positon index- potential group number grid by device/slot/connection
        /// </summary>
        public void set_FUNC_POTENTIALSEPARATED(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20123, index, pv); }
        /// <summary>
        /// Sets property FUNC_POTENTIALSEPARATED - potential group number grid by device/slot/connection
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_POTENTIALSEPARATED { set { this.setProp(20123, value); } }
        /// <summary>
        /// Sets property FUNC_CABLE_CROSSSECTION_AUTO_UNIT at the array positon index- Autom. definition of unit
        /// </summary>
        public void set_FUNC_CABLE_CROSSSECTION_AUTO_UNIT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20124, index, pv); }
        /// <summary>
        /// Sets property FUNC_CABLE_CROSSSECTION_AUTO_UNIT - Autom. definition of unit
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CABLE_CROSSSECTION_AUTO_UNIT { set { this.setProp(20124, value); } }
        /// <summary>
        /// Sets property FUNC_CABLE_ALTERNATE_WIRECROSSSECTION at the array positon index- wire cross section to be used
        /// </summary>
        public void set_FUNC_CABLE_ALTERNATE_WIRECROSSSECTION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20125, index, pv); }
        /// <summary>
        /// Sets property FUNC_CABLE_ALTERNATE_WIRECROSSSECTION - wire cross section to be used
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CABLE_ALTERNATE_WIRECROSSSECTION { set { this.setProp(20125, value); } }
        /// <summary>
        /// Sets property FUNC_CABLE_ALTERNATE_CROSSSECTION_UNIT at the array positon index- unit for alt. cross section
        /// </summary>
        public void set_FUNC_CABLE_ALTERNATE_CROSSSECTION_UNIT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20126, index, pv); }
        /// <summary>
        /// Sets property FUNC_CABLE_ALTERNATE_CROSSSECTION_UNIT - unit for alt. cross section
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CABLE_ALTERNATE_CROSSSECTION_UNIT { set { this.setProp(20126, value); } }
        /// <summary>
        /// Sets property FUNC_CABLE_AUTO_ALTERNATE_CROSSSECTION_UNIT at the array positon index- automatic definition of unit for alt. cross section
        /// </summary>
        public void set_FUNC_CABLE_AUTO_ALTERNATE_CROSSSECTION_UNIT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20127, index, pv); }
        /// <summary>
        /// Sets property FUNC_CABLE_AUTO_ALTERNATE_CROSSSECTION_UNIT - automatic definition of unit for alt. cross section
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CABLE_AUTO_ALTERNATE_CROSSSECTION_UNIT { set { this.setProp(20127, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_MACADDRESS at the array positon index- MAC-address
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_MACADDRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20128, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_MACADDRESS - MAC-address
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_MACADDRESS { set { this.setProp(20128, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_DNS at the array positon index- DNS-server
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_DNS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20129, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_DNS - DNS-server
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_DNS { set { this.setProp(20129, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_PARTICIPANTGROUP at the array positon index- participant group
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_PARTICIPANTGROUP(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20130, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_PARTICIPANTGROUP - participant group
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_PARTICIPANTGROUP { set { this.setProp(20130, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_ALTERNATIVE at the array positon index- alternatively
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_ALTERNATIVE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20131, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_ALTERNATIVE - alternatively
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_ALTERNATIVE { set { this.setProp(20131, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SERVICEINFO at the array positon index- service info
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SERVICEINFO(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20132, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SERVICEINFO - service info
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SERVICEINFO { set { this.setProp(20132, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM at the array positon index- DP system
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20133, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM - DP system
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_DP_SYSTEM { set { this.setProp(20133, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE at the array positon index- address range
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20134, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE - address range
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_ADDRESSRANGE { set { this.setProp(20134, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS at the array positon index- start address group
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20135, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS - start address group
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_GROUP_STARTADDRESS { set { this.setProp(20135, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_THISMASTER at the array positon index- this master
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_THISMASTER(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20136, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_THISMASTER - this master
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_THISMASTER { set { this.setProp(20136, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_MASTER at the array positon index- master
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_MASTER(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20137, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_MASTER - master
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_MASTER { set { this.setProp(20137, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_BUS_ADDRESS at the array positon index- bus address
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_BUS_ADDRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20138, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_BUS_ADDRESS - bus address
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_BUS_ADDRESS { set { this.setProp(20138, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID at the array positon index- PLC object ID
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20139, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID - PLC object ID
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_PLCOBJECTID { set { this.setProp(20139, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD01 at the array positon index- supplementary field 01
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD01(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20140, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD01 - supplementary field 01
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD01 { set { this.setProp(20140, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD02 at the array positon index- supplementary field 02
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD02(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20141, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD02 - supplementary field 02
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD02 { set { this.setProp(20141, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD03 at the array positon index- supplementary field 03
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD03(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20142, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD03 - supplementary field 03
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD03 { set { this.setProp(20142, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD04 at the array positon index- supplementary field 04
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD04(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20143, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD04 - supplementary field 04
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD04 { set { this.setProp(20143, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD05 at the array positon index- supplementary field 05
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD05(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20144, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD05 - supplementary field 05
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD05 { set { this.setProp(20144, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD06 at the array positon index- supplementary field 06
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD06(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20145, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD06 - supplementary field 06
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD06 { set { this.setProp(20145, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07 at the array positon index- supplementary field 07
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20146, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07 - supplementary field 07
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD07 { set { this.setProp(20146, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD08 at the array positon index- supplementary field 08
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD08(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20147, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD08 - supplementary field 08
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD08 { set { this.setProp(20147, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD09 at the array positon index- supplementary field 09
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD09(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20148, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD09 - supplementary field 09
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD09 { set { this.setProp(20148, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD10 at the array positon index- supplementary field 10
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD10(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20149, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD10 - supplementary field 10
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUPPLEMENTARYFIELD10 { set { this.setProp(20149, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCONFIGURATIONPROJECT at the array positon index- configuration project
        /// </summary>
        public void set_FUNC_PLCCONFIGURATIONPROJECT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20161, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCONFIGURATIONPROJECT - configuration project
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCONFIGURATIONPROJECT { set { this.setProp(20161, value); } }
        /// <summary>
        /// Sets property FUNC_PLCOBJECTID at the array positon index- hardware object id
        /// </summary>
        public void set_FUNC_PLCOBJECTID(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20162, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCOBJECTID - hardware object id
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCOBJECTID { set { this.setProp(20162, value); } }
        /// <summary>
        /// Sets property FUNC_PLCBUSTERMCOMMENTITY_NAME at the array positon index- device/slot
        /// </summary>
        public void set_FUNC_PLCBUSTERMCOMMENTITY_NAME(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20163, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCBUSTERMCOMMENTITY_NAME - device/slot
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCBUSTERMCOMMENTITY_NAME { set { this.setProp(20163, value); } }
        /// <summary>
        /// Sets property FUNC_PLCISBUSCOUPLER at the array positon index- Bus coupler
        /// </summary>
        public void set_FUNC_PLCISBUSCOUPLER(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20164, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCISBUSCOUPLER - Bus coupler
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCISBUSCOUPLER { set { this.setProp(20164, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_STARTIPADDRESS at the array positon index- start IP address
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_STARTIPADDRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20165, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_STARTIPADDRESS - start IP address
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_STARTIPADDRESS { set { this.setProp(20165, value); } }
        /// <summary>
        /// Sets property FUNC_POTENTIALTYPE_TERMINALPOINTS at the array positon index- Potential type
        /// </summary>
        public void set_FUNC_POTENTIALTYPE_TERMINALPOINTS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20166, index, pv); }
        /// <summary>
        /// Sets property FUNC_POTENTIALTYPE_TERMINALPOINTS - Potential type
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_POTENTIALTYPE_TERMINALPOINTS { set { this.setProp(20166, value); } }
        /// <summary>
        /// Sets property FUNC_PLCISCPU at the array positon index- CPU
        /// </summary>
        public void set_FUNC_PLCISCPU(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20167, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCISCPU - CPU
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCISCPU { set { this.setProp(20167, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS at the array positon index- end IP address
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20169, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS - end IP address
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_ENDIPADDRESS { set { this.setProp(20169, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX at the array positon index- domain postfix
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20181, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX - domain postfix
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_DOMAINPOSTFIX { set { this.setProp(20181, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_USEDHCP at the array positon index- Use DHCP
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_USEDHCP(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20182, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_USEDHCP - Use DHCP
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_USEDHCP { set { this.setProp(20182, value); } }
        /// <summary>
        /// Sets property FUNC_PLCAUTOPLUG_AND_CONNPTDESIGNATION at the array positon index- Autom.-plug-in & conn. point designation device
        /// </summary>
        public void set_FUNC_PLCAUTOPLUG_AND_CONNPTDESIGNATION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20183, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCAUTOPLUG_AND_CONNPTDESIGNATION - Autom.-plug-in & conn. point designation device
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCAUTOPLUG_AND_CONNPTDESIGNATION { set { this.setProp(20183, value); } }
        /// <summary>
        /// Sets property FUNC_PLCISPOWERSUPPLY at the array positon index- Supply
        /// </summary>
        public void set_FUNC_PLCISPOWERSUPPLY(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20184, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCISPOWERSUPPLY - Supply
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCISPOWERSUPPLY { set { this.setProp(20184, value); } }
        /// <summary>
        /// Sets property FUNCTION_MESSAGETEXT at the array positon index- Message text
        /// </summary>
        public void set_FUNCTION_MESSAGETEXT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20185, index, pv); }
        /// <summary>
        /// Sets property FUNCTION_MESSAGETEXT - Message text
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_MESSAGETEXT { set { this.setProp(20185, value); } }
        /// <summary>
        /// Sets property FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED at the array positon index- marked
        /// </summary>
        public void set_FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20186, index, pv); }
        /// <summary>
        /// Sets property FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED - marked
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_PLCIMPORTCOMPARE_MARKEDTOBEDELETED { set { this.setProp(20186, value); } }
        /// <summary>
        /// Sets property FUNC_PLCDIAGRAM_FORM at the array positon index- Diagram format
        /// </summary>
        public void set_FUNC_PLCDIAGRAM_FORM(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20187, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCDIAGRAM_FORM - Diagram format
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCDIAGRAM_FORM { set { this.setProp(20187, value); } }
        /// <summary>
        /// Sets property FUNC_CATEGORY_GROUP_ID at the array positon index- Function category ID
        /// </summary>
        public void set_FUNC_CATEGORY_GROUP_ID(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20188, index, pv); }
        /// <summary>
        /// Sets property FUNC_CATEGORY_GROUP_ID - Function category ID
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CATEGORY_GROUP_ID { set { this.setProp(20188, value); } }
        /// <summary>
        /// Sets property FUNC_PLCISBUSDISTRIBUTOR at the array positon index- Bus distribution module
        /// </summary>
        public void set_FUNC_PLCISBUSDISTRIBUTOR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20189, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCISBUSDISTRIBUTOR - Bus distribution module
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCISBUSDISTRIBUTOR { set { this.setProp(20189, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 at the array positon index- External document 1
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_1(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20190, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 - External document 1
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_1 { set { this.setProp(20190, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 at the array positon index- External document 2
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_2(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20191, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 - External document 2
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_2 { set { this.setProp(20191, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 at the array positon index- External document 3
        /// </summary>
        public void set_FUNC_ARTICLE_EXTERNAL_DOCUMENT_3(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20192, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 - External document 3
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_EXTERNAL_DOCUMENT_3 { set { this.setProp(20192, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLE_DESCR1 at the array positon index- Keyword 1
        /// </summary>
        public void set_FUNC_ARTICLE_DESCR1(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20193, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLE_DESCR1 - Keyword 1
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_DESCR1 { set { this.setProp(20193, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLE_DESCR2 at the array positon index- Keyword 2
        /// </summary>
        public void set_FUNC_ARTICLE_DESCR2(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20194, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLE_DESCR2 - Keyword 2
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_DESCR2 { set { this.setProp(20194, value); } }
        /// <summary>
        /// Sets property FUNCTION_RELATED_OBJECT at the array positon index- Object
        /// </summary>
        public void set_FUNCTION_RELATED_OBJECT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20195, index, pv); }
        /// <summary>
        /// Sets property FUNCTION_RELATED_OBJECT - Object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ObsoleteAttribute("This property is for internal use only.")]
        public Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_RELATED_OBJECT { set { this.setProp(20195, value); } }
        /// <summary>
        /// Sets property FUNC_PLCNO_TARGETSEARCH_FOR_AUTOSYMBOLICADDRESS at the array positon index- Fixed
        /// </summary>
        public void set_FUNC_PLCNO_TARGETSEARCH_FOR_AUTOSYMBOLICADDRESS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20196, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCNO_TARGETSEARCH_FOR_AUTOSYMBOLICADDRESS - Fixed
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCNO_TARGETSEARCH_FOR_AUTOSYMBOLICADDRESS { set { this.setProp(20196, value); } }
        /// <summary>
        /// Sets property FUNC_MAXCROSSREFERENCEBLOCKCOUNT at the array positon index- Maximum count of the crossreference blocks
        /// </summary>
        public void set_FUNC_MAXCROSSREFERENCEBLOCKCOUNT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20198, index, pv); }
        /// <summary>
        /// Sets property FUNC_MAXCROSSREFERENCEBLOCKCOUNT - Maximum count of the crossreference blocks
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_MAXCROSSREFERENCEBLOCKCOUNT { set { this.setProp(20198, value); } }
        /// <summary>
        /// Sets property FUNC_CONTACTIMAGETEXT at the array positon index- Typenotation coil
        /// </summary>
        public void set_FUNC_CONTACTIMAGETEXT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20199, index, pv); }
        /// <summary>
        /// Sets property FUNC_CONTACTIMAGETEXT - Typenotation coil
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_CONTACTIMAGETEXT { set { this.setProp(20199, value); } }
        /// <summary>
        /// Sets property FUNC_TYPENOTATION at the array positon index- Typenotation
        /// </summary>
        public void set_FUNC_TYPENOTATION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20200, index, pv); }
        /// <summary>
        /// Sets property FUNC_TYPENOTATION - Typenotation
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_TYPENOTATION { set { this.setProp(20200, value); } }
        /// <summary>
        /// Sets property FUNC_BLOCK_VALUE at the array positon index- Block value
        /// </summary>
        public void set_FUNC_BLOCK_VALUE(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20201, index, pv); }
        /// <summary>
        /// Sets property FUNC_BLOCK_VALUE - Block value
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_BLOCK_VALUE { set { this.setProp(20201, value); } }
        /// <summary>
        /// Sets property FUNC_BLOCK_FORMAT at the array positon index- Block format
        /// </summary>
        public void set_FUNC_BLOCK_FORMAT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20202, index, pv); }
        /// <summary>
        /// Sets property FUNC_BLOCK_FORMAT - Block format
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_BLOCK_FORMAT { set { this.setProp(20202, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLE_DESCR3 at the array positon index- Keyword 3
        /// </summary>
        public void set_FUNC_ARTICLE_DESCR3(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20203, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLE_DESCR3 - Keyword 3
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLE_DESCR3 { set { this.setProp(20203, value); } }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUBSLOT at the array positon index- subslot number
        /// </summary>
        public void set_FUNC_PLCCOMMUNICATIONENTITY_SUBSLOT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20204, index, pv); }
        /// <summary>
        /// Sets property FUNC_PLCCOMMUNICATIONENTITY_SUBSLOT - subslot number
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_PLCCOMMUNICATIONENTITY_SUBSLOT { set { this.setProp(20204, value); } }
        /// <summary>
        /// Sets property FUNC_DTFORMAT at the array positon index- Decimaltag
        /// </summary>
        public void set_FUNC_DTFORMAT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20205, index, pv); }
        /// <summary>
        /// Sets property FUNC_DTFORMAT - Decimaltag
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_DTFORMAT { set { this.setProp(20205, value); } }
        /// <summary>
        /// Sets property FUNC_FULLDTFORMAT at the array positon index- All Decimaltags
        /// </summary>
        public void set_FUNC_FULLDTFORMAT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20206, index, pv); }
        /// <summary>
        /// Sets property FUNC_FULLDTFORMAT - All Decimaltags
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_FULLDTFORMAT { set { this.setProp(20206, value); } }
        /// <summary>
        /// Sets property COIL_REVMARKER_LOCATION at the array positon index- Revmarker Location
        /// </summary>
        public void set_COIL_REVMARKER_LOCATION(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20207, index, pv); }
        /// <summary>
        /// Sets property COIL_REVMARKER_LOCATION - Revmarker Location
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ObsoleteAttribute("This property is for internal use only.")]
        public Quadato.DorvaLix.DataModel.PropertyValue COIL_REVMARKER_LOCATION { set { this.setProp(20207, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X at the array positon index- Part distance to the 3D gripper in the 3D gripper coordinate system x
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20208, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X - Part distance to the 3D gripper in the 3D gripper coordinate system x
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_X { set { this.setProp(20208, value); } }
        /// <summary>
        /// Sets property FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y at the array positon index- Part distance to the 3D gripper in the 3D gripper coordinate system y
        /// </summary>
        public void set_FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20209, index, pv); }
        /// <summary>
        /// Sets property FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y - Part distance to the 3D gripper in the 3D gripper coordinate system y
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_ARTICLEPLACEMENT_GRIPPEROFFSET_Y { set { this.setProp(20209, value); } }
        /// <summary>
        /// Sets property FUNCTION_TEMPLATE_INFO at the array positon index- Template-Info
        /// </summary>
        public void set_FUNCTION_TEMPLATE_INFO(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20210, index, pv); }
        /// <summary>
        /// Sets property FUNCTION_TEMPLATE_INFO - Template-Info
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ObsoleteAttribute("This property is for internal use only.")]
        public Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_TEMPLATE_INFO { set { this.setProp(20210, value); } }
        /// <summary>
        /// Sets property FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR at the array positon index- Full identification with separators
        /// </summary>
        public void set_FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20214, index, pv); }
        /// <summary>
        /// Sets property FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR - Full identification with separators
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_DEVICETAG_FULLNAME_WITHSEPARATOR { set { this.setProp(20214, value); } }
        /// <summary>
        /// Sets property FUNC_SAFETYRELEVANT at the array positon index- Safety-relevant
        /// </summary>
        public void set_FUNC_SAFETYRELEVANT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20216, index, pv); }
        /// <summary>
        /// Sets property FUNC_SAFETYRELEVANT - Safety-relevant
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_SAFETYRELEVANT { set { this.setProp(20216, value); } }
        /// <summary>
        /// Sets property FUNC_NETCONNECTING at the array positon index- Contact reference with line numbers
        /// </summary>
        public void set_FUNC_NETCONNECTING(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20217, index, pv); }
        /// <summary>
        /// Sets property FUNC_NETCONNECTING - Contact reference with line numbers
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_NETCONNECTING { set { this.setProp(20217, value); } }
        /// <summary>
        /// Sets property FUNCTION_NETBASEDWIRING_ID at the array positon index- Net-Based-Wiring-ID
        /// </summary>
        public void set_FUNCTION_NETBASEDWIRING_ID(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20218, index, pv); }
        /// <summary>
        /// Sets property FUNCTION_NETBASEDWIRING_ID - Net-Based-Wiring-ID
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_NETBASEDWIRING_ID { set { this.setProp(20218, value); } }
        /// <summary>
        /// Sets property FUNCTION_NETBASEDWIRING_IDS at the array positon index- Net-Based-Wiring-IDs
        /// </summary>
        public void set_FUNCTION_NETBASEDWIRING_IDS(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20219, index, pv); }
        /// <summary>
        /// Sets property FUNCTION_NETBASEDWIRING_IDS - Net-Based-Wiring-IDs
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNCTION_NETBASEDWIRING_IDS { set { this.setProp(20219, value); } }
        /// <summary>
        /// Sets property FUNC_TERMINAL_MAIN at the array positon index- Terminal Main
        /// </summary>
        public void set_FUNC_TERMINAL_MAIN(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20220, index, pv); }
        /// <summary>
        /// Sets property FUNC_TERMINAL_MAIN - Terminal Main
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue FUNC_TERMINAL_MAIN { set { this.setProp(20220, value); } }
        /// <summary>
        /// Sets property RECTANGLE_WIDTH at the array positon index- Width
        /// </summary>
        public void set_RECTANGLE_WIDTH(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20221, index, pv); }
        /// <summary>
        /// Sets property RECTANGLE_WIDTH - Width
        /// </summary>
        public Quadato.DorvaLix.DataModel.PropertyValue RECTANGLE_WIDTH { set { this.setProp(20221, value); } }
        /// <summary>
        /// Sets property RECTANGLE_HEIGHT at the array positon index- Height
        /// </summary>
        public void set_RECTANGLE_HEIGHT(int index, Quadato.DorvaLix.DataModel.PropertyValue pv) { this.setProp(20222, index, pv); }
    }
}
