namespace BRARITIA.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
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
        internal static System.Drawing.Bitmap dropout_ok {
            get {
                object obj = ResourceManager.GetObject("dropout_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap dropout_okps {
            get {
                object obj = ResourceManager.GetObject("dropout_okps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap dropout_reminder {
            get {
                object obj = ResourceManager.GetObject("dropout_reminder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap fdsx {
            get {
                object obj = ResourceManager.GetObject("fdsx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap login_close {
            get {
                object obj = ResourceManager.GetObject("login_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap login_load {
            get {
                object obj = ResourceManager.GetObject("login_load", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap login_shrink {
            get {
                object obj = ResourceManager.GetObject("login_shrink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Icon logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Bitmap nrz1 {
            get {
                object obj = ResourceManager.GetObject("nrz1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap nrz2 {
            get {
                object obj = ResourceManager.GetObject("nrz2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap nrz3 {
            get {
                object obj = ResourceManager.GetObject("nrz3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap nrz4 {
            get {
                object obj = ResourceManager.GetObject("nrz4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_hand {
            get {
                object obj = ResourceManager.GetObject("order_hand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_integral {
            get {
                object obj = ResourceManager.GetObject("order_integral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_integralhui {
            get {
                object obj = ResourceManager.GetObject("order_integralhui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_integralleft {
            get {
                object obj = ResourceManager.GetObject("order_integralleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_integralps {
            get {
                object obj = ResourceManager.GetObject("order_integralps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_integralright {
            get {
                object obj = ResourceManager.GetObject("order_integralright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_list {
            get {
                object obj = ResourceManager.GetObject("order_list", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_listhui {
            get {
                object obj = ResourceManager.GetObject("order_listhui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_listps {
            get {
                object obj = ResourceManager.GetObject("order_listps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_set {
            get {
                object obj = ResourceManager.GetObject("order_set", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_sethui {
            get {
                object obj = ResourceManager.GetObject("order_sethui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_setps {
            get {
                object obj = ResourceManager.GetObject("order_setps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_userlist {
            get {
                object obj = ResourceManager.GetObject("order_userlist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_userlisthui {
            get {
                object obj = ResourceManager.GetObject("order_userlisthui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap order_userlistps {
            get {
                object obj = ResourceManager.GetObject("order_userlistps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRARITIA.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        internal static System.Drawing.Bitmap set_login {
            get {
                object obj = ResourceManager.GetObject("set_login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap set_loginps {
            get {
                object obj = ResourceManager.GetObject("set_loginps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap uodate_start {
            get {
                object obj = ResourceManager.GetObject("uodate_start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap uodate_startps {
            get {
                object obj = ResourceManager.GetObject("uodate_startps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_black {
            get {
                object obj = ResourceManager.GetObject("wechat_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_blackps {
            get {
                object obj = ResourceManager.GetObject("wechat_blackps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_blue {
            get {
                object obj = ResourceManager.GetObject("wechat_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_blueps {
            get {
                object obj = ResourceManager.GetObject("wechat_blueps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_chat1 {
            get {
                object obj = ResourceManager.GetObject("wechat_chat1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_chat2 {
            get {
                object obj = ResourceManager.GetObject("wechat_chat2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_frame {
            get {
                object obj = ResourceManager.GetObject("wechat_frame", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_green {
            get {
                object obj = ResourceManager.GetObject("wechat_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_green1 {
            get {
                object obj = ResourceManager.GetObject("wechat_green1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_greenps {
            get {
                object obj = ResourceManager.GetObject("wechat_greenps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_head {
            get {
                object obj = ResourceManager.GetObject("wechat_head", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_img {
            get {
                object obj = ResourceManager.GetObject("wechat_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_integral1 {
            get {
                object obj = ResourceManager.GetObject("wechat_integral1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_integral2 {
            get {
                object obj = ResourceManager.GetObject("wechat_integral2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_joinwhite {
            get {
                object obj = ResourceManager.GetObject("wechat_joinwhite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_joinwhiteps {
            get {
                object obj = ResourceManager.GetObject("wechat_joinwhiteps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_login {
            get {
                object obj = ResourceManager.GetObject("wechat_login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_logo {
            get {
                object obj = ResourceManager.GetObject("wechat_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_lookall {
            get {
                object obj = ResourceManager.GetObject("wechat_lookall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_lookallps {
            get {
                object obj = ResourceManager.GetObject("wechat_lookallps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_photoenter {
            get {
                object obj = ResourceManager.GetObject("wechat_photoenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_photoenterps {
            get {
                object obj = ResourceManager.GetObject("wechat_photoenterps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_pink {
            get {
                object obj = ResourceManager.GetObject("wechat_pink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_pinkps {
            get {
                object obj = ResourceManager.GetObject("wechat_pinkps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_qqimg {
            get {
                object obj = ResourceManager.GetObject("wechat_qqimg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_set1 {
            get {
                object obj = ResourceManager.GetObject("wechat_set1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_set2 {
            get {
                object obj = ResourceManager.GetObject("wechat_set2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_setexpore {
            get {
                object obj = ResourceManager.GetObject("wechat_setexpore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_setexporeps {
            get {
                object obj = ResourceManager.GetObject("wechat_setexporeps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_setout {
            get {
                object obj = ResourceManager.GetObject("wechat_setout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_setoutps {
            get {
                object obj = ResourceManager.GetObject("wechat_setoutps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_shop1 {
            get {
                object obj = ResourceManager.GetObject("wechat_shop1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_shop2 {
            get {
                object obj = ResourceManager.GetObject("wechat_shop2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_white {
            get {
                object obj = ResourceManager.GetObject("wechat_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_whitedel {
            get {
                object obj = ResourceManager.GetObject("wechat_whitedel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_whitedelps {
            get {
                object obj = ResourceManager.GetObject("wechat_whitedelps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_whiteps {
            get {
                object obj = ResourceManager.GetObject("wechat_whiteps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_whitesearch {
            get {
                object obj = ResourceManager.GetObject("wechat_whitesearch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap wechat_whitesearchps {
            get {
                object obj = ResourceManager.GetObject("wechat_whitesearchps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
