using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class J_AddFriendVerification : Form
    {

        public J_AddFriendVerification()
        {

        }
    }
}
