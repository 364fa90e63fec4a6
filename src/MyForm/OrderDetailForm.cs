using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class OrderDetailForm : Form
    {

        public OrderDetailForm(string sqlWhere)
        {

        }
    }
}
