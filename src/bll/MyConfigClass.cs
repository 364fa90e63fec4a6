using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.bll
{
    public class MyConfigClass
    {
        public static void Read(Form form, string path, List<string> except) { }

        public static void Save(Form form, string path, List<string> except) { }
    }
}
