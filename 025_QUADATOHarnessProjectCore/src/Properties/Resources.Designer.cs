namespace QUADATO.Harness.ProjectCore.Properties {
    /// <summary>
    ///   Třída prostředku se silnými typy pro vyhledávání lokalizovaných řetězců apod.
    /// </summary>
    // Tato třída byla generována balíčkem StronglyTypedResourceBuilder.
    // pomocí takového nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člen, upravte soubor .ResX a spusťte ResGen znovu
    // nebo aktualizujte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrací ukládanou instanci ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QUADATO.Harness.ProjectCore.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepisuje aktuální CurrentUICulture vlastnosti aktuálního vlákna
        ///   prostředku pro tento prostředek se silnými typy vyhledávání.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16_Bottom {
            get {
                object obj = ResourceManager.GetObject("_16_Bottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16_CheckAll {
            get {
                object obj = ResourceManager.GetObject("_16_CheckAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _16_Composition {
            get {
                object obj = ResourceManager.GetObject("_16_Composition", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16_Top {
            get {
                object obj = ResourceManager.GetObject("_16_Top", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16_UncheckAll {
            get {
                object obj = ResourceManager.GetObject("_16_UncheckAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AddNewReport_48 {
            get {
                object obj = ResourceManager.GetObject("AddNewReport_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CableUnitReport {
            get {
                object obj = ResourceManager.GetObject("CableUnitReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Down_16 {
            get {
                object obj = ResourceManager.GetObject("Down_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap HarnessReport {
            get {
                object obj = ResourceManager.GetObject("HarnessReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Left_16 {
            get {
                object obj = ResourceManager.GetObject("Left_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportAssembly {
            get {
                object obj = ResourceManager.GetObject("ReportAssembly", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportBOM {
            get {
                object obj = ResourceManager.GetObject("ReportBOM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportCable {
            get {
                object obj = ResourceManager.GetObject("ReportCable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportConnector {
            get {
                object obj = ResourceManager.GetObject("ReportConnector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportSplice {
            get {
                object obj = ResourceManager.GetObject("ReportSplice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportSurfaceProtection {
            get {
                object obj = ResourceManager.GetObject("ReportSurfaceProtection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ReportWireList {
            get {
                object obj = ResourceManager.GetObject("ReportWireList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Right_16 {
            get {
                object obj = ResourceManager.GetObject("Right_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá přetypovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Up_16 {
            get {
                object obj = ResourceManager.GetObject("Up_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec, který je podobný &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot; ?&gt;
        ///&lt;project&gt;
        ///	&lt;report reporttype=&quot;BOM&quot; name=&quot;BOM default&quot; output=&quot;PDF&quot; customization=&quot;Default&quot; id=&quot;303C3D82-FB34-45C7-9DAC-D742A48D49CA&quot;&gt;
        ///		&lt;template guid=&quot;BF60F29C-F992-4A5D-9DA4-C2DF6E8D7519&quot; name=&quot;Basic&quot; id=&quot;80586F0E-6DC4-403b-BEBC-8B6E8C41A02D&quot; /&gt;
        ///		&lt;filter&gt;
        ///			&lt;items&gt;
        ///				&lt;item name=&quot;filterstring&quot; value=&quot;&quot; /&gt;
        ///				&lt;item name=&quot;filter0&quot; value=&quot;type: symbol anyDeviceWithFuncS [(InstallationDeviceId = &quot;&quot;) and (DBGenericId != &quot;&quot;) or
        ///				 ( (hasAttr ( wireid )  or hasAtt [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string WireCuttingConfig {
            get {
                return ResourceManager.GetString("WireCuttingConfig", resourceCulture);
            }
        }
    }
}
