using BRARITIA.bll;
using BRARITIA.webtool;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class MainForm : Form
    {
        public static MyDelegateClass.DelegateSendLog sendlog;
        public static wxAction wx = new wxAction();
        public static bool IsMonitoring;
        public static List<string> MonitorList = new List<string>();
        public static List<MyInfoClass.BW_UserInfo> WhiteList = new List<MyInfoClass.BW_UserInfo>();
        public static List<MyInfoClass.BW_UserInfo> BlackList = new List<MyInfoClass.BW_UserInfo>();
        public static List<string> ManageList = new List<string>();
        public static List<MyInfoClass.ReplyContentInfo> ReplyContentFriendsList = new List<MyInfoClass.ReplyContentInfo>();
        public static List<MyInfoClass.ReplyContentInfo> ReplyContentGroupList = new List<MyInfoClass.ReplyContentInfo>();
        public static MyHttpCookie AliCookie = new MyHttpCookie();
        public static bool AliIsLogin;
        public static int AliLoginType;
        public static string AliUserName = string.Empty;
        public static string AliPassWord = string.Empty;
        public static string AliNic = string.Empty;
        public static string tgwid = string.Empty;
        public static string adminpid = string.Empty;

        public MainForm()
        {
            Text = Properties.Settings.Default.HeadTxt;
            MyWxDBClass.LoadBWInfo();
        }
    }
}
