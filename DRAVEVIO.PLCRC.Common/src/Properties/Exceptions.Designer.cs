namespace DRAVEVIO.PLCRC.Common.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Exceptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Exceptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.PLCRC.Common.Properties.Exceptions", typeof(Exceptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ArgumentInfo_Create_UnexpectedArgumentEnd {
            get {
                return ResourceManager.GetString("ArgumentInfo_Create_UnexpectedArgumentEnd", resourceCulture);
            }
        }
        
        internal static string ArgumentInfo_Create_UnexpectedSeparator {
            get {
                return ResourceManager.GetString("ArgumentInfo_Create_UnexpectedSeparator", resourceCulture);
            }
        }
        
        internal static string ArgumentInfo_TrivialConvertTo_GeneralFailure {
            get {
                return ResourceManager.GetString("ArgumentInfo_TrivialConvertTo_GeneralFailure", resourceCulture);
            }
        }
        
        internal static string CommandLine_CreateSetter_FieldNotAProperty {
            get {
                return ResourceManager.GetString("CommandLine_CreateSetter_FieldNotAProperty", resourceCulture);
            }
        }
        
        internal static string CommandLine_CreateSetter_MethodNotAProperty {
            get {
                return ResourceManager.GetString("CommandLine_CreateSetter_MethodNotAProperty", resourceCulture);
            }
        }
        
        internal static string CommandLine_CreateSetter_NotWrittableProperty {
            get {
                return ResourceManager.GetString("CommandLine_CreateSetter_NotWrittableProperty", resourceCulture);
            }
        }
        
        internal static string CommandLine_CreateSetter_RefersToADifferentType {
            get {
                return ResourceManager.GetString("CommandLine_CreateSetter_RefersToADifferentType", resourceCulture);
            }
        }
        
        internal static string CommandLine_CreateSetter_WrongPropertyType {
            get {
                return ResourceManager.GetString("CommandLine_CreateSetter_WrongPropertyType", resourceCulture);
            }
        }
        
        internal static string CommandLine_Parse_InvalidCommandLineArgument {
            get {
                return ResourceManager.GetString("CommandLine_Parse_InvalidCommandLineArgument", resourceCulture);
            }
        }
    }
}
