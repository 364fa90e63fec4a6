/*
 * Binds a reply carrying a success flag, a message and a "resp" object whose keys are all skipped.
 */
using Newtonsoft.Json;


namespace BRARITIA.webtool
{
    public class CreatTpwd
    {
        [JsonProperty("isSuccess")]
        public bool IsSuccess { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("resp")]
        public Resp Resp { get; set; }
    }

    public class Resp
    {
    }
}
