using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class MsgForm : Form
    {

        public MsgForm(string title, string text, bool b, int width, int height)
        {

        }
    }
}
