/*
 * Declares delegate types for passing results, images, text, numbers and log entries between parts
 * of the program.
 */
using BRARITIA.MyUI;
using BRARITIA.webtool;
using System.Drawing;
using System.Windows.Forms;
namespace BRARITIA.bll
{
    public class MyDelegateClass
    {
        public delegate void DelegateAction<T>(T t);//通用格式

        /// <summary>
        /// These three generic delegates share one signature but are distinct types, so an instance
        /// of one must be wrapped before it can be assigned to another.
        /// </summary>
        public delegate void DelegateActionSuccess<T>(T t);

        public delegate void DelegateActionFail<T>(T t);


        public delegate void DelegateSendImg(Image img);

        public delegate void DelegateSendImg_B(Image img, bool b);


        public delegate void DelegateSendImg_Txt(Image img, string str);

        public delegate void DelegateSendInt(int i);

        /// <summary>
        /// The last two parameters default to empty strings, so a caller may pass only five
        /// arguments.
        /// </summary>
        public delegate void DelegateSendLog(int typei, string Uin, string nic, string msg, Color c, string groupusername = "", string username = "");

        public delegate void DelegateSendNull();

        public delegate void DelegateSendTxt(string str);

        public delegate void DelegateSendTxt2(string str, string str2);

        public delegate void DelegateSendTxt_B(string str, bool b);

    }
}
