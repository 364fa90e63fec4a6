using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class RemoveUserSettingForm : Form
    {

        public RemoveUserSettingForm()
        {

        }
    }
}
