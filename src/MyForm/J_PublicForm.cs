using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class J_PublicForm : Form
    {
        public bool Save;
        public string Contentstr = string.Empty;

        public J_PublicForm(string content, string str, bool b, string title, int width, int height)
        {
            Contentstr = content;
        }
    }
}
