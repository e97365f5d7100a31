namespace Components.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Components.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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

        internal static System.Drawing.Bitmap img_hiddenBar {
            get {
                object obj = ResourceManager.GetObject("img_hiddenBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap img_underLine {
            get {
                object obj = ResourceManager.GetObject("img_underLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap add_white {
            get {
                object obj = ResourceManager.GetObject("add_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap add_Black {
            get {
                object obj = ResourceManager.GetObject("add_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToFirstPage_white {
            get {
                object obj = ResourceManager.GetObject("ToFirstPage_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToFirstPage_Black {
            get {
                object obj = ResourceManager.GetObject("ToFirstPage_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToPreviousPage_white {
            get {
                object obj = ResourceManager.GetObject("ToPreviousPage_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToPreviousPage_Black {
            get {
                object obj = ResourceManager.GetObject("ToPreviousPage_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToNextPage_white {
            get {
                object obj = ResourceManager.GetObject("ToNextPage_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToNextPage_Black {
            get {
                object obj = ResourceManager.GetObject("ToNextPage_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToLastPage_white {
            get {
                object obj = ResourceManager.GetObject("ToLastPage_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToLastPage_Black {
            get {
                object obj = ResourceManager.GetObject("ToLastPage_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_warning_white {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_warning_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_warning_Black {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_warning_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_Cancel_white {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_Cancel_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_Cancel_Black {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_Cancel_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_information_white {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_information_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_information_Black {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_information_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_Question_white {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_Question_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Component_MsgBox_Question_Black {
            get {
                object obj = ResourceManager.GetObject("Component_MsgBox_Question_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap img_392x100 {
            get {
                object obj = ResourceManager.GetObject("img_392x100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
