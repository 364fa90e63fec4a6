using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using Newtonsoft.Json;
using BRARITIA.webtool;
using BRARITIA.MyForm;


namespace BRARITIA.bll
{
    /// <summary>
    /// Helpers that turn picture markers typed into a message box into queued send actions.
    /// </summary>
    public class MyActionClass
    {
        /// <summary>
        /// 多媒体文本中插入图片
        /// </summary>
        /// <param name="tb">多媒体文本框</param>
        public static void InputImage(TextBox tb)
        {
            // The dialog result is never checked; a cancelled dialog leaves FileName empty, which
            // the check below relies on to do nothing.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "图片|*.jpg;*.png;*.bmp;*.jpge;*.gif|所有文件|*.*";
            openFileDialog1.ShowDialog();
            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                // Only the bare file name goes into the marker, so two pictures with the same name
                // in different folders resolve to one file under ImageDir.
                tb.Paste("[图片,"+openFileDialog1.SafeFileName+"]");
                if (!Directory.Exists(Application.StartupPath + "\\ImageDir"))
                    Directory.CreateDirectory(Application.StartupPath + "\\ImageDir");
                // An existing file of the same name is kept, not overwritten, so the marker then
                // points at the older picture.
                if (!File.Exists(Application.StartupPath + "\\ImageDir\\" + openFileDialog1.SafeFileName))
                    File.Copy(openFileDialog1.FileName, Application.StartupPath + "\\ImageDir\\" + openFileDialog1.SafeFileName); 
            }
        }

        /// <summary>
        /// Splits Content into text and picture pieces and adds one action per piece to
        /// MainForm.wx.ActionList, in the order they appear.
        /// </summary>
        public static void SendWxMsg(string Content, string toUserNameStr)
        {
            /////转换消息内容
            if (Content.Contains("[图片,"))
            {
                string xx = Content;
                List<String> jh = new List<string>();
                string jh2 = string.Empty;

                try
                {
                    // Each pass takes the text before the next "[图片," marker and the name up to
                    // its "]". For example, "hi[图片,a.png]bye" gives "hi", "图片,a.png", "bye".
                    while (xx.Contains("[图片,"))
                    {
                        jh2 = xx.Substring(0, xx.IndexOf("[图片,"));
                        jh.Add(jh2);
                        xx = xx.Substring(xx.IndexOf("[图片,") + "[图片,".Length);
                        // A marker with no closing "]" makes IndexOf return -1 and Substring
                        // throw; the empty catch then keeps only the pieces collected so far.
                        jh.Add("图片," + xx.Substring(0, xx.IndexOf("]")));
                        xx = xx.Substring(xx.IndexOf("]") + "]".Length);
                    }
                    // Trailing text after the last marker is queued only if it is not blank.
                    if (xx.Trim() != string.Empty)
                    {
                        jh.Add(xx);
                    }


                }
                catch
                { }
                string tempStr = string.Empty;
                foreach (string item in jh.ToArray())
                {
                    if (item.Trim() == string.Empty)
                        continue;
                    // Pieces made only of line breaks and spaces are skipped, so a message does
                    // not send empty text between pictures.
                    if (item.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim() == string.Empty)
                        continue;
                    if (item.StartsWith("图片,"))
                    {
                        tempStr = string.Empty;
                        // Only the part after the first comma is used, so a file name containing a
                        // comma is cut short there and usually not found.
                        tempStr = item.Split(new char[] { ',' })[1].Trim();
                        // A picture whose file is missing from ImageDir is dropped silently, with
                        // no text sent in its place.
                        if (File.Exists(Application.StartupPath + "\\ImageDir\\" + tempStr))
                        {
                            MyInfoClass.wxActionInfo info_wxAction = new MyInfoClass.wxActionInfo()
                            {
                                ActionType = 1,
                                AddTime = DateTime.Now,
                                SendType = MyInfoClass.SendType.发送内容,
                            };

                            MyInfoClass.wxActionInfo_send info_send = new MyInfoClass.wxActionInfo_send()
                            {
                                Type = 1,
                                ImagePath = Application.StartupPath + "\\ImageDir\\" + tempStr,
                                FromUserName = wxAction.wxUserName,
                                ToUserName = toUserNameStr
                            };
                            info_wxAction.ActionData = info_send;
                            MainForm.wx.ActionList.Add(info_wxAction);
                        }
                    }
                    else
                    {
                        MyInfoClass.wxActionInfo info_wxAction = new MyInfoClass.wxActionInfo()
                        {
                            ActionType = 1,
                            AddTime = DateTime.Now,
                            SendType = MyInfoClass.SendType.发送内容,
                        };

                        MyInfoClass.wxActionInfo_send info_send = new MyInfoClass.wxActionInfo_send()
                        {
                            Type = 0,
                            Content = item,
                            FromUserName = wxAction.wxUserName,
                            ToUserName = toUserNameStr
                        };
                        info_wxAction.ActionData = info_send;
                        MainForm.wx.ActionList.Add(info_wxAction);
                    }

                }
                // Returns here so the whole Content is not queued again as one text message below.
                return;
            }

            // No marker present: the full Content goes out as a single text action.
            MyInfoClass.wxActionInfo info_wxAction_aa = new MyInfoClass.wxActionInfo()
            {
                ActionType = 1,
                AddTime = DateTime.Now,
                SendType = MyInfoClass.SendType.发送内容,
            };

            MyInfoClass.wxActionInfo_send info_send_aa = new MyInfoClass.wxActionInfo_send()
            {
                Type = 0,
                Content = Content,
                FromUserName = wxAction.wxUserName,
                ToUserName = toUserNameStr
            };
            info_wxAction_aa.ActionData = info_send_aa;
            MainForm.wx.ActionList.Add(info_wxAction_aa);
        }

     }
}
