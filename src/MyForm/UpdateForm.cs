using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class UpdateForm : Form
    {
        public static string ProName = string.Empty;
        public bool updatepro;

        public UpdateForm(string logText, string exeUrl, string currentVer)
        {

        }
    }
}
