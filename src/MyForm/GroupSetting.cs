using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class GroupSetting : Form
    {

        public GroupSetting(string groupNic, string groupUserName, string chatRoomID, int memberCount)
        {

        }
    }
}
