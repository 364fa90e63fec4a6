/*
 * A serializable pair of name and value strings, both starting empty.
 */
using System;

namespace BRARITIA.webtool
{
    [Serializable]
    public class MyParameInfo
    {
        public string Name = string.Empty;
        public string Value = string.Empty;
    }

}
