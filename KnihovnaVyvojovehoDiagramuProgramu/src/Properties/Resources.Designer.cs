namespace KnihovnaVyvojovehoDiagramuProgramu.Properties {
    /// <summary>
    ///   Třída zdroje se silnými typy pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována třídou StronglyTypedResourceBuilder.
    // pomocí nástroje jako ResGen nebo Visual Studio.
    // Pro přidání nebo odebrání člena upravte soubor .ResX a potom spusťte ResGen
    // s možností /str nebo znovu sestavte projekt sady Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KnihovnaVyvojovehoDiagramuProgramu.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledání prostředků s použitím této třídy zdroje se silnými typy.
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
    }
}
