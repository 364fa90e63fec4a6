namespace BRARITIA.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int addintegraltype {
            get {
                return ((int)(this["addintegraltype"]));
            }
            set {
                this["addintegraltype"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"url\":\"[url]\",\"passwordType\":\"tao\",\"sourceType\":\"other\",\"title\":\"[title]\",\"bizId\":" +
            "\"mama-taobaolianmeng\"}")]
        public string admindata {
            get {
                return ((string)(this["admindata"]));
            }
            set {
                this["admindata"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string args {
            get {
                return ((string)(this["args"]));
            }
            set {
                this["args"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoyqjq {
            get {
                return ((bool)(this["autoyqjq"]));
            }
            set {
                this["autoyqjq"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DelaySwitch {
            get {
                return ((bool)(this["DelaySwitch"]));
            }
            set {
                this["DelaySwitch"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool deluserreply {
            get {
                return ((bool)(this["deluserreply"]));
            }
            set {
                this["deluserreply"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] 邀请明细如下\r\n[邀请明细]")]
        public string details {
            get {
                return ((string)(this["details"]));
            }
            set {
                this["details"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisCommand {
            get {
                return ((bool)(this["DisCommand"]));
            }
            set {
                this["DisCommand"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnterSend {
            get {
                return ((bool)(this["EnterSend"]));
            }
            set {
                this["EnterSend"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("兑换成功，请联系我领取")]
        public string exchangesucc {
            get {
                return ((string)(this["exchangesucc"]));
            }
            set {
                this["exchangesucc"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int FailSleep {
            get {
                return ((int)(this["FailSleep"]));
            }
            set {
                this["FailSleep"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("filehelper")]
        public string filehelper {
            get {
                return ((string)(this["filehelper"]));
            }
            set {
                this["filehelper"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool friendsAutoReply {
            get {
                return ((bool)(this["friendsAutoReply"]));
            }
            set {
                this["friendsAutoReply"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool friendsintegral {
            get {
                return ((bool)(this["friendsintegral"]));
            }
            set {
                this["friendsintegral"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string giftemoji {
            get {
                return ((string)(this["giftemoji"]));
            }
            set {
                this["giftemoji"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("数量有限大家加油!!!")]
        public string gifttail {
            get {
                return ((string)(this["gifttail"]));
            }
            set {
                this["gifttail"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool glbmd {
            get {
                return ((bool)(this["glbmd"]));
            }
            set {
                this["glbmd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool groupAutoReply {
            get {
                return ((bool)(this["groupAutoReply"]));
            }
            set {
                this["groupAutoReply"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool groupintegral {
            get {
                return ((bool)(this["groupintegral"]));
            }
            set {
                this["groupintegral"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GSID {
            get {
                return ((string)(this["GSID"]));
            }
            set {
                this["GSID"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("【群管家】微信群管理机器人")]
        public string HeadTxt {
            get {
                return ((string)(this["HeadTxt"]));
            }
            set {
                this["HeadTxt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int integraltype {
            get {
                return ((int)(this["integraltype"]));
            }
            set {
                this["integraltype"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称]\r\n邀请数量：[邀请数]人\r\n退群数量：[退群数]人\r\n有效邀请：[有效数]人")]
        public string invitemsg {
            get {
                return ((string)(this["invitemsg"]));
            }
            set {
                this["invitemsg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ISIOS {
            get {
                return ((bool)(this["ISIOS"]));
            }
            set {
                this["ISIOS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ISldtui {
            get {
                return ((bool)(this["ISldtui"]));
            }
            set {
                this["ISldtui"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsLogin {
            get {
                return ((bool)(this["IsLogin"]));
            }
            set {
                this["IsLogin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"UserName\":\"[UserName]\",\"EncryChatRoomId\":\"[EncryChatRoomId]\"}")]
        public string List_webwxbatchgetcontact {
            get {
                return ((string)(this["List_webwxbatchgetcontact"]));
            }
            set {
                this["List_webwxbatchgetcontact"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"Key\":[Key],\"Val\":[Val]}")]
        public string List_webwxsync {
            get {
                return ((string)(this["List_webwxsync"]));
            }
            set {
                this["List_webwxsync"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MacCode {
            get {
                return ((string)(this["MacCode"]));
            }
            set {
                this["MacCode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double maxprice {
            get {
                return ((double)(this["maxprice"]));
            }
            set {
                this["maxprice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool maxprice_b {
            get {
                return ((bool)(this["maxprice_b"]));
            }
            set {
                this["maxprice_b"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MD5Pass {
            get {
                return ((string)(this["MD5Pass"]));
            }
            set {
                this["MD5Pass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("尚未同步此群,请稍后再试!")]
        public string msg1 {
            get {
                return ((string)(this["msg1"]));
            }
            set {
                this["msg1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("目标是管理员或机器人,不踢除")]
        public string msg10 {
            get {
                return ((string)(this["msg10"]));
            }
            set {
                this["msg10"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("管理员和机器人不能拉黑")]
        public string msg11 {
            get {
                return ((string)(this["msg11"]));
            }
            set {
                this["msg11"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("欢迎新人@[被邀请人]加入本群！\r\n----感谢@[邀请人]的邀请")]
        public string msg12 {
            get {
                return ((string)(this["msg12"]));
            }
            set {
                this["msg12"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] 您好，感谢加我！")]
        public string msg13 {
            get {
                return ((string)(this["msg13"]));
            }
            set {
                this["msg13"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] 没有查询到明细数据")]
        public string msg14 {
            get {
                return ((string)(this["msg14"]));
            }
            set {
                this["msg14"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[被邀请人] 是@[邀请人] 邀请进群的")]
        public string msg15 {
            get {
                return ((string)(this["msg15"]));
            }
            set {
                this["msg15"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称] 已加入[黑白]名单")]
        public string msg16 {
            get {
                return ((string)(this["msg16"]));
            }
            set {
                this["msg16"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称] 在白名单,不踢")]
        public string msg17 {
            get {
                return ((string)(this["msg17"]));
            }
            set {
                this["msg17"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("群主未开启本群监控")]
        public string msg18 {
            get {
                return ((string)(this["msg18"]));
            }
            set {
                this["msg18"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("该功能只对开启监控中的群有效!")]
        public string msg19 {
            get {
                return ((string)(this["msg19"]));
            }
            set {
                this["msg19"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("此命令对自己无效")]
        public string msg2 {
            get {
                return ((string)(this["msg2"]));
            }
            set {
                this["msg2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("请用机器人账号\r\n在手机微信上给这个微信群\r\n随便发送个消息就可以同步群！")]
        public string msg20 {
            get {
                return ((string)(this["msg20"]));
            }
            set {
                this["msg20"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[商品图片]\r\n[商品标题]\r\n优惠[优惠券优惠金额]元\r\n领券后[券后价格]元\r\n--------------" +
            "\r\n\r\n复制这条信息，打开\uD87D\uDC49手机淘宝\uD87D\uDC48即可领券下单\r\n[淘口令][下单短链]\r\n@[昵称] 不喜欢输" +
            "入 [换一个命令]")]
        public string msg21 {
            get {
                return ((string)(this["msg21"]));
            }
            set {
                this["msg21"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("未开启导购功能")]
        public string msg22 {
            get {
                return ((string)(this["msg22"]));
            }
            set {
                this["msg22"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] 为您查找[关键词]中,请稍后...")]
        public string msg23 {
            get {
                return ((string)(this["msg23"]));
            }
            set {
                this["msg23"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] 您还没开始找东西!")]
        public string msg24 {
            get {
                return ((string)(this["msg24"]));
            }
            set {
                this["msg24"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] 还在给你找[关键词],别着急哈,马上就好")]
        public string msg25 {
            get {
                return ((string)(this["msg25"]));
            }
            set {
                this["msg25"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("联盟帐号未登录状态,导购功能失效,请在软件设置里重新登录")]
        public string msg26 {
            get {
                return ((string)(this["msg26"]));
            }
            set {
                this["msg26"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称]\r\n可用：[可用积分][积分单位]\r\n已使用：[已使用积分][积分单位]\r\n未" +
            "确认：[未确认积分][积分单位]\r\n\r\n已确认订单：[已确认订单]单\r\n未确认订单：[未确认" +
            "订单]单\r\n已失效订单：[失效订单]单")]
        public string msg27 {
            get {
                return ((string)(this["msg27"]));
            }
            set {
                this["msg27"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("积分")]
        public string msg28 {
            get {
                return ((string)(this["msg28"]));
            }
            set {
                this["msg28"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[商品图片]\r\n未找到优惠券哦，您可以通过下面地址购买！\r\n----------\r\n[商品标题]\r\n" +
            "价格[商品价格]元\r\n-------------\r\n复制这条信息，打开\uD87D\uDC49手机淘宝\uD87D\uDC48下单\r\n[淘口令]\r\n[下单短链]" +
            "\r\n@[昵称] 可以输入 [换一个命令] 为您推荐相关产品！")]
        public string msg29 {
            get {
                return ((string)(this["msg29"]));
            }
            set {
                this["msg29"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称]没有查询到邀请数据")]
        public string msg3 {
            get {
                return ((string)(this["msg3"]));
            }
            set {
                this["msg3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("邀请排行查询失败了")]
        public string msg4 {
            get {
                return ((string)(this["msg4"]));
            }
            set {
                this["msg4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("清空邀请数据失败")]
        public string msg5 {
            get {
                return ((string)(this["msg5"]));
            }
            set {
                this["msg5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称]查询谁邀请的失败")]
        public string msg6 {
            get {
                return ((string)(this["msg6"]));
            }
            set {
                this["msg6"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称]没查询到是谁邀请的,可能是群主邀请的")]
        public string msg7 {
            get {
                return ((string)(this["msg7"]));
            }
            set {
                this["msg7"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("[昵称]因违反群规已被请出群聊")]
        public string msg8 {
            get {
                return ((string)(this["msg8"]));
            }
            set {
                this["msg8"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("踢失败!可能踢人功能被限制了,或者机器人不是群主无法踢人\r\n,如果机器人是群主请过段时间再尝试踢人")]
        public string msg9 {
            get {
                return ((string)(this["msg9"]));
            }
            set {
                this["msg9"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@[昵称] \r\n请先设置微信号\r\n或者添加我为好友发私聊\"绑定微信\"")]
        public string mwxh {
            get {
                return ((string)(this["mwxh"]));
            }
            set {
                this["mwxh"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Pass {
            get {
                return ((string)(this["Pass"]));
            }
            set {
                this["Pass"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QUAVIZA")]
        public string ProName {
            get {
                return ((string)(this["ProName"]));
            }
            set {
                this["ProName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int qdintegral {
            get {
                return ((int)(this["qdintegral"]));
            }
            set {
                this["qdintegral"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("加一下我们商家淘客爆款QQ群：100000001，一起合作推量！")]
        public string reason {
            get {
                return ((string)(this["reason"]));
            }
            set {
                this["reason"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool reboot {
            get {
                return ((bool)(this["reboot"]));
            }
            set {
                this["reboot"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"UserName\":\"[UserName]\",\"CmdId\":[CmdId],\"RemarkName\":\"[RemarkName]\",\"BaseRe" +
            "quest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID\":\"[DeviceID]\"}}")]
        public string remark {
            get {
                return ((string)(this["remark"]));
            }
            set {
                this["remark"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string res {
            get {
                return ((string)(this["res"]));
            }
            set {
                this["res"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.update-server.example/")]
        public string ServerPath {
            get {
                return ((string)(this["ServerPath"]));
            }
            set {
                this["ServerPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLog {
            get {
                return ((bool)(this["ShowLog"]));
            }
            set {
                this["ShowLog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        public string SoftID {
            get {
                return ((string)(this["SoftID"]));
            }
            set {
                this["SoftID"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool tbhc {
            get {
                return ((bool)(this["tbhc"]));
            }
            set {
                this["tbhc"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Test {
            get {
                return ((bool)(this["Test"]));
            }
            set {
                this["Test"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@echo off\r\n:loop\r\ntaskkill /f /im %OldFile%\r\nif exist %NewFile% del %Ol" +
            "dFile%\r\nif exist %OldFile% goto loop\r\ncopy %NewFile% %OldFile%\r\ndel %NewFile%" +
            "\r\nstart %OldFile% %Args%\r\ndel %0")]
        public string update {
            get {
                return ((string)(this["update"]));
            }
            set {
                this["update"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int updatedays {
            get {
                return ((int)(this["updatedays"]));
            }
            set {
                this["updatedays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool user_autoaddme {
            get {
                return ((bool)(this["user_autoaddme"]));
            }
            set {
                this["user_autoaddme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName {
            get {
                return ((string)(this["UserName"]));
            }
            set {
                this["UserName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public bool ExpireDate {
            get {
                return ((bool)(this["ExpireDate"]));
            }
            set {
                this["ExpireDate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20170227_2")]
        public string ver {
            get {
                return ((string)(this["ver"]));
            }
            set {
                this["ver"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"Opcode\":[Opcode],\"VerifyUserListSize\":[VerifyUserListSize],\"Ve" +
            "rifyUserList\":[[VerifyUserList]],\"VerifyContent\":\"[VerifyContent]\",\"SceneListCo" +
            "unt\":[SceneListCount],\"SceneList\":[[SceneList]],\"skey\":\"[skey]\"}")]
        public string verifymsg {
            get {
                return ((string)(this["verifymsg"]));
            }
            set {
                this["verifymsg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"Value\":\"[Value]\",\"VerifyUserTicket\":\"[VerifyUserTicket]\"}")]
        public string VerifyUserStr {
            get {
                return ((string)(this["VerifyUserStr"]));
            }
            set {
                this["VerifyUserStr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"Count\":[Count],\"List\":[[List]]}")]
        public string webwxbatchgetcontact {
            get {
                return ((string)(this["webwxbatchgetcontact"]));
            }
            set {
                this["webwxbatchgetcontact"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":\"[Uin]\",\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"}}")]
        public string webwxinit {
            get {
                return ((string)(this["webwxinit"]));
            }
            set {
                this["webwxinit"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"UserName\":\"[UserName]\",\"CmdId\":[CmdId],\"OP\":[OP],\"BaseRequest\":{\"Ui" +
            "n\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID\":\"[DeviceID]\"}}")]
        public string webwxoplog {
            get {
                return ((string)(this["webwxoplog"]));
            }
            set {
                this["webwxoplog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"Msg\":{\"Type\":[Type],\"EmojiFlag\":[EmojiFlag],\"MediaId\":\"[Me" +
            "diaId]\",\"FromUserName\":\"[FromUserName]\",\"ToUserName\":\"[ToUserName]\",\"LocalID" +
            "\":\"14833387559430534\",\"ClientMsgId\":\"[LocalID]\"},\"Scene\":[Scene]}")]
        public string webwxsendemoticon {
            get {
                return ((string)(this["webwxsendemoticon"]));
            }
            set {
                this["webwxsendemoticon"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"Msg\":{\"Type\": [Type],\"Content\":\"[Content]\",\"FromUserName\"" +
            ":\"[FromUserName]\",\"ToUserName\":\"[ToUserName]\",\"LocalID\":\"[LocalID]\",\"ClientMsg" +
            "Id\":\" [ClientMsgId]\"},\"Scene\":[Scene]}")]
        public string webwxsendmsg {
            get {
                return ((string)(this["webwxsendmsg"]));
            }
            set {
                this["webwxsendmsg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"Msg\":{\"Type\": [Type],\"MediaId\":\"[MediaId]\",\"FromUserName\"" +
            ":\"[FromUserName]\",\"ToUserName\":\"[ToUserName]\",\"LocalID\":\"[LocalID]\",\"ClientMsg" +
            "Id\":\" [ClientMsgId]\"},\"Scene\":[Scene]}")]
        public string webwxsendmsgimg {
            get {
                return ((string)(this["webwxsendmsgimg"]));
            }
            set {
                this["webwxsendmsgimg"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"Code\":[Code],\"FromUserName\":\"[FromUserName]\",\"ToUserName\":" +
            "\"[ToUserName]\",\"ClientMsgId\":[ClientMsgId]}")]
        public string webwxstatusnotify {
            get {
                return ((string)(this["webwxstatusnotify"]));
            }
            set {
                this["webwxstatusnotify"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID" +
            "\":\"[DeviceID]\"},\"SyncKey\":{\"Count\":[Count],\"List\":[[List]]},\"rr\":[rr]}")]
        public string webwxsync {
            get {
                return ((string)(this["webwxsync"]));
            }
            set {
                this["webwxsync"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"NewTopic\":\"[NewTopic]\",\"ChatRoomName\":\"[ChatRoomName]\",\"BaseRequest" +
            "\":{\"Uin\": [Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID\":\"[DeviceID]\"}}")]
        public string webwxupdatechatroom {
            get {
                return ((string)(this["webwxupdatechatroom"]));
            }
            set {
                this["webwxupdatechatroom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"AddMemberList\":\"[AddMemberList]\",\"ChatRoomName\":\"[ChatRoomName]\",\"Bas" +
            "eRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID\":\"[DeviceID]" +
            "\"}}")]
        public string webwxupdatechatroom_A {
            get {
                return ((string)(this["webwxupdatechatroom_A"]));
            }
            set {
                this["webwxupdatechatroom_A"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"DelMemberList\":\"[DelMemberList]\",\"ChatRoomName\":\"[ChatRoomName]\",\"Bas" +
            "eRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID\":\"[DeviceID]" +
            "\"}}")]
        public string webwxupdatechatroom_D {
            get {
                return ((string)(this["webwxupdatechatroom_D"]));
            }
            set {
                this["webwxupdatechatroom_D"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://login.wx.qq.com")]
        public string wxLoginUrl {
            get {
                return ((string)(this["wxLoginUrl"]));
            }
            set {
                this["wxLoginUrl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WithoutReplyWhitList {
            get {
                return ((bool)(this["WithoutReplyWhitList"]));
            }
            set {
                this["WithoutReplyWhitList"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double yh {
            get {
                return ((double)(this["yh"]));
            }
            set {
                this["yh"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool yh_b {
            get {
                return ((bool)(this["yh_b"]));
            }
            set {
                this["yh_b"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double yj {
            get {
                return ((double)(this["yj"]));
            }
            set {
                this["yj"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool yj_b {
            get {
                return ((bool)(this["yj_b"]));
            }
            set {
                this["yj_b"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool zdtj {
            get {
                return ((bool)(this["zdtj"]));
            }
            set {
                this["zdtj"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("还未设置自助指令1的回复内容")]
        public string zzmsg1 {
            get {
                return ((string)(this["zzmsg1"]));
            }
            set {
                this["zzmsg1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("还未设置自助指令2的回复内容")]
        public string zzmsg2 {
            get {
                return ((string)(this["zzmsg2"]));
            }
            set {
                this["zzmsg2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("还未设置自助指令3的回复内容")]
        public string zzmsg3 {
            get {
                return ((string)(this["zzmsg3"]));
            }
            set {
                this["zzmsg3"] = value;
            }
        }
    }
}
