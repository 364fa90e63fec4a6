/*
 * Binds an application ID string and a numeric type from JSON keys AppID and Type.
 */
using System;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace BRARITIA.webtool
{
    public class AppInfo
    {
        [JsonProperty("AppID")]
        public string AppID { get; set; }

        [JsonProperty("Type")]
        public long Type { get; set; }
    }
}
