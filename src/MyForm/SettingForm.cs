/*
 * Hosts a settings panel whose controls map straight onto static fields of MainForm or onto
 * Settings.Default. Login runs through the static Login delegate to AliLogin, which shows a login
 * dialog, confirms the account with a context request and then runs GetGuideList. GetGuideList
 * fills comboBox1 with guide entries, caches them to Data\guideListconfig.ini and loads
 * adzoneManage. Picking a combo entry stores its ID in MainForm.tgwid, which Gettgwid matches
 * against adzoneManage to set MainForm.adminpid. Control values are read from Data\Setting.ini at
 * construction and saved back on closing, with the start flag muting three handlers during the
 * read.
 */
using BRARITIA.webtool;
using static BRARITIA.webtool.AliSelfAdzoneCreate;
using static BRARITIA.webtool.AliUnionPubContext;
using static BRARITIA.webtool.AliAdzoneManage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BRARITIA.bll;
using BRARITIA.Properties;

namespace BRARITIA.MyForm
{
    public class SettingForm : Form
    {
        /// <summary>
        /// Starts as a fresh instance; GetGuideList replaces it with the parsed adzone page, and
        /// Gettgwid reads its Data to find the pid for the selected guide.
        /// </summary>
        private AdzoneManage adzoneManage = new AdzoneManage();

        /// <summary>
        /// True from construction until the end of initialization; while set, the checkBox2,
        /// checkBox3 and checkBox4 handlers leave Settings.Default alone.
        /// </summary>
        private bool start = true;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox7;
        private ComboBox comboBox1;

        private IContainer components;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private LinkLabel linkLabel3;
        /// <summary>
        /// Static, so each new SettingForm overwrites it with its own AliLogin in initialization;
        /// label9_Click and Gettgwid call through it, and AliLogin re-invokes it to reach the UI
        /// thread.
        /// </summary>
        public static MyDelegateClass.DelegateSendNull Login;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        public bool Stop;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox6;

        public SettingForm()
        {
            // Must run before initialization, which attaches handlers to and fills controls
            // created here.
            InitializeComponent();
            initialization();
        }

        /// <summary>
        /// Runs the whole login sequence on the UI thread: a modal login dialog, a context request
        /// to confirm the account, then GetGuideList and MyAliClass.StartUpdate, reporting each
        /// outcome through ShowLog and MainForm.AliIsLogin.
        /// </summary>
        private void AliLogin()
        {
            // Called from another thread, it marshals itself back through the Login delegate,
            // which points here, and Invoke blocks until that run ends.
            if (InvokeRequired)
            {
                Invoke(Login);
            }
            else
            {
                ShowLog.Show("开始登录[" + MainForm.AliUserName + "]", Color.DarkOrange);

                // The dialog is modal, so the check below runs only after it closes, and
                // MainForm.AliIsLogin as left then decides the branch.
                new J_AliLoginForm { StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false }.ShowDialog();

                if (MainForm.AliIsLogin)
                {
                    // Reuses MainForm.AliCookie from the dialog; the reply's MmNick is what label8
                    // and MainForm.AliNic show.
                    var data = new MyHttpRequest().HttpRequest("https://pub.alimama.com/common/getUnionPubContextInfo.json",
                        MainForm.AliCookie);
                    var getUnionPubContextInfo = new GetUnionPubContextInfo();
                    var jsonsucceed = false;

                    getUnionPubContextInfo = JsonFormat.Str_To_Class<GetUnionPubContextInfo>(data, out jsonsucceed);
                    // A reply that parses but has no data or an empty nickname also counts as a
                    // failed login.
                    if (jsonsucceed && getUnionPubContextInfo.Data != null && !string.IsNullOrEmpty(getUnionPubContextInfo.Data.MmNick))
                    {
                        label8.Text = "已登录:" + getUnionPubContextInfo.Data.MmNick;
                        MainForm.AliNic = getUnionPubContextInfo.Data.MmNick;
                        ShowLog.Show("登录[" + MainForm.AliNic + "]成功!", Color.Green);

                        // GetGuideList runs before StartUpdate and may set MainForm.AliIsLogin to
                        // false on its own failures, yet StartUpdate is still called afterwards.
                        GetGuideList();

                        MyAliClass.StartUpdate();
                    }
                    else
                    {
                        // This path only clears the flag: no log line is written and label8 keeps
                        // its previous text.
                        MainForm.AliIsLogin = false;
                    }
                }
                else
                {
                    ShowLog.Show("登录[" + MainForm.AliUserName + "]失败!", Color.Red);

                    label8.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Has no start check, so it also writes during the initial restore. Turning it on checks
        /// checkBox7, which fires that handler and stores user_autoaddme as true; turning it off
        /// leaves checkBox7 as it is.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.autoyqjq = checkBox1.Checked;
            if (checkBox1.Checked) checkBox7.Checked = true;
        }

        /// <summary>
        /// The notice box appears only after initialization, because the restore runs with start
        /// set.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (!start)
            {
                Settings.Default.groupAutoReply = checkBox2.Checked;
                if (checkBox2.Checked)
                {
                    MessageBox.Show("此功能只适用监控中的群!");
                }
            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (!start) Settings.Default.friendsAutoReply = checkBox3.Checked;
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (!start)
                Settings.Default.WithoutReplyWhitList = checkBox4.Checked;
        }

        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.user_autoaddme = checkBox7.Checked;
        }

        /// <summary>
        /// Entries have the form name, padding spaces, '|', guide ID, so for "abc   |12345" the
        /// piece after the first '|' gives 12345 for MainForm.tgwid. Text without '|' or with
        /// nothing after it only logs a prompt and leaves tgwid unchanged.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var text = comboBox1.Text;

            if (text == string.Empty || !text.Contains("|"))
            {
                ShowLog.Show("请先选择选择推广位!", Color.DarkOrange);

                return;
            }

            text = text.Split('|')[1].Trim();
            if (text.Trim() == string.Empty)
            {
                ShowLog.Show("请先选择选择推广位!", Color.DarkOrange);
            }
            else
            {
                MainForm.tgwid = text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Loops until the guide list holds at least one entry of the wanted category, creating one
        /// by POST when none exists. The create is tried once: isAdd marks the attempt, and if the
        /// refreshed list still lacks that category the method logs and clears MainForm.AliIsLogin.
        /// On success it loads adzoneManage and writes the listed entries to guideListconfig.ini,
        /// which initialization reads back.
        /// </summary>
        private void GetGuideList()
        {
            var isAdd = false;

            var myHttpRequest = new MyHttpRequest();

            while (true)
            {
                // The same request object is reused and the create step sets Method and PostData
                // on it; SetDefault is called before each request.
                myHttpRequest.SetDefault();

                var guideListJson = myHttpRequest.HttpRequest("https://pub.alimama.com/common/site/generalize/guideList.json", MainForm.AliCookie);

                var jsonsucceed = false;
                var guideListData = JsonFormat.Str_To_Class<guideListData>(guideListJson, out jsonsucceed);

                // A reply that fails to parse ends the method and marks the account as logged out,
                // leaving comboBox1 untouched.
                if (jsonsucceed == false)
                {
                    ShowLog.Show("获取导购管理列表失败!", Color.Red);
                    MainForm.AliIsLogin = false;

                    return;
                }

                // Captured before Items.Clear so the same entry can be reselected if it comes
                // back.
                var text = comboBox1.Text;

                var noweixin = true;

                comboBox1.Items.Clear();

                var allstr = string.Empty;

                var comboBox1SelectIndex = -1;

                var itemisfind = false;

                foreach (var item in guideListData.Data.GuideList)
                {
                    // Matched before the category test, so the recorded index is Items.Count
                    // before any add; when the entry is then added, that count is exactly its new
                    // index.
                    if(item.Name + "                                                     |" + item.GuideID == text)
                    {
                        itemisfind = true;
                        comboBox1SelectIndex = comboBox1.Items.Count;
                    }

                    // Only entries in this category reach comboBox1 and the cache text; other
                    // entries are skipped but can still set itemisfind above.
                    if (item.Category3 == "微信")
                    {
                        noweixin = false;

                        comboBox1.Items.Add(item.Name + "                                                     |" + item.GuideID);
                        allstr += item.Name + "                                                     |" + item.GuideID + "\r\n";
                    }
                }

                // Setting SelectedIndex fires comboBox1_SelectedIndexChanged, which copies the
                // first entry's ID into MainForm.tgwid.
                if (!itemisfind && comboBox1.Items.Count > 0)
                    comboBox1.SelectedIndex = 0;

                if (noweixin)
                {
                    if (isAdd)
                    {
                        ShowLog.Show("创建失败!请手动创建后重新登录本软件!", Color.Red);
                        MainForm.AliIsLogin = false;
                        return;
                    }
                    isAdd = true;

                    myHttpRequest.SetDefault();

                    // Random prefix from 1000 to 9998, since Next's upper bound is exclusive,
                    // followed by the same category word the loop compares, e.g. 4821 plus that
                    // word.
                    var name = new Random().Next(1000, 9999).ToString() + "微信";
                    var token = MainForm.AliCookie.GetCookieValue("_tb_token_");

                    // account1 comes from textBox3 and _tb_token_ from the session cookie; t is a
                    // ten-digit Unix timestamp of the current time.
                    var postString = "name=" + name + "&categoryId=14&account1=" + textBox3.Text.Trim() + "&t=" + MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now) +
                                             "&pvid=&_tb_token_=" + token;

                    myHttpRequest.Method = "POST";

                    myHttpRequest.PostData = System.Text.Encoding.UTF8.GetBytes(postString);

                    var strCreate = myHttpRequest.HttpRequest("https://pub.alimama.com/common/site/generalize/guideAdd.json", MainForm.AliCookie);

                    // Success is judged by a plain substring search for "ok":true in the reply,
                    // not by parsing; continue then refetches the list so the new entry appears in
                    // comboBox1.
                    if(strCreate.Contains("\"ok\":true"))
                    {
                        ShowLog.Show("添加["+ name + "]推广位成功!", Color.Green);
                        continue;
                    }

                    ShowLog.Show("添加[" + name + "]推广位失败!请手动创建后重新登录本软件!", Color.Red);
                    MainForm.AliIsLogin = false;

                    return;
                }

                // Restores the earlier selection, again through the change handler, which rewrites
                // MainForm.tgwid.
                if (comboBox1SelectIndex >= 0)
                    comboBox1.SelectedIndex = comboBox1SelectIndex;

                myHttpRequest.SetDefault();

                // Requests one page of up to 100 adzones; Gettgwid searches only this page.
                var adzoneJson = myHttpRequest.HttpRequest("https://pub.alimama.com/common/adzone/adzoneManage.json?tab=3&toPage=1&perPageSize=100&gcid=8&_input_charset=utf-8", MainForm.AliCookie);

                var adzoneJsonSucceed = false;

                adzoneManage = JsonFormat.Str_To_Class<AdzoneManage>(adzoneJson, out adzoneJsonSucceed);
                if (!adzoneManage.Ok)
                {
                    MessageBox.Show("获取导购推广位失败!请重新登录!");
                    MainForm.AliIsLogin = false;
                    return;
                }

                // Overwrites the cache with one entry per line in UTF-8; a list without the
                // category never reaches here because the loop above either retries or returns.
                var streamWriter = new StreamWriter(Application.StartupPath + "\\Data\\guideListconfig.ini", false, System.Text.Encoding.UTF8);
                streamWriter.Write(allstr);
                streamWriter.Close();

                break;
            }
        }

        /// <summary>
        /// Copies the selected guide ID into MainForm.tgwid, then looks for the adzone with that
        /// site ID, name weixin and tag 29 and stores its pid in MainForm.adminpid. Without loaded
        /// adzone data it starts a login instead. When the search throws or adminpid is still
        /// empty, it posts a create request and, on success, clears MainForm.AliIsLogin so a fresh
        /// login reloads the list.
        /// </summary>
        private void Gettgwid()
        {
            if (!MainForm.AliIsLogin)
            {
                ShowLog.Show("请先登录!", Color.Red);

                return;
            }

            var text = comboBox1.Text;

            if (text == string.Empty || !text.Contains("|"))
            {
                ShowLog.Show("请先选择选择推广位!", Color.DarkOrange);

                return;
            }

            text = text.Split('|')[1].Trim();

            if (text.Trim() == string.Empty)
            {
                ShowLog.Show("请先选择选择推广位!", Color.DarkOrange);
                return;
            }
            MainForm.tgwid = text;

            if (adzoneManage.Data == null)
            {
                ShowLog.Show("请先登录![推广位]获取失败!", Color.Red);

                // On the UI thread this runs AliLogin directly; the MainForm.AliIsLogin it leaves
                // decides the message, and the method returns without searching.
                Login();
                if (!MainForm.AliIsLogin)
                    ShowLog.Show("登录阿里联盟后台失败!", Color.Red);

                return;
            }

            try
            {
                foreach (var item in adzoneManage.Data.Pagelist)
                {
                    // Siteid is compared as text with the guide ID; the first match wins.
                    if (item.Siteid.ToString() == MainForm.tgwid && item.Name == "weixin" && item.Tag == "29")
                    {
                        MainForm.adminpid = item.AdzonePid;

                        break;
                    }
                }
            }
            catch
            {
                // Any exception from the search leads here and sends the same create request as
                // below. A failed create does not return, so control falls through to the
                // empty-pid check, which may post the request again.
                var request = new MyHttpRequest();

                request.SetDefault();

                var token = MainForm.AliCookie.GetCookieValue("_tb_token_");

                request.Method = "POST";

                var postString = "tag=29&gcid=8&siteid=" + MainForm.tgwid + "&selectact=add&newadzonename=weixin&t=" + MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now) + "&_tb_token_=" + token;

                request.PostData = System.Text.Encoding.UTF8.GetBytes(postString);

                var str = request.HttpRequest("https://pub.alimama.com/common/adzone/selfAdzoneCreate.json", MainForm.AliCookie);

                var selfAdzoneCreate = new SelfAdzoneCreate();
                var jsonsucceed = false;

                selfAdzoneCreate = JsonFormat.Str_To_Class<SelfAdzoneCreate>(str, out jsonsucceed);

                if (!jsonsucceed || selfAdzoneCreate == null || selfAdzoneCreate.Data == null)
                {
                    MainForm.AliIsLogin = false;
                    ShowLog.Show("新建导购位失败!", Color.Red);
                }
                else
                {
                    // Even on success the login flag is cleared, so the user logs in again and
                    // GetGuideList reloads adzoneManage with the new adzone.
                    MainForm.AliIsLogin = false;
                    ShowLog.Show("新建导购位成功!请重新登录阿里联盟帐号!", Color.DarkOrange);

                    return;
                }
            }

            // Reached when no entry matched and no earlier pid was kept; the request and outcome
            // handling mirror the catch block, with its own failure message.
            if (MainForm.adminpid == string.Empty)
            {
                var request = new MyHttpRequest();

                request.SetDefault();

                var token = MainForm.AliCookie.GetCookieValue("_tb_token_");

                request.Method = "POST";

                var postString = "tag=29&gcid=8&siteid=" + MainForm.tgwid + "&selectact=add&newadzonename=weixin&t=" + MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now) + "&_tb_token_=" + token;

                request.PostData = System.Text.Encoding.UTF8.GetBytes(postString);

                var str = request.HttpRequest("https://pub.alimama.com/common/adzone/selfAdzoneCreate.json", MainForm.AliCookie);

                var selfAdzoneCreate = new SelfAdzoneCreate();
                var jsonsucceed = false;

                selfAdzoneCreate = JsonFormat.Str_To_Class<SelfAdzoneCreate>(str, out jsonsucceed);

                if (!jsonsucceed || selfAdzoneCreate == null || selfAdzoneCreate.Data == null)
                {
                    MainForm.AliIsLogin = false;
                    ShowLog.Show("pid为空!且新建导购位失败!", Color.Red);
                }
                else
                {
                    MainForm.AliIsLogin = false;
                    ShowLog.Show("新建导购位成功!请重新登录阿里联盟帐号!", Color.DarkOrange);

                    return;
                }
            }
        }

        /// <summary>
        /// Wires hover images for five image labels, points Login at this form's AliLogin, fills
        /// comboBox1 from the cache file, then restores control values from Setting.ini before
        /// clearing start.
        /// </summary>
        private void initialization()
        {
            label18.MouseEnter += delegate { label18.Image = Resources.wechat_photoenterps; };
            label18.MouseLeave += delegate { label18.Image = Resources.wechat_photoenter; };
            label18.Cursor = Cursors.Hand;

            label16.MouseEnter += delegate { label16.Image = Resources.wechat_photoenterps; };
            label16.MouseLeave += delegate { label16.Image = Resources.wechat_photoenter; };
            label16.Cursor = Cursors.Hand;

            label19.MouseEnter += delegate { label19.Image = Resources.wechat_photoenterps; };
            label19.MouseLeave += delegate { label19.Image = Resources.wechat_photoenter; };
            label19.Cursor = Cursors.Hand;

            label14.MouseEnter += delegate { label14.Image = Resources.wechat_photoenterps; };
            label14.MouseLeave += delegate { label14.Image = Resources.wechat_photoenter; };
            label14.Cursor = Cursors.Hand;

            label9.MouseEnter += delegate { label9.Image = Resources.set_loginps; };
            label9.MouseLeave += delegate { label9.Image = Resources.set_login; };
            label9.Cursor = Cursors.Hand;

            Login = AliLogin;

            // The cache written by GetGuideList is loaded first, so comboBox1 already holds the
            // previous entries when the saved settings are read.
            if (File.Exists(Application.StartupPath + "\\Data\\guideListconfig.ini"))
            {
                var streamReader = new StreamReader(Application.StartupPath + "\\Data\\guideListconfig.ini", System.Text.Encoding.Default);
                var text = string.Empty;
                while ((text = streamReader.ReadLine()) != null) comboBox1.Items.Add(text);
                streamReader.Close();
            }
            // Uses the same path and the same empty list as SettingForm_FormClosing, so values
            // saved on close come back here.
            MyConfigClass.Read(this, Application.StartupPath + "\\Data\\Setting.ini", new List<string>());
            // Copied here because the checkBox2, checkBox3 and checkBox4 handlers skipped writing
            // these settings while values were being restored.
            Settings.Default.friendsAutoReply = checkBox3.Checked;
            Settings.Default.groupAutoReply = checkBox2.Checked;
            Settings.Default.WithoutReplyWhitList = checkBox4.Checked;
            start = false;
        }

        /// <summary>
        /// Lays out the four panels and their controls and attaches the click, change and closing
        /// handlers. radioButton1.Checked is set before its handler is attached, so that handler
        /// does not run during construction.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            label13 = new Label();
            label12 = new Label();
            textBox3 = new TextBox();
            label11 = new Label();
            comboBox1 = new ComboBox();
            label10 = new Label();
            label9 = new Label();
            label8 = new Label();
            textBox2 = new TextBox();
            label4 = new Label();
            textBox1 = new TextBox();
            label3 = new Label();
            radioButton2 = new RadioButton();
            radioButton1 = new RadioButton();
            label2 = new Label();
            label6 = new Label();
            panel2 = new Panel();
            linkLabel3 = new LinkLabel();
            checkBox1 = new CheckBox();
            label18 = new Label();
            checkBox7 = new CheckBox();
            label5 = new Label();
            panel3 = new Panel();
            label7 = new Label();
            textBox6 = new TextBox();
            label1 = new Label();
            label14 = new Label();
            label15 = new Label();
            checkBox2 = new CheckBox();
            checkBox3 = new CheckBox();
            panel4 = new Panel();
            label19 = new Label();
            label16 = new Label();
            label17 = new Label();
            checkBox4 = new CheckBox();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            //
            // panel1
            //
            panel1.BackColor = Color.White;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(label13);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(textBox3);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(textBox2);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(radioButton2);
            panel1.Controls.Add(radioButton1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label6);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(401, 426);
            panel1.TabIndex = 0;
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Font = new Font("微软雅黑", 11F);
            label13.ForeColor = Color.FromArgb(108, 108, 108);
            label13.Location = new Point(131, 364);
            label13.Name = "label13";
            label13.Size = new Size(219, 20);
            label13.TabIndex = 43;
            label13.Text = "程序会为您自动创建微信推广位";
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Font = new Font("微软雅黑", 11F);
            label12.ForeColor = Color.FromArgb(108, 108, 108);
            label12.Location = new Point(29, 303);
            label12.Name = "label12";
            label12.Size = new Size(261, 20);
            label12.TabIndex = 42;
            label12.Text = "推广管理-导购管理-里面绑定的微信号";
            //
            // textBox3
            //
            textBox3.BorderStyle = BorderStyle.FixedSingle;
            textBox3.Font = new Font("微软雅黑", 12F);
            textBox3.ForeColor = Color.FromArgb(108, 108, 108);
            textBox3.Location = new Point(109, 332);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(239, 29);
            textBox3.TabIndex = 41;
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Font = new Font("微软雅黑", 12F);
            label11.ForeColor = Color.FromArgb(108, 108, 108);
            label11.Location = new Point(29, 335);
            label11.Name = "label11";
            label11.Size = new Size(58, 21);
            label11.TabIndex = 40;
            label11.Text = "微信号";
            //
            // comboBox1
            //
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Font = new Font("微软雅黑", 12F);
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(145, 242);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(202, 29);
            comboBox1.TabIndex = 39;
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Font = new Font("微软雅黑", 13F);
            label10.Location = new Point(15, 242);
            label10.Name = "label10";
            label10.Size = new Size(118, 24);
            label10.TabIndex = 38;
            label10.Text = "选择推广位：";
            //
            // label9
            //
            label9.Font = new Font("微软雅黑", 12F);
            label9.ForeColor = Color.White;
            label9.Image = Resources.set_login;
            label9.Location = new Point(272, 184);
            label9.Name = "label9";
            label9.Size = new Size(75, 30);
            label9.TabIndex = 37;
            label9.Text = "登录";
            label9.TextAlign = ContentAlignment.MiddleCenter;
            label9.Click += label9_Click;
            //
            // label8
            //
            label8.Font = new Font("微软雅黑", 12F, FontStyle.Underline);
            label8.ForeColor = Color.FromArgb(108, 108, 108);
            label8.Location = new Point(33, 189);
            label8.Name = "label8";
            label8.Size = new Size(233, 21);
            label8.TabIndex = 36;
            label8.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBox2
            //
            textBox2.BorderStyle = BorderStyle.FixedSingle;
            textBox2.Font = new Font("微软雅黑", 12F);
            textBox2.ForeColor = Color.FromArgb(108, 108, 108);
            textBox2.Location = new Point(109, 135);
            textBox2.Name = "textBox2";
            textBox2.PasswordChar = '*';
            textBox2.Size = new Size(239, 29);
            textBox2.TabIndex = 34;
            textBox2.TextChanged += textBox2_TextChanged;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font("微软雅黑", 12F);
            label4.ForeColor = Color.FromArgb(108, 108, 108);
            label4.Location = new Point(29, 138);
            label4.Name = "label4";
            label4.Size = new Size(74, 21);
            label4.TabIndex = 33;
            label4.Text = "登录密码";
            //
            // textBox1
            //
            textBox1.BorderStyle = BorderStyle.FixedSingle;
            textBox1.Font = new Font("微软雅黑", 12F);
            textBox1.ForeColor = Color.FromArgb(108, 108, 108);
            textBox1.Location = new Point(109, 90);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(239, 29);
            textBox1.TabIndex = 32;
            textBox1.TextChanged += textBox1_TextChanged;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("微软雅黑", 12F);
            label3.ForeColor = Color.FromArgb(108, 108, 108);
            label3.Location = new Point(29, 93);
            label3.Name = "label3";
            label3.Size = new Size(58, 21);
            label3.TabIndex = 31;
            label3.Text = "登录名";
            //
            // radioButton2
            //
            radioButton2.AutoSize = true;
            radioButton2.FlatStyle = FlatStyle.Flat;
            radioButton2.Font = new Font("微软雅黑", 13F);
            radioButton2.ForeColor = Color.FromArgb(25, 125, 200);
            radioButton2.Location = new Point(203, 43);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(135, 28);
            radioButton2.TabIndex = 23;
            radioButton2.Text = "旺旺快捷登录";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += radioButton2_CheckedChanged;
            //
            // radioButton1
            //
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.FlatStyle = FlatStyle.Flat;
            radioButton1.Font = new Font("微软雅黑", 13F);
            radioButton1.ForeColor = Color.FromArgb(25, 125, 200);
            radioButton1.Location = new Point(69, 43);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(99, 28);
            radioButton1.TabIndex = 22;
            radioButton1.TabStop = true;
            radioButton1.Text = "普通登录";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += radioButton1_CheckedChanged;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font("微软雅黑", 13F);
            label2.Location = new Point(15, 7);
            label2.Name = "label2";
            label2.Size = new Size(144, 24);
            label2.TabIndex = 21;
            label2.Text = "阿里妈妈-设置：";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Font = new Font("微软雅黑", 12F);
            label6.ForeColor = Color.FromArgb(25, 125, 200);
            label6.Location = new Point(57, 99);
            label6.Name = "label6";
            label6.Size = new Size(291, 63);
            label6.TabIndex = 35;
            label6.Text = "1、请在电脑上登录阿里旺旺\r\n\r\n2、系统或获取帐号快捷登录（不掉线）";
            label6.Visible = false;
            //
            // panel2
            //
            panel2.BackColor = Color.White;
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(linkLabel3);
            panel2.Controls.Add(checkBox1);
            panel2.Controls.Add(label18);
            panel2.Controls.Add(checkBox7);
            panel2.Controls.Add(label5);
            panel2.Location = new Point(455, 12);
            panel2.Name = "panel2";
            panel2.Size = new Size(384, 130);
            panel2.TabIndex = 1;
            //
            // linkLabel3
            //
            linkLabel3.AutoSize = true;
            linkLabel3.Font = new Font("微软雅黑", 12F);
            linkLabel3.ForeColor = Color.FromArgb(25, 125, 200);
            linkLabel3.LinkColor = Color.FromArgb(25, 125, 200);
            linkLabel3.Location = new Point(215, 85);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new Size(58, 21);
            linkLabel3.TabIndex = 44;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "选择群";
            linkLabel3.LinkClicked += linkLabel3_LinkClicked;
            //
            // checkBox1
            //
            checkBox1.AutoSize = true;
            checkBox1.FlatStyle = FlatStyle.Flat;
            checkBox1.Font = new Font("微软雅黑", 12F);
            checkBox1.ForeColor = Color.FromArgb(108, 108, 108);
            checkBox1.Location = new Point(9, 83);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(202, 25);
            checkBox1.TabIndex = 32;
            checkBox1.Text = "通过好友后自动邀请进群";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            //
            // label18
            //
            label18.Font = new Font("微软雅黑", 12F);
            label18.ForeColor = Color.White;
            label18.Image = Resources.wechat_photoenter;
            label18.Location = new Point(265, 39);
            label18.Name = "label18";
            label18.Size = new Size(100, 30);
            label18.TabIndex = 31;
            label18.Text = "回复设置";
            label18.TextAlign = ContentAlignment.MiddleCenter;
            label18.Click += label18_Click;
            //
            // checkBox7
            //
            checkBox7.AutoSize = true;
            checkBox7.FlatStyle = FlatStyle.Flat;
            checkBox7.Font = new Font("微软雅黑", 12F);
            checkBox7.ForeColor = Color.FromArgb(108, 108, 108);
            checkBox7.Location = new Point(9, 42);
            checkBox7.Name = "checkBox7";
            checkBox7.Size = new Size(234, 25);
            checkBox7.TabIndex = 24;
            checkBox7.Text = "自动通过好友验证并发送内容";
            checkBox7.UseVisualStyleBackColor = true;
            checkBox7.CheckedChanged += checkBox7_CheckedChanged;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Font = new Font("微软雅黑", 13F);
            label5.Location = new Point(5, 7);
            label5.Name = "label5";
            label5.Size = new Size(118, 24);
            label5.TabIndex = 20;
            label5.Text = "加好友验证：";
            //
            // panel3
            //
            panel3.BackColor = Color.White;
            panel3.BorderStyle = BorderStyle.FixedSingle;
            panel3.Controls.Add(label7);
            panel3.Controls.Add(textBox6);
            panel3.Controls.Add(label1);
            panel3.Location = new Point(455, 148);
            panel3.Name = "panel3";
            panel3.Size = new Size(384, 155);
            panel3.TabIndex = 2;
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Font = new Font("微软雅黑", 12F);
            label7.ForeColor = Color.FromArgb(108, 108, 108);
            label7.Location = new Point(6, 83);
            label7.Name = "label7";
            label7.Size = new Size(298, 63);
            label7.TabIndex = 30;
            label7.Text = "请输入微信号 输入多个用,隔开\r\n主人微信可以和群主一样的指令功能，踢\r\n人、拉黑、修改积分等操作";
            //
            // textBox6
            //
            textBox6.BorderStyle = BorderStyle.FixedSingle;
            textBox6.Font = new Font("微软雅黑", 12F);
            textBox6.ForeColor = Color.FromArgb(108, 108, 108);
            textBox6.Location = new Point(9, 50);
            textBox6.Name = "textBox6";
            textBox6.Size = new Size(356, 29);
            textBox6.TabIndex = 29;
            textBox6.TextChanged += textBox6_TextChanged;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font("微软雅黑", 13F);
            label1.Location = new Point(5, 12);
            label1.Name = "label1";
            label1.Size = new Size(100, 24);
            label1.TabIndex = 21;
            label1.Text = "主人微信：";
            //
            // label14
            //
            label14.Font = new Font("微软雅黑", 12F);
            label14.ForeColor = Color.White;
            label14.Image = Resources.wechat_photoenter;
            label14.Location = new Point(462, 407);
            label14.Name = "label14";
            label14.Size = new Size(100, 30);
            label14.TabIndex = 32;
            label14.Text = "导出数据";
            label14.TextAlign = ContentAlignment.MiddleCenter;
            label14.Click += label14_Click;
            //
            // label15
            //
            label15.AutoSize = true;
            label15.Font = new Font("微软雅黑", 12F);
            label15.ForeColor = Color.FromArgb(108, 108, 108);
            label15.Location = new Point(577, 403);
            label15.Name = "label15";
            label15.Size = new Size(202, 42);
            label15.TabIndex = 33;
            label15.Text = "导出用户邀请、积分数据、\r\n订单绑定数据";
            //
            // checkBox2
            //
            checkBox2.AutoSize = true;
            checkBox2.FlatStyle = FlatStyle.Flat;
            checkBox2.Font = new Font("微软雅黑", 15F);
            checkBox2.ForeColor = Color.FromArgb(25, 125, 200);
            checkBox2.Location = new Point(200, 44);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(48, 31);
            checkBox2.TabIndex = 45;
            checkBox2.Text = "群";
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += checkBox2_CheckedChanged;
            //
            // checkBox3
            //
            checkBox3.AutoSize = true;
            checkBox3.FlatStyle = FlatStyle.Flat;
            checkBox3.Font = new Font("微软雅黑", 15F);
            checkBox3.ForeColor = Color.FromArgb(25, 125, 200);
            checkBox3.Location = new Point(10, 44);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new Size(68, 31);
            checkBox3.TabIndex = 44;
            checkBox3.Text = "好友";
            checkBox3.UseVisualStyleBackColor = true;
            checkBox3.CheckedChanged += checkBox3_CheckedChanged;
            //
            // panel4
            //
            panel4.BackColor = Color.White;
            panel4.BorderStyle = BorderStyle.FixedSingle;
            panel4.Controls.Add(checkBox4);
            panel4.Controls.Add(label19);
            panel4.Controls.Add(label16);
            panel4.Controls.Add(checkBox2);
            panel4.Controls.Add(label17);
            panel4.Controls.Add(checkBox3);
            panel4.Location = new Point(455, 309);
            panel4.Name = "panel4";
            panel4.Size = new Size(384, 88);
            panel4.TabIndex = 34;
            //
            // label19
            //
            label19.Font = new Font("微软雅黑", 12F);
            label19.ForeColor = Color.White;
            label19.Image = Resources.wechat_photoenter;
            label19.Location = new Point(259, 44);
            label19.Name = "label19";
            label19.Size = new Size(100, 30);
            label19.TabIndex = 47;
            label19.Text = "回复设置";
            label19.TextAlign = ContentAlignment.MiddleCenter;
            label19.Click += label19_Click;
            //
            // label16
            //
            label16.Font = new Font("微软雅黑", 12F);
            label16.ForeColor = Color.White;
            label16.Image = Resources.wechat_photoenter;
            label16.Location = new Point(89, 44);
            label16.Name = "label16";
            label16.Size = new Size(100, 30);
            label16.TabIndex = 46;
            label16.Text = "回复设置";
            label16.TextAlign = ContentAlignment.MiddleCenter;
            label16.Click += label16_Click;
            //
            // label17
            //
            label17.AutoSize = true;
            label17.Font = new Font("微软雅黑", 13F);
            label17.Location = new Point(5, 7);
            label17.Name = "label17";
            label17.Size = new Size(118, 24);
            label17.TabIndex = 20;
            label17.Text = "关键词回复：";
            //
            // checkBox4
            //
            checkBox4.AutoSize = true;
            checkBox4.FlatStyle = FlatStyle.Flat;
            checkBox4.Font = new Font("微软雅黑", 12F);
            checkBox4.ForeColor = Color.FromArgb(108, 108, 108);
            checkBox4.Location = new Point(213, 12);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new Size(154, 25);
            checkBox4.TabIndex = 48;
            checkBox4.Text = "白名单人员不触发";
            checkBox4.UseVisualStyleBackColor = true;
            checkBox4.CheckedChanged += checkBox4_CheckedChanged;
            //
            // SettingForm
            //
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(865, 450);
            Controls.Add(panel4);
            Controls.Add(label15);
            Controls.Add(label14);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SettingForm";
            Text = "OrderForm";
            FormClosing += SettingForm_FormClosing;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Exports users and then orders, each through its own save dialog via ToExcel. Column
        /// aliases become the headers, and SQLite datetime with unixepoch and localtime turns
        /// stored Unix seconds into local time text. A table with no rows skips its dialog;
        /// cancelling the first dialog returns before the order export runs.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog;
            DataTable dataTable = null;
            dataTable = MyWxDBClass.SqlDataTable(
    "select wu_id as '编号',wu_uin as '微信号',wu_nic as '昵称',wu_integral as '可用积分',wu_all_integral as '总积分',wu_wqr_integral as '未确认积分',wu_ysy_integral as '已使用积分',wu_jq as '邀请数',wu_tq as '退群数',wu_yx as '有效邀请数',wu_yqr_ordernum as '已确认订单数',wu_wqr_ordernum as '未确认订单数',wu_sx_ordernum as '失效订单数',wu_orderendnum4 as '订单后4位',wu_wxh as '微信号',datetime(wu_scqd_time, 'unixepoch', 'localtime') as '上次签到时间',wu_lxqd as '连续签到次数' from wx_user_tb");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                saveFileDialog = new SaveFileDialog { FileName = "用户数据.xls" };
                if (saveFileDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(saveFileDialog.FileName)) return;
                ToExcel.WriteExcelByStream(dataTable, saveFileDialog.FileName, "utf-8");
                dataTable.Dispose();
            }
            dataTable = MyWxDBClass.SqlDataTable(
    "select wo_id as '编号',datetime(wo_createtime, 'unixepoch', 'localtime') as '创建时间',wo_ordernum as '订单号',wo_title as '商品标题',wo_state as '订单状态(付款12结算3失效13成功14)',wo_price as '付款金额',wo_discount_and_subsidy as '佣金率',wo_yj as '佣金',wo_integral as '积分',wo_wg_nic as '绑定群',wo_wg_roomid as '绑定群id',wo_wu_nic as '绑定人',wo_wu_uin as '绑定人微信',wo_goodsid as '商品id' from wx_order_tb");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                saveFileDialog = new SaveFileDialog { FileName = "订单数据.xls" };
                if (saveFileDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(saveFileDialog.FileName)) return;
                ToExcel.WriteExcelByStream(dataTable, saveFileDialog.FileName, "utf-8");

                dataTable.Dispose();
            }
        }

        private void label16_Click(object sender, EventArgs e)
        {
            // Passing MainForm.ReplyContentFriendsList by ref lets AutoReplyForm replace the field
            // itself, not just edit the list; label19_Click does the same for the group list.
            new AutoReplyForm(ref MainForm.ReplyContentFriendsList)
            { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private void label18_Click(object sender, EventArgs e)
        {
            new J_AddFriendVerification { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private void label19_Click(object sender, EventArgs e)
        {
            new AutoReplyForm(ref MainForm.ReplyContentGroupList)
            { StartPosition = FormStartPosition.CenterParent }.ShowDialog();

        }

        private void label9_Click(object sender, EventArgs e)
        {
            Login();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new SelectGroup { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        /// <summary>
        /// Mode 0 shows the name and password fields; radioButton2 sets mode 1 and shows the
        /// instruction label instead. Each handler acts only for the button that became checked, so
        /// the other button's unchecking event does nothing.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                MainForm.AliLoginType = 0;
                label3.Visible = true;
                textBox1.Visible = true;
                label4.Visible = true;
                textBox2.Visible = true;

                label6.Visible = false;
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                MainForm.AliLoginType = 1;
                label3.Visible = false;
                textBox1.Visible = false;
                label4.Visible = false;
                textBox2.Visible = false;

                label6.Visible = true;
            }
        }

        private void SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves control values through MyConfigClass to the file that initialization reads.
            MyConfigClass.Save(this, Application.StartupPath + "\\Data\\Setting.ini", new List<string>());
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Stored trimmed on each change, so MainForm holds the current field text without
            // surrounding spaces.
            MainForm.AliUserName = textBox1.Text.Trim();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            MainForm.AliPassWord = textBox2.Text.Trim();
        }

        /// <summary>
        /// Rebuilds the list on each change from comma-separated text. Blank pieces are dropped but
        /// kept pieces are not trimmed: "a, ,b" gives a and b, while "a, b" gives a and " b" with
        /// its leading space.
        /// </summary>
        private void textBox6_TextChanged(object sender, EventArgs e)
        {
            MainForm.ManageList.Clear();
            if (!string.IsNullOrEmpty(textBox6.Text.Trim()))
            {
                MainForm.ManageList.AddRange(textBox6.Text.Split(','));
                MainForm.ManageList.RemoveAll(s => string.IsNullOrEmpty(s.Trim()));
            }
        }
    }
}
