using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class AutoReplyForm : Form
    {

        public AutoReplyForm(ref List<bll.MyInfoClass.ReplyContentInfo> list)
        {

        }
    }
}
