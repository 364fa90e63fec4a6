using System.Collections.Generic;

namespace BRARITIA.bll
{
    public class Sqlite_helper
    {
        public List<string> Sql_Column(string sql) { return null; }

        public int Sql_Execute(string sql) { return 0; }
    }
}
