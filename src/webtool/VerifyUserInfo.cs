/*
 * Holds a value together with its verify ticket, both starting empty.
 */
namespace BRARITIA.webtool
{
    public class VerifyUserInfo
    {
        public string Value = string.Empty;
        public string VerifyUserTicket = string.Empty;
    }

}
