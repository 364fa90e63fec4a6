using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class ReplyForm : Form
    {

        public ReplyForm(string toUserName, string content)
        {

        }
    }
}
