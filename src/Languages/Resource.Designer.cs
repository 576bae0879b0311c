namespace Dotty.Languages {
    /// <summary>
    ///   Třída prostředků se silným typem, která se používá k vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována aplikací StronglyTypedResourceBuilder
    // pomocí nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a potom tento soubor znovu spusťte aplikaci ResGen
    // s možností /str, nebo tento projekt sestavte znovu ve Visual Studiu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Vrací ukládanou mezipaměť ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dotty.Languages.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše aktuální vlastnost CurrentUICulture aktuálního vlákna vyhledáváním prostředků
        ///   pomocí této třídy prostředků se silným typem.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný (Best) .
        /// </summary>
        public static string bestTime {
            get {
                return ResourceManager.GetString("bestTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný seznam nejlepších .
        /// </summary>
        public static string dcNadpis {
            get {
                return ResourceManager.GetString("dcNadpis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný zadaná přezdívka je příliš dlouhá .
        /// </summary>
        public static string dcNickNameAltDelka {
            get {
                return ResourceManager.GetString("dcNickNameAltDelka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný zadejte prosím vaši přezdívku, která bude na seznamu nejlepších zobrazena .
        /// </summary>
        public static string dcText {
            get {
                return ResourceManager.GetString("dcText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný snadné .
        /// </summary>
        public static string easy {
            get {
                return ResourceManager.GetString("easy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný obtížné .
        /// </summary>
        public static string hard {
            get {
                return ResourceManager.GetString("hard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný seznam nejlepších .
        /// </summary>
        public static string leaderBoard {
            get {
                return ResourceManager.GetString("leaderBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný střední .
        /// </summary>
        public static string medium {
            get {
                return ResourceManager.GetString("medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný sekundy .
        /// </summary>
        public static string seconds {
            get {
                return ResourceManager.GetString("seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec podobný (Your) .
        /// </summary>
        public static string yourTime {
            get {
                return ResourceManager.GetString("yourTime", resourceCulture);
            }
        }
    }
}
