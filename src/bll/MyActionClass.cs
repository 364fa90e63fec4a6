/*
 * Lets the user insert pictures into a text box as inline markers, and turns marked-up text into
 * send actions queued on `MainForm.wx.ActionList`. `InputImage` copies the chosen picture into the
 * `ImageDir` folder under the start-up path and pastes a `[图片,name]` marker. `SendWxMsg` later
 * cuts the text at those markers and queues one text action per text run and one image action per
 * marker. The image path is rebuilt from that same folder, so a marker only works while its file
 * stays there. Each queued action carries `wxAction.wxUserName` as sender and the given recipient.
 */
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
    public class MyActionClass
    {
        /// <summary>
        /// 多媒体文本中插入图片
        /// </summary>
        /// <param name="tb">多媒体文本框</param>
        public static void InputImage(TextBox tb)
        {
            // The dialog's result is not checked: cancelling leaves `FileName` empty, so nothing
            // is pasted or copied.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "图片|*.jpg;*.png;*.bmp;*.jpge;*.gif|所有文件|*.*";
            openFileDialog1.ShowDialog();
            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                // Only the bare file name goes into the marker; another picture of the same name
                // already under ImageDir makes it name(1), name(2) … until the name is free or holds
                // this same picture.
                string name = openFileDialog1.SafeFileName;
                string md5 = Program.GetMD5HashFromFile(openFileDialog1.FileName);
                for (int i = 1; File.Exists(Application.StartupPath + "\\ImageDir\\" + name) && Program.GetMD5HashFromFile(Application.StartupPath + "\\ImageDir\\" + name) != md5; i++)
                    name = Path.GetFileNameWithoutExtension(openFileDialog1.SafeFileName) + "(" + i + ")" + Path.GetExtension(openFileDialog1.SafeFileName);
                // `Paste` puts the marker at the caret and replaces any selected text. `SendWxMsg`
                // splits on this exact `[图片,` prefix and the closing `]`.
                tb.Paste("[图片,"+name+"]");
                // The folder is created only here, so the copy below can always write into it.
                if (!Directory.Exists(Application.StartupPath + "\\ImageDir"))
                    Directory.CreateDirectory(Application.StartupPath + "\\ImageDir");
                // A file that exists under this name already holds the same picture.
                if (!File.Exists(Application.StartupPath + "\\ImageDir\\" + name))
                    File.Copy(openFileDialog1.FileName, Application.StartupPath + "\\ImageDir\\" + name); 
            }
        }

        /// <summary>
        /// Queues the content on `MainForm.wx.ActionList` as one or more send actions to
        /// `toUserNameStr`, in the order the pieces appear, with action type 1 and the current
        /// time. Nothing is sent here.
        /// </summary>
        public static void SendWxMsg(string Content, string toUserNameStr)
        {
            /////转换消息内容
            if (Content.Contains("[图片,"))
            {
                string rest = Content;
                List<String> pieces = new List<string>();

                try
                {
                    // Each pass moves one text run and one marker into pieces. For example,
                    // "hi[图片,a.png]bye" gives "hi" and "图片,a.png", leaving "bye" in rest. The loop
                    // stops when no marker is left or a marker has no closing `]` after it.
                    while (rest.Contains("[图片,") && rest.IndexOf("]", rest.IndexOf("[图片,")) >= 0)
                    {
                        pieces.Add(rest.Substring(0, rest.IndexOf("[图片,")));
                        rest = rest.Substring(rest.IndexOf("[图片,") + "[图片,".Length);
                        pieces.Add("图片," + rest.Substring(0, rest.IndexOf("]")));
                        rest = rest.Substring(rest.IndexOf("]") + "]".Length);
                    }
                    // Trailing text after the last marker, an unclosed marker included, is queued
                    // only if it is not blank.
                    if (rest.Trim() != string.Empty)
                    {
                        pieces.Add(rest);
                    }


                }
                catch
                { }
                string imageName = string.Empty;
                foreach (string item in pieces.ToArray())
                {
                    // Runs that are blank or only line breaks, such as the empty run between two
                    // adjacent markers, queue nothing.
                    if (item.Trim() == string.Empty)
                        continue;
                    if (item.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim() == string.Empty)
                        continue;
                    if (item.StartsWith("图片,"))
                    {
                        // Everything after the first comma is the file name, commas included.
                        imageName = item.Substring("图片,".Length).Trim();
                        // A marker whose file is not in `ImageDir` is dropped silently, and no
                        // text stands in for it.
                        if (File.Exists(Application.StartupPath + "\\ImageDir\\" + imageName))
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
                                ImagePath = Application.StartupPath + "\\ImageDir\\" + imageName,
                                FromUserName = wxAction.wxUserName,
                                ToUserName = toUserNameStr
                            };
                            info_wxAction.ActionData = info_send;
                            // Type 1 marks an image send; the picture is given by its full path,
                            // not by content.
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
                // Returning here stops the raw content, markers included, from also being queued
                // as text below.
                return;
            }

            // Content with no marker at all is queued whole as a single text action of Type 0.
            MyInfoClass.wxActionInfo action = new MyInfoClass.wxActionInfo()
            {
                ActionType = 1,
                AddTime = DateTime.Now,
                SendType = MyInfoClass.SendType.发送内容,
            };

            MyInfoClass.wxActionInfo_send send = new MyInfoClass.wxActionInfo_send()
            {
                Type = 0,
                Content = Content,
                FromUserName = wxAction.wxUserName,
                ToUserName = toUserNameStr
            };
            action.ActionData = send;
            MainForm.wx.ActionList.Add(action);
        }

     }
}
