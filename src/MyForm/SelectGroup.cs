using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class SelectGroup : Form
    {

        public SelectGroup()
        {

        }
    }
}
