using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class J_AliLoginForm : Form
    {

        public J_AliLoginForm()
        {

        }
    }
}
