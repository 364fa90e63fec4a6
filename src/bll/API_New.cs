namespace BRARITIA.bll
{
    public class API_New
    {
        public class UserInfo
        {
            public bool CanUsing;
            public string Msg = string.Empty;
        }

        public enum SafeType
        {
            非法请求,
            在别处使用登录此账号
        }

        public bool PostByLogin(string user, string pass, string macCode, out UserInfo info)
        {
            info = new UserInfo();
            return false;
        }

        public SafeType PostBySafe()
        {
            return SafeType.非法请求;
        }
    }
}
