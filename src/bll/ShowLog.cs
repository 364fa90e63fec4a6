/*
 * Routes log text to MyForm.MainForm.sendlog when a handler is set and otherwise drops it
 * silently. The overloads differ in which slots they fill and how.
 */
namespace BRARITIA.bll
{
    using System.Drawing;

    public class ShowLog
    {

        /// <summary>
        /// A plain message uses type 0 and puts "-" in both the Uin and nickname slots.
        /// </summary>
        public static void Show(string msg, Color c,string groupusername = "", string username = "")
        {
            if (MyForm.MainForm.sendlog != null)
            {
                MyForm.MainForm.sendlog(0, "-", "-", msg, c,groupusername, username);
            }
        }

        /// <summary>
        /// The nickname passes through MyConvertClass.GetEmoji, and the colour is fixed at dark
        /// grey 0x313131.
        /// </summary>
        public static void Show(int type, string Uin, string nic, string msg,string groupusername, string username)
        {
            if (MyForm.MainForm.sendlog != null)
            {
                MyForm.MainForm.sendlog(type, Uin, MyConvertClass.GetEmoji(nic), msg, Color.FromArgb(0x31, 0x31, 0x31), groupusername, username);
            }
        }

        public static void Show(int type, string Uin, string nic, string msg, Color c, string groupusername, string username)
        {
            if (MyForm.MainForm.sendlog != null)
            {
                MyForm.MainForm.sendlog(type, Uin, MyConvertClass.GetEmoji(nic), msg, c, groupusername, username);
            }
        }

        /// <summary>
        /// This message is also dropped unless the ShowLog setting is on, and it always uses the
        /// default grey.
        /// </summary>
        public static void SystemShow(string msg, string groupusername = "", string username = "")
        {
            if ((MyForm.MainForm.sendlog != null) && Properties.Settings.Default.ShowLog)
            {
                MyForm.MainForm.sendlog(0, "-", "-", msg, Color.FromArgb(0x31, 0x31, 0x31), groupusername, username);
            }
        }
    }
}
