/*
 * Binds Count and an array of List items; a missing List key leaves an empty array.
 */
using System.Collections.Generic;

namespace BRARITIA.webtool
{
    public class SyncKey
    {
        [Newtonsoft.Json.JsonProperty("Count")]
        public long Count { get; set; }

        [Newtonsoft.Json.JsonProperty("List")]
        public List[] List = new List[0];
    }
}
