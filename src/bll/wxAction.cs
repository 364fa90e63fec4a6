using System.Collections.Generic;

namespace BRARITIA.bll
{
    /// <summary>
    /// 微信网页版客户端
    /// </summary>
    public class wxAction
    {
        public static string wxUserName = string.Empty;

        public List<MyInfoClass.wxActionInfo> ActionList = new List<MyInfoClass.wxActionInfo>();

        public List<MyInfoClass.wxGroupInfo> GroupList = new List<MyInfoClass.wxGroupInfo>();
    }
}
