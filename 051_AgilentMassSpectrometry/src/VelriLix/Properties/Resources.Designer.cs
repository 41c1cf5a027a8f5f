namespace VelriLix.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VelriLix.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string CPERR_CP_FLOATING_OVERFLOW {
            get {
                return ResourceManager.GetString("CPERR_CP_FLOATING_OVERFLOW", resourceCulture);
            }
        }
        
        internal static string ERR_ADDING_OVERLOAD_CMD_INSTANCE {
            get {
                return ResourceManager.GetString("ERR_ADDING_OVERLOAD_CMD_INSTANCE", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ABNORMAL_TERMINATION {
            get {
                return ResourceManager.GetString("ERR_CP_ABNORMAL_TERMINATION", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ABORTED {
            get {
                return ResourceManager.GetString("ERR_CP_ABORTED", resourceCulture);
            }
        }
        
        internal static string ERR_CP_AT_EOM {
            get {
                return ResourceManager.GetString("ERR_CP_AT_EOM", resourceCulture);
            }
        }
        
        internal static string ERR_CP_BAD_MACRO_NAME {
            get {
                return ResourceManager.GetString("ERR_CP_BAD_MACRO_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_CP_BAD_PASS_BY_NAME {
            get {
                return ResourceManager.GetString("ERR_CP_BAD_PASS_BY_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_CP_BAD_PBN_DEFAULT {
            get {
                return ResourceManager.GetString("ERR_CP_BAD_PBN_DEFAULT", resourceCulture);
            }
        }
        
        internal static string ERR_CP_CANNOT_COPY_FUNCTION {
            get {
                return ResourceManager.GetString("ERR_CP_CANNOT_COPY_FUNCTION", resourceCulture);
            }
        }
        
        internal static string ERR_CP_CLASS_IS_REGISTERED {
            get {
                return ResourceManager.GetString("ERR_CP_CLASS_IS_REGISTERED", resourceCulture);
            }
        }
        
        internal static string ERR_CP_DIVIDE_BY_ZERO {
            get {
                return ResourceManager.GetString("ERR_CP_DIVIDE_BY_ZERO", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ELSE_WITHOUT_IF {
            get {
                return ResourceManager.GetString("ERR_CP_ELSE_WITHOUT_IF", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ENDIF_WITHOUT_IF {
            get {
                return ResourceManager.GetString("ERR_CP_ENDIF_WITHOUT_IF", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ENDWHILE_WITHOUT_WHILE {
            get {
                return ResourceManager.GetString("ERR_CP_ENDWHILE_WITHOUT_WHILE", resourceCulture);
            }
        }
        
        internal static string ERR_CP_EXP_VARNAME {
            get {
                return ResourceManager.GetString("ERR_CP_EXP_VARNAME", resourceCulture);
            }
        }
        
        internal static string ERR_CP_EXPECTED_A_COMMA {
            get {
                return ResourceManager.GetString("ERR_CP_EXPECTED_A_COMMA", resourceCulture);
            }
        }
        
        internal static string ERR_CP_EXTRA_CHARS {
            get {
                return ResourceManager.GetString("ERR_CP_EXTRA_CHARS", resourceCulture);
            }
        }
        
        internal static string ERR_CP_EXTRA_PARAMETER {
            get {
                return ResourceManager.GetString("ERR_CP_EXTRA_PARAMETER", resourceCulture);
            }
        }
        
        internal static string ERR_CP_IF_WITHOUT_ENDIF {
            get {
                return ResourceManager.GetString("ERR_CP_IF_WITHOUT_ENDIF", resourceCulture);
            }
        }
        
        internal static string ERR_CP_INVALID_ARGLIST {
            get {
                return ResourceManager.GetString("ERR_CP_INVALID_ARGLIST", resourceCulture);
            }
        }
        
        internal static string ERR_CP_INVALID_ARRAY_REF {
            get {
                return ResourceManager.GetString("ERR_CP_INVALID_ARRAY_REF", resourceCulture);
            }
        }
        
        internal static string ERR_CP_INVALID_BINARY_OP_USAGE {
            get {
                return ResourceManager.GetString("ERR_CP_INVALID_BINARY_OP_USAGE", resourceCulture);
            }
        }
        
        internal static string ERR_CP_INVALID_UNARY_OP_USAGE {
            get {
                return ResourceManager.GetString("ERR_CP_INVALID_UNARY_OP_USAGE", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MACRO_HAS_NO_BODY {
            get {
                return ResourceManager.GetString("ERR_CP_MACRO_HAS_NO_BODY", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MACRO_HAS_NO_NAME {
            get {
                return ResourceManager.GetString("ERR_CP_MACRO_HAS_NO_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MACRO_IN_USE {
            get {
                return ResourceManager.GetString("ERR_CP_MACRO_IN_USE", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MACRO_ONLY {
            get {
                return ResourceManager.GetString("ERR_CP_MACRO_ONLY", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MISMATCHED_PARENTHESES {
            get {
                return ResourceManager.GetString("ERR_CP_MISMATCHED_PARENTHESES", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MISMATCHED_QUOTES {
            get {
                return ResourceManager.GetString("ERR_CP_MISMATCHED_QUOTES", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MISSING_PASSWORD {
            get {
                return ResourceManager.GetString("ERR_CP_MISSING_PASSWORD", resourceCulture);
            }
        }
        
        internal static string ERR_CP_MUST_GIVE_NAME {
            get {
                return ResourceManager.GetString("ERR_CP_MUST_GIVE_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_CP_NO_MACRO_PERMISSION {
            get {
                return ResourceManager.GetString("ERR_CP_NO_MACRO_PERMISSION", resourceCulture);
            }
        }
        
        internal static string ERR_CP_PARAM_MISMATCH {
            get {
                return ResourceManager.GetString("ERR_CP_PARAM_MISMATCH", resourceCulture);
            }
        }
        
        internal static string ERR_CP_PASSWORD_NOT_CONFIRMED {
            get {
                return ResourceManager.GetString("ERR_CP_PASSWORD_NOT_CONFIRMED", resourceCulture);
            }
        }
        
        internal static string ERR_CP_PROTOCOL {
            get {
                return ResourceManager.GetString("ERR_CP_PROTOCOL", resourceCulture);
            }
        }
        
        internal static string ERR_CP_RESERVED_VAR_NAME {
            get {
                return ResourceManager.GetString("ERR_CP_RESERVED_VAR_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ROLE_SECURITY_VIOLATION {
            get {
                return ResourceManager.GetString("ERR_CP_ROLE_SECURITY_VIOLATION", resourceCulture);
            }
        }
        
        internal static string ERR_CP_ROLE_SECURITY_VIOLATION_TITLE {
            get {
                return ResourceManager.GetString("ERR_CP_ROLE_SECURITY_VIOLATION_TITLE", resourceCulture);
            }
        }
        
        internal static string ERR_CP_RPAREN_EXPECTED {
            get {
                return ResourceManager.GetString("ERR_CP_RPAREN_EXPECTED", resourceCulture);
            }
        }
        
        internal static string ERR_CP_RSQBRACK_EXPECTED {
            get {
                return ResourceManager.GetString("ERR_CP_RSQBRACK_EXPECTED", resourceCulture);
            }
        }
        
        internal static string ERR_CP_SCALAR_EXPR {
            get {
                return ResourceManager.GetString("ERR_CP_SCALAR_EXPR", resourceCulture);
            }
        }
        
        internal static string ERR_CP_SPARAM_MISMATCH {
            get {
                return ResourceManager.GetString("ERR_CP_SPARAM_MISMATCH", resourceCulture);
            }
        }
        
        internal static string ERR_CP_STRING_EXPR {
            get {
                return ResourceManager.GetString("ERR_CP_STRING_EXPR", resourceCulture);
            }
        }
        
        internal static string ERR_CP_UNDEFINED_FUNCTION {
            get {
                return ResourceManager.GetString("ERR_CP_UNDEFINED_FUNCTION", resourceCulture);
            }
        }
        
        internal static string ERR_CP_UNDEFINED_SYMBOL {
            get {
                return ResourceManager.GetString("ERR_CP_UNDEFINED_SYMBOL", resourceCulture);
            }
        }
        
        internal static string ERR_CP_UNEXPECTED_CHARS {
            get {
                return ResourceManager.GetString("ERR_CP_UNEXPECTED_CHARS", resourceCulture);
            }
        }
        
        internal static string ERR_CP_VARNAME_EXPECTED {
            get {
                return ResourceManager.GetString("ERR_CP_VARNAME_EXPECTED", resourceCulture);
            }
        }
        
        internal static string ERR_CP_WHILE_WITHOUT_ENDWHILE {
            get {
                return ResourceManager.GetString("ERR_CP_WHILE_WITHOUT_ENDWHILE", resourceCulture);
            }
        }
        
        internal static string ERR_DLLINSTALL_MISSING_CLASS {
            get {
                return ResourceManager.GetString("ERR_DLLINSTALL_MISSING_CLASS", resourceCulture);
            }
        }
        
        internal static string ERR_DLLINSTALL_MISSING_METHOD {
            get {
                return ResourceManager.GetString("ERR_DLLINSTALL_MISSING_METHOD", resourceCulture);
            }
        }
        
        internal static string ERR_EMPTY_MACRO {
            get {
                return ResourceManager.GetString("ERR_EMPTY_MACRO", resourceCulture);
            }
        }
        
        internal static string ERR_ENCRYPTED_MACRO_FILE_CORRUPT {
            get {
                return ResourceManager.GetString("ERR_ENCRYPTED_MACRO_FILE_CORRUPT", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_XML {
            get {
                return ResourceManager.GetString("ERR_INVALID_XML", resourceCulture);
            }
        }
        
        internal static string IDS_CP_LOGGING {
            get {
                return ResourceManager.GetString("IDS_CP_LOGGING", resourceCulture);
            }
        }
        
        internal static string IDS_CP_MACRO_ERRLINE {
            get {
                return ResourceManager.GetString("IDS_CP_MACRO_ERRLINE", resourceCulture);
            }
        }
        
        internal static string IDS_CP_MACRO_PROTECTED_HEADER {
            get {
                return ResourceManager.GetString("IDS_CP_MACRO_PROTECTED_HEADER", resourceCulture);
            }
        }
        
        internal static string IDS_CP_MACROS_LOADED {
            get {
                return ResourceManager.GetString("IDS_CP_MACROS_LOADED", resourceCulture);
            }
        }
        
        internal static string IDS_CP_OFF {
            get {
                return ResourceManager.GetString("IDS_CP_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_CP_ON {
            get {
                return ResourceManager.GetString("IDS_CP_ON", resourceCulture);
            }
        }
        
        internal static string IDS_CP_REMMACRO {
            get {
                return ResourceManager.GetString("IDS_CP_REMMACRO", resourceCulture);
            }
        }
        
        internal static string IDS_CP_REMVARIABLE {
            get {
                return ResourceManager.GetString("IDS_CP_REMVARIABLE", resourceCulture);
            }
        }
        
        internal static string IDS_EMPTY_LOGIN_NAME {
            get {
                return ResourceManager.GetString("IDS_EMPTY_LOGIN_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_EMPTY_ROLE_LIST {
            get {
                return ResourceManager.GetString("IDS_EMPTY_ROLE_LIST", resourceCulture);
            }
        }
        
        internal static string IDS_FUNCTION_OBJECT_DESCRIPTION {
            get {
                return ResourceManager.GetString("IDS_FUNCTION_OBJECT_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string SYSERR_OPENFILE_FAILED {
            get {
                return ResourceManager.GetString("SYSERR_OPENFILE_FAILED", resourceCulture);
            }
        }
    }
}
