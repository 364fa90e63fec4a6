/*
 * Saves and restores the state of a form's check boxes, radio buttons, combo boxes and text boxes
 * in an ini-style text file that holds one section per form. Save reads the whole file with
 * ReadFile, replaces only this form's section and writes every section back. Read finds the form's
 * section and pushes each stored value into the control with that name. Both methods reach nested
 * controls through AllControls, and both skip names in except.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BRARITIA.bll
{
    /// <summary>
    /// 窗体上文本框、勾选框、单选框、下拉框的状态存进 ini 文件([窗体名] 下一行一个 控件名=值),
    /// except 里的控件名跳过
    /// </summary>
    public class MyConfigClass
    {
        /// <summary>
        /// Returns at once when the file or the form's section is missing; a control whose name has
        /// no stored value keeps its current state.
        /// </summary>
        public static void Read(Form form, string path, List<string> except)
        {
            Dictionary<string, string> values;
            if (!ReadFile(path).TryGetValue(form.Name, out values))
                return;
            foreach (Control c in AllControls(form))
            {
                string value;
                if (except.Contains(c.Name) || !values.TryGetValue(c.Name, out value))
                    continue;
                // Save writes booleans with bool.ToString, so only the exact text "True" checks
                // the control; any other text unchecks it.
                if (c is CheckBox)
                    ((CheckBox)c).Checked = value == "True";
                else if (c is RadioButton)
                    ((RadioButton)c).Checked = value == "True";
                else if (c is ComboBox)
                {
                    ComboBox box = (ComboBox)c;
                    // A DropDownList combo box is set by index: the stored text is looked up among
                    // its items, and a value no longer in the list leaves the selection unchanged.
                    if (box.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        int i = box.Items.IndexOf(value);
                        if (i >= 0)
                            box.SelectedIndex = i;
                    }
                    else
                        box.Text = value;
                }
                else if (c is TextBox)
                    c.Text = Unescape(value);
            }
        }

        /// <summary>
        /// The form's section is rebuilt from the current controls, so a control named in except
        /// loses any value stored for it earlier. Sections of other forms are written back as
        /// ReadFile found them.
        /// </summary>
        public static void Save(Form form, string path, List<string> except)
        {
            Dictionary<string, Dictionary<string, string>> sections = ReadFile(path);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (Control c in AllControls(form))
            {
                // Unnamed controls are skipped because their name would be the key.
                if (except.Contains(c.Name) || string.IsNullOrEmpty(c.Name))
                    continue;
                // Text box values escape the backslash first, then CR and LF become \r and \n, so
                // every value fits on one line. For example, a text box holding a, a line break,
                // then b is saved as a\nb, and Unescape turns it back.
                if (c is CheckBox)
                    values[c.Name] = ((CheckBox)c).Checked.ToString();
                else if (c is RadioButton)
                    values[c.Name] = ((RadioButton)c).Checked.ToString();
                else if (c is ComboBox)
                    values[c.Name] = c.Text;
                else if (c is TextBox)
                    values[c.Name] = c.Text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
            }
            sections[form.Name] = values;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in sections)
            {
                sb.AppendLine("[" + section.Key + "]");
                foreach (KeyValuePair<string, string> pair in section.Value)
                    sb.AppendLine(pair.Key + "=" + pair.Value);
            }
            // The whole file is rewritten in UTF-8, the encoding ReadFile reads with.
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Reverses Save's escaping. A backslash takes the next character: n becomes LF, r becomes
        /// CR, and any other character, including a second backslash, stays itself. The stored text
        /// a\\b\nc becomes a\b, a line break, then c. A backslash at the very end is kept.
        /// </summary>
        private static string Unescape(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    i++;
                    sb.Append(value[i] == 'n' ? '\n' : value[i] == 'r' ? '\r' : value[i]);
                }
                else
                    sb.Append(value[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Depth-first list of every descendant control, each parent before its children; the
        /// starting control itself is not included.
        /// </summary>
        private static List<Control> AllControls(Control parent)
        {
            List<Control> list = new List<Control>();
            foreach (Control c in parent.Controls)
            {
                list.Add(c);
                list.AddRange(AllControls(c));
            }
            return list;
        }

        private static Dictionary<string, Dictionary<string, string>> ReadFile(string path)
        {
            Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
            // A missing file yields an empty map, so Read returns early and Save writes a fresh
            // file.
            if (!File.Exists(path))
                return sections;
            // Stays null until the first section header, so key lines before any section are
            // ignored.
            Dictionary<string, string> values = null;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // A bracketed line starts a new section, and a repeated section name replaces the
                // earlier one's values. Keys are split at the first '=', so values may contain
                // '='. Lines without '=' are skipped, and nothing is trimmed.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    values = new Dictionary<string, string>();
                    sections[line.Substring(1, line.Length - 2)] = values;
                }
                else if (values != null && line.Contains("="))
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
            return sections;
        }
    }
}
