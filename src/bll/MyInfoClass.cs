/*
 * Plain data holders for affiliate goods, earnings and orders, candy gift exchanges, and chat
 * automation: groups, users, reply settings and a queue of pending chat actions. Almost every
 * member is a private field behind a pass-through property, and most fields start as string.Empty,
 * zero or a new list, so reads do not see null unless a caller assigns it. A wxActionInfo wraps
 * one queued action: SendType names the kind, the object-typed ActionData carries a payload such
 * as one of the wxActionInfo_* classes, and the retry count, result code and timestamps track
 * processing. wxUserInfo is the only type with logic: its NickName, Uin and Wxh getters parse
 * "_et_" markers out of stored names and cache what they find. The [Serializable] types form one
 * graph, since wxGroupInfo holds a list of wxUserInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;



namespace BRARITIA.bll
{
    /// <summary>
    /// The outer class holds no state of its own; it only scopes the nested types, so callers refer
    /// to them as MyInfoClass.wxUserInfo, MyInfoClass.OrderInfo and so on.
    /// </summary>
    public class MyInfoClass
    {


        /// <summary>
        /// 阿里妈妈 订单收入 收入比率 领取金额
        /// </summary>
        public class AliEstimatesInfo
        {
            /// <summary>
            /// These earnings figures are doubles, while the money fields in OrderInfo are decimal,
            /// so combining the two kinds of value needs an explicit conversion.
            /// </summary>
            private double lastMonthEstimatesPrice;
            private double thisMonthEstimatesPrice;
            private int todayClickNum;
            private double todayEstimatesPrice;
            private double yesterdayEstimatesPrice;

            public double LastMonthEstimatesPrice { get { return lastMonthEstimatesPrice; } set { lastMonthEstimatesPrice = value; } }
            public double ThisMonthEstimatesPrice { get { return thisMonthEstimatesPrice; } set { thisMonthEstimatesPrice = value; } }
            /// <summary>
            /// TodayClickNum is the only integer here; the four amounts are doubles that stay 0
            /// until assigned, so 0 may mean either unset or no earnings.
            /// </summary>
            public int TodayClickNum { get { return todayClickNum; } set { todayClickNum = value; } }
            public double TodayEstimatesPrice { get { return todayEstimatesPrice; } set { todayEstimatesPrice = value; } }
            public double YesterdayEstimatesPrice { get { return yesterdayEstimatesPrice; } set { yesterdayEstimatesPrice = value; } }

        }
        /// <summary>
        /// 阿里妈妈 查淘宝 数据格式
        /// </summary>
        public class AliGoodsInfo
        {
            /// <summary>
            /// Dtk, Qq, Ty and State all start false, so an object that was built but never filled
            /// reports an item that is off the shelf and in none of the flagged lists.
            /// </summary>
            private bool dtk = false;
            /// <summary>
            /// GoodsPrice, LastPrice and QuanPrice are stored independently; nothing here keeps
            /// LastPrice equal to GoodsPrice minus QuanPrice, so whoever fills the object must set
            /// all three consistently.
            /// </summary>
            private double goodsPrice = 0;
            private double lastPrice = 0;
            private bool qq = false;
            private double quanPrice = 0;
            private bool state = false;
            /// <summary>
            /// TkRate holds the percentage figure itself, such as 30.6, not a fraction such as
            /// 0.306, so any arithmetic with it has to divide by 100.
            /// </summary>
            private double tkRate = 0;
            private bool ty = false;

            /// <summary>
            /// Each text field starts as string.Empty rather than null, so callers can call string
            /// methods or compare with string.Empty without a null check, unless a setter was given
            /// null.
            /// </summary>
            private string couponLink = string.Empty;
            private string goodsID = string.Empty;
            private string goodsImgUrl = string.Empty;
            private string goodsTitle = string.Empty;
            private string nick = string.Empty;
            private string pvId = string.Empty;
            /// <summary>
            /// The 30-day sales count is kept as text, so sorting or comparing items by sales needs
            /// parsing first, and a non-numeric value is stored without complaint.
            /// </summary>
            private string sellnum30 = string.Empty;
            private string shortLink = string.Empty;
            private string tkl = string.Empty;

            /// <summary>
            /// 优惠卷链接
            /// </summary>
            public string CouponLink { get { return couponLink; } set { couponLink = value; } }
            /// <summary>
            /// dataoke输出将返回十分钟秒杀商品
            /// </summary>
            public bool Dtk { get { return dtk; } set { dtk = value; } }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string GoodsID { get { return goodsID; } set { goodsID = value; } }
            /// <summary>
            /// 商品图片
            /// </summary>
            public string GoodsImgUrl { get { return goodsImgUrl; } set { goodsImgUrl = value; } }
            /// <summary>
            /// 商品原价
            /// </summary>
            public double GoodsPrice { get { return goodsPrice; } set { goodsPrice = value; } }
            /// <summary>
            /// 商品标题
            /// </summary>
            public string GoodsTitle { get { return goodsTitle; } set { goodsTitle = value; } }
            /// <summary>
            /// 商品券后价
            /// </summary>
            public double LastPrice { get { return lastPrice; } set { lastPrice = value; } }
            /// <summary>
            /// 卖家昵称
            /// </summary>
            public string Nick { get { return nick; } set { nick = value; } }
            /// <summary>
            /// 链接中的pvid
            /// </summary>
            public string PvId { get { return pvId; } set { pvId = value; } }
            /// <summary>
            /// dataoke将返回7天实效商品
            /// </summary>
            public bool Qq { get { return qq; } set { qq = value; } }
            /// <summary>
            /// 优惠券金额
            /// </summary>
            public double QuanPrice { get { return quanPrice; } set { quanPrice = value; } }
            /// <summary>
            /// 30天销量
            /// </summary>
            public string Sellnum30 { get { return sellnum30; } set { sellnum30 = value; } }
            /// <summary>
            /// 长链接中的taokoulingID
            /// </summary>
            public string ShortLink { get { return shortLink; } set { shortLink = value; } }
            /// <summary>
            /// 是否下架 True为正常
            /// </summary>
            public bool State { get { return state; } set { state = value; } }
            /// <summary>
            /// 淘口令
            /// </summary>
            public string Tkl { get { return tkl; } set { tkl = value; } }
            /// <summary>
            /// 佣金比例 例：30.6
            /// </summary>
            public double TkRate { get { return tkRate; } set { tkRate = value; } }
            /// <summary>
            /// dataoke输出将返回9.9包邮商品
            /// </summary>
            public bool Ty { get { return ty; } set { ty = value; } }
        }

        /// <summary>
        /// 微博
        /// </summary>
        public class BW_UserInfo
        {
            /// <summary>
            /// Both identifiers are plain strings that start empty; nothing here checks their
            /// format.
            /// </summary>
            private string nicName = string.Empty;
            private string uin = string.Empty;

            public string NicName { get { return nicName; } set { nicName = value; } }
            public string Uin { get { return uin; } set { uin = value; } }
        }

        /// <summary>
        /// 超级大淘客 桌面信息
        /// </summary>
        public class CJ_DTK_Info
        {
            /// <summary>
            /// Price, Yhq_price, Yjl and Yuan_price are doubles starting at 0, so a 0 cannot be
            /// told apart from an unset value; DtkID is the only text key.
            /// </summary>
            private string dtkID = string.Empty;

            private double price = 0;
            private double yhq_price = 0;
            private double yjl = 0;
            private double yuan_price = 0;

            public string DtkID { get { return dtkID; } set { dtkID = value; } }
            public double Price { get { return price; } set { price = value; } }
            public double Yhq_price { get { return yhq_price; } set { yhq_price = value; } }
            public double Yjl { get { return yjl; } set { yjl = value; } }
            public double Yuan_price { get { return yuan_price; } set { yuan_price = value; } }
        }
        /// <summary>
        /// 兑换信息
        /// </summary>
        public class GiftExchangeInfo
        {
            /// <summary>
            /// Starts at the Unix epoch instead of DateTime.MinValue, so an exchange whose time was
            /// never assigned shows that epoch value; OrderInfo.CreateTime uses the same default.
            /// </summary>
            private DateTime exchangeTime = new DateTime(1970, 1, 1);
            private string geid = string.Empty;
            private string giftTitle = string.Empty;

            /// <summary>
            /// Integral is this record's own int copy of the candy cost, separate from
            /// GiftInfo.Integral, so changing a gift's cost afterwards leaves recorded exchanges
            /// unchanged.
            /// </summary>
            private int integral = 0;
            private string nicName = string.Empty;
            /// <summary>
            /// State starts at 0, the pending code listed on the property, so a freshly built
            /// record counts as waiting until a caller sets 1 or 2.
            /// </summary>
            private int state = 0;
            private string uin = string.Empty;

            /// <summary>
            /// 兑换时间
            /// </summary>
            public DateTime ExchangeTime { get { return exchangeTime; } set { exchangeTime = value; } }
            /// <summary>
            /// The gift is held only as GiftTitle text; no field here stores a GiftInfo.Gid, so the
            /// link from an exchange back to a gift goes by title.
            /// </summary>
            public string Geid { get { return geid; } set { geid = value; } }
            public string GiftTitle { get { return giftTitle; } set { giftTitle = value; } }
            public int Integral { get { return integral; } set { integral = value; } }
            public string NicName { get { return nicName; } set { nicName = value; } }
            /// <summary>
            /// 0 默认待处理 1兑换成功,2兑换失败
            /// </summary>
            public int State { get { return state; } set { state = value; } }
            public string Uin { get { return uin; } set { uin = value; } }
        }
        /// <summary>
        /// 礼品信息
        /// </summary>
        public class GiftInfo
        {
            /// <summary>
            /// Num and Integral have no lower bound here, so any code that decrements the remaining
            /// count on an exchange must stop at 0 itself.
            /// </summary>
            private string detail = string.Empty;
            private string gid = string.Empty;

            private int integral = 0;
            private int num = 0;
            private string title = string.Empty;

            /// <summary>
            /// 礼品详情
            /// </summary>
            public string Detail { get { return detail; } set { detail = value; } }
            /// <summary>
            /// Gid is a string key that starts empty; nothing here enforces uniqueness among gifts.
            /// </summary>
            public string Gid { get { return gid; } set { gid = value; } }
            /// <summary>
            /// 所需糖果数
            /// </summary>
            public int Integral { get { return integral; } set { integral = value; } }
            /// <summary>
            /// 剩余数量
            /// </summary>
            public int Num { get { return num; } set { num = value; } }
            public string Title { get { return title; } set { title = value; } }
        }
        /// <summary>
        /// 群收入
        /// </summary>
        public class GroupIncomeInfo
        {
            /// <summary>
            /// The current month and the previous month are kept as separate counters; nothing here
            /// moves current values into the last-month fields, so the month change has to be
            /// handled by the code that fills them.
            /// </summary>
            private double curMonthIncome = 0;
            private int curMonthOrderNum = 0;
            /// <summary>
            /// GroupID and GroupNic identify the group as text and start empty.
            /// </summary>
            private string groupID = string.Empty;
            private string groupNic = string.Empty;
            private double lastMonthIncome = 0;
            private int lastMonthOrderNum = 0;

            /// <summary>
            /// 本召月收入
            /// </summary>
            public double CurMonthIncome { get { return curMonthIncome; } set { curMonthIncome = value; } }
            /// <summary>
            /// 本召月订单数
            /// </summary>
            public int CurMonthOrderNum { get { return curMonthOrderNum; } set { curMonthOrderNum = value; } }
            public string GroupID { get { return groupID; } set { groupID = value; } }
            public string GroupNic { get { return groupNic; } set { groupNic = value; } }
            public double LastMonthIncome { get { return lastMonthIncome; } set { lastMonthIncome = value; } }
            public int LastMonthOrderNum { get { return lastMonthOrderNum; } set { lastMonthOrderNum = value; } }
        }
        /// <summary>
        /// 引导
        /// </summary>
        public class GuideInfo
        {
            /// <summary>
            /// GoodsList starts as an empty list, so callers can Add to it without creating one;
            /// the setter accepts any value, including null.
            /// </summary>
            private List<AliGoodsInfo> goodsList = new List<AliGoodsInfo>();
            /// <summary>
            /// Key, MsgUserName, NicName and UserName all start as empty strings.
            /// </summary>
            private string key = string.Empty;
            private string msgUserName = string.Empty;
            private string nicName = string.Empty;
            private string userName = string.Empty;

            /// <summary>
            /// Index and State both start at 0, so a new guide begins at the first state listed on
            /// State with Index 0; Index has no bounds check against GoodsList.Count.
            /// </summary>
            private int index = 0;
            private int state = 0;

            public List<AliGoodsInfo> GoodsList { get { return goodsList; } set { goodsList = value; } }
            public int Index { get { return index; } set { index = value; } }
            public string Key { get { return key; } set { key = value; } }
            public string MsgUserName { get { return msgUserName; } set { msgUserName = value; } }
            public string NicName { get { return nicName; } set { nicName = value; } }
            /// <summary>
            /// 0 引导 1 领取优惠券 2下单
            /// </summary>
            public int State { get { return state; } set { state = value; } }
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 签到设置相关
        /// </summary>
        public class IntegralSettingInfo
        {
            /// <summary>
            /// MinPrice and MaxPrice are decimal, unlike the double prices in AliGoodsInfo, so
            /// comparing an item price with this range needs a conversion such as (decimal)price;
            /// no check keeps MinPrice at or below MaxPrice, and both start at 0.
            /// </summary>
            private int giveIntegral = 0;
            private decimal maxPrice = 0;
            private decimal minPrice = 0;



            /// <summary>
            /// GiveIntegral is an int count of candy that starts at 0.
            /// </summary>
            public int GiveIntegral { get { return giveIntegral; } set { giveIntegral = value; } }
            public decimal MaxPrice { get { return maxPrice; } set { maxPrice = value; } }
            public decimal MinPrice { get { return minPrice; } set { minPrice = value; } }
        }
        /// <summary>
        /// 糖果群群名
        /// </summary>
        [Serializable()]
        public class MyDGGroupInfo
        {
            /// <summary>
            /// The [Serializable] attribute lets lists of these be stored with binary
            /// serialization; all three fields are strings that start empty.
            /// </summary>
            private string groupid = string.Empty;
            private string groupnicname = string.Empty;
            private string pid = string.Empty;

            /// <summary>
            /// Pid is stored next to the group id and name with no validation of any of the three.
            /// </summary>
            public string Groupid
            {
                get { return groupid; }
                set { groupid = value; }
            }
            public string Groupnicname
            {
                get { return groupnicname; }
                set { groupnicname = value; }
            }
            public string Pid
            {
                get { return pid; }
                set { pid = value; }
            }
        }
        /// <summary>
        /// 订单信息结构体
        /// </summary>
        public class OrderInfo
        {
            /// <summary>
            /// CreateTime starts at the Unix epoch, the same default as
            /// GiftExchangeInfo.ExchangeTime, so comparing with that value tells an unset time from
            /// a real one.
            /// </summary>
            private DateTime createTime = new DateTime(1970, 1, 1);
            private string goodsID = string.Empty;
            private string groupNic = string.Empty;
            private string groupRoomID = string.Empty;

            /// <summary>
            /// Integral is an int kept separately from the decimal commission Yj; neither is
            /// derived from the other here.
            /// </summary>
            private int integral = 0;
            private string nicName = string.Empty;
            private string orderNum = string.Empty;
            private string orderTitle = string.Empty;
            /// <summary>
            /// Price and Yj are decimal amounts while Yjbl is a double ratio, so arithmetic that
            /// mixes them needs a cast, for example Price * (decimal)Yjbl.
            /// </summary>
            private decimal price = 0;
            /// <summary>
            /// State starts at 0, which is not one of the three codes listed on the property, so a
            /// fresh OrderInfo counts as none of unconfirmed, successful or expired until it is
            /// set.
            /// </summary>
            private int state = 0;
            private string uin = string.Empty;
            private decimal yj = 0;
            private double yjbl = 0;

            public DateTime CreateTime { get { return createTime; } set { createTime = value; } }
            public string GoodsID { get { return goodsID; } set { goodsID = value; } }
            public string GroupNic { get { return groupNic; } set { groupNic = value; } }
            public string GroupRoomID { get { return groupRoomID; } set { groupRoomID = value; } }
            public int Integral { get { return integral; } set { integral = value; } }
            public string NicName { get { return nicName; } set { nicName = value; } }
            /// <summary>
            /// 订单编号
            /// </summary>
            public string OrderNum { get { return orderNum; } set { orderNum = value; } }
            /// <summary>
            /// 订单标题
            /// </summary>
            public string OrderTitle { get { return orderTitle; } set { orderTitle = value; } }
            public decimal Price { get { return price; } set { price = value; } }
            /// <summary>
            /// 1未确认 2成功 3已失效
            /// </summary>
            public int State { get { return state; } set { state = value; } }
            public string Uin { get { return uin; } set { uin = value; } }
            /// <summary>
            /// 预计佣金
            /// </summary>
            public decimal Yj { get { return yj; } set { yj = value; } }
            /// <summary>
            /// 佣金比例
            /// </summary>
            public double Yjbl { get { return yjbl; } set { yjbl = value; } }
        }

        /// <summary>
        /// 订单用户信息
        /// </summary>
        public class OrderUserInfo
        {
            /// <summary>
            /// The nickname and the three id strings below all start empty.
            /// </summary>
            private string nicName = string.Empty;

            /// <summary>
            /// The order list starts empty; nothing here checks the length of its entries or
            /// rejects duplicates, so the same order number can be added twice.
            /// </summary>
            private List<string> orderNum4List = new List<string>();
            private string uid = string.Empty;
            private string uin = string.Empty;
            private string wxh = string.Empty;

            /// <summary>
            /// The six counters are independent ints starting at 0; AllIntegral is not computed
            /// from Integral, WqrIntegral or YsyIntegral, so code that changes one total must
            /// update the related ones itself.
            /// </summary>
            private int allIntegral = 0;
            private int integral = 0;
            private int wqrIntegral = 0;
            private int wqrOrderNum = 0;
            private int yqrOrderNum = 0;
            private int ysyIntegral = 0;

            public int AllIntegral { get { return allIntegral; } set { allIntegral = value; } }
            /// <summary>
            /// 当前积分
            /// </summary>
            public int Integral { get { return integral; } set { integral = value; } }
            public string NicName { get { return nicName; } set { nicName = value; } }
            /// <summary>
            /// 16位数订单列表
            /// </summary>
            public List<string> OrderNum4List { get { return orderNum4List; } set { orderNum4List = value; } }
            /// <summary>
            /// Uid, Uin and Wxh are three separate string identifiers; none is derived from another
            /// here.
            /// </summary>
            public string Uid { get { return uid; } set { uid = value; } }
            public string Uin { get { return uin; } set { uin = value; } }
            /// <summary>
            /// 未确认积分
            /// </summary>
            public int WqrIntegral { get { return wqrIntegral; } set { wqrIntegral = value; } }
            /// <summary>
            /// 订单数
            /// </summary>
            public int WqrOrderNum { get { return wqrOrderNum; } set { wqrOrderNum = value; } }
            public string Wxh { get { return wxh; } set { wxh = value; } }
            public int YqrOrderNum { get { return yqrOrderNum; } set { yqrOrderNum = value; } }
            /// <summary>
            /// 已失效积分
            /// </summary>
            public int YsyIntegral { get { return ysyIntegral; } set { ysyIntegral = value; } }
        }
        /// <summary>
        /// 回复内容
        /// </summary>
        [Serializable()]
        public class ReplyContentInfo
        {
            /// <summary>
            /// Key and ReplyContent are stored as a pair, and [Serializable] lets lists of these
            /// pairs be kept with binary serialization.
            /// </summary>
            private string key = string.Empty;

            private string replyContent = string.Empty;//回复内容

            /// <summary>
            /// Key starts empty and nothing here enforces uniqueness, so a list can hold several
            /// replies under the same key.
            /// </summary>
            public string Key { get { return key; } set { key = value; } }
            /// <summary>
            /// 回复内容
            /// </summary>
            public string ReplyContent
            {
                get { return replyContent; }
                set { replyContent = value; }
            }
        }
        /// <summary>
        /// 回复群相关设置
        /// </summary>
        public class replyGroupInfo
        {
            /// <summary>
            /// The default content is read from the application setting msg12 whenever an instance
            /// is constructed, so a changed setting affects only objects created afterwards.
            /// </summary>
            private string content = BRARITIA.Properties.Settings.Default.msg12;
            /// <summary>
            /// DsrAuto starts false and Open starts true, so a new group setting is switched on
            /// without auto mode.
            /// </summary>
            private bool dsrAuto = false;
            /// <summary>
            /// InNum starts at 5 and has no bounds here; zero or negative values are stored as
            /// given.
            /// </summary>
            private int inNum = 5;
            private bool open = true;
            /// <summary>
            /// RoomID is empty until assigned, and that empty value is the only sign that the
            /// setting is not tied to a room yet.
            /// </summary>
            private string roomID = string.Empty;

            public string Content { get { return content; } set { content = value; } }
            public bool DsrAuto { get { return dsrAuto; } set { dsrAuto = value; } }
            public int InNum { get { return inNum; } set { inNum = value; } }
            public bool Open { get { return open; } set { open = value; } }
            public string RoomID { get { return roomID; } set { roomID = value; } }
        }
        /// <summary>
        /// 收发消息
        /// </summary>
        public class SendMsgInfo
        {
            /// <summary>
            /// The group id and message text both start empty; neither is checked before use here.
            /// </summary>
            private string groupusername = string.Empty;
            private string msg = string.Empty;

            public string Groupusername { get { return groupusername; } set { groupusername = value; } }
            public string Msg { get { return msg; } set { msg = value; } }
        }
        /// <summary>
        /// 发送列队操作类
        /// </summary>
        public class wxActionInfo
        {
            /// <summary>
            /// ActionData is typed object so any payload class fits; the consumer has to cast it
            /// back to the type that matches SendType, and a cast to the wrong type throws
            /// InvalidCastException.
            /// </summary>
            private object actionData;//数据变中心
            /// <summary>
            /// AddTime and ProcesssingTime both take DateTime.Now at construction, so the two stay
            /// nearly equal until ProcesssingTime is updated.
            /// </summary>
            private DateTime addTime = DateTime.Now;
            private int actionType;//原来的操作类型 0 发送消息成功 1 设置群置顶成功 2修改成功 3增加群成功 4删除成功 5获取群信息成功 6获取用户信息成功 7 服务器繁忙
            /// <summary>
            /// Both callbacks are public delegate fields that start null, so callers must check for
            /// null before invoking; because they are fields, plain assignment replaces any handler
            /// already attached.
            /// </summary>
            public MyDelegateClass.DelegateActionFail<object> ActionFail;//失败时执行的事件
            public MyDelegateClass.DelegateActionSuccess<object> ActionSuccess;//成功时执行的事件
            /// <summary>
            /// The retry count starts at 0 and nothing in this class raises it, so the queue code
            /// must increment it and decide when to stop retrying.
            /// </summary>
            private int num;//重试次数
            private DateTime processsingTime = DateTime.Now;
            /// <summary>
            /// result starts at 0, the undefined code in the list beside it.
            /// </summary>
            private int result;//-2 异常超时 -1 访问错误 0未定义 1 解决
            /// <summary>
            /// SendType numbers its members from 1, so default(SendType) would be 0, which is no
            /// named member; this initialiser keeps the field on a real value.
            /// </summary>
            private SendType sendType = SendType.未定义;
            public object ActionData { get { return actionData; } set { actionData = value; } }
            public int ActionType { get { return actionType; } set { actionType = value; } }
            public DateTime AddTime { get { return addTime; } set { addTime = value; } }
            public int Num { get { return num; } set { num = value; } }
            public DateTime ProcesssingTime { get { return processsingTime; } set { processsingTime = value; } }
            public int Result { get { return result; } set { result = value; } }
            public SendType SendType { get { return sendType; } set { sendType = value; } }
        }
        /// <summary>
        /// 修改群名
        /// </summary>
        public class wxActionInfo_editgroupname
        {
            /// <summary>
            /// Both strings start empty, so a rename payload that was never filled carries no group
            /// and no new name.
            /// </summary>
            private string nickName = string.Empty;//新群名
            private string userName = string.Empty;//群id
            public string NickName { get { return nickName; } set { nickName = value; } }
            /// <summary>
            /// 群id
            /// </summary>
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 修改备注
        /// </summary>
        public class wxActionInfo_editremark
        {
            /// <summary>
            /// Both strings start empty; RemarkName is the new remark and UserName the target it
            /// applies to.
            /// </summary>
            private string remarkName = string.Empty;//新备注
            private string userName = string.Empty;//群id
            public string RemarkName { get { return remarkName; } set { remarkName = value; } }
            /// <summary>
            /// 群id
            /// </summary>
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 修改群用户
        /// </summary>
        public class wxActionInfo_edituser
        {
            /// <summary>
            /// UserNameList starts empty and can carry several users for one action, all added or
            /// all removed according to Type.
            /// </summary>
            private string groupUserName = string.Empty;
            /// <summary>
            /// Type starts at 0, the add case, so a payload whose Type is never set adds the listed
            /// users rather than removing them.
            /// </summary>
            private int type = 0;//0增加用户 1删除用户
            private List<string> userNameList = new List<string>();
            public string GroupUserName { get { return groupUserName; } set { groupUserName = value; } }
            /// <summary>
            /// 0增加用户 1删除用户
            /// </summary>
            public int Type { get { return type; } set { type = value; } }
            /// <summary>
            /// The list setter accepts null as well as a new list.
            /// </summary>
            public List<string> UserNameList { get { return userNameList; } set { userNameList = value; } }

        }
        /// <summary>
        /// 群组用户用信息
        /// </summary>
        public class wxActionInfo_getinfo
        {
            /// <summary>
            /// GroupUserName and LastUserName start empty, and both lists start empty rather than
            /// null.
            /// </summary>
            private string groupUserName = string.Empty;
            private string lastUserName = string.Empty;
            /// <summary>
            /// Type starts at 0, so a payload left unset describes a group lookup.
            /// </summary>
            private int type = 0;//0 群 1用户
            private List<wxActionInfo_getinfo_userinfo> userInfoList = new List<wxActionInfo_getinfo_userinfo>();
            private List<string> userNameList = new List<string>();

            public string GroupUserName { get { return groupUserName; } set { groupUserName = value; } }
            public string LastUserName { get { return lastUserName; } set { lastUserName = value; } }
            /// <summary>
            /// 0 群 1用户
            /// </summary>
            public int Type { get { return type; } set { type = value; } }
            /// <summary>
            /// Each entry pairs a UserName with an EncryChatRoomId, using the serializable class
            /// defined below.
            /// </summary>
            public List<wxActionInfo_getinfo_userinfo> UserInfoList { get { return userInfoList; } set { userInfoList = value; } }

            public List<string> UserNameList { get { return userNameList; } set { userNameList = value; } }
        }
        /// <summary>
        /// 获取群内用户信息
        /// </summary>
        [Serializable()]
        public class wxActionInfo_getinfo_userinfo
        {
            /// <summary>
            /// The [Serializable] attribute lets these entries be binary serialized; both strings
            /// start empty.
            /// </summary>
            private string encryChatRoomId = string.Empty;
            private string userName = string.Empty;

            public string EncryChatRoomId { get { return encryChatRoomId; } set { encryChatRoomId = value; } }
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 发送信息
        /// </summary>
        public class wxActionInfo_send
        {
            /// <summary>
            /// Per the codes on Type, Content is the relevant field for 0 and ImagePath for 1; both
            /// fields exist at once and nothing here clears the unused one.
            /// </summary>
            private string content = string.Empty;
            private string fromUserName = string.Empty;
            private string imagePath = string.Empty;
            private string toUserName = string.Empty;
            private int type = 0;//0 发送文本内容 1 发送图片

            /// <summary>
            /// msg内容
            /// </summary>
            public string Content { get { return content; } set { content = value; } }
            /// <summary>
            /// FromUserName and ToUserName are plain strings that start empty; nothing checks that
            /// they are set before sending.
            /// </summary>
            public string FromUserName { get { return fromUserName; } set { fromUserName = value; } }
            public string ImagePath { get { return imagePath; } set { imagePath = value; } }
            public string ToUserName { get { return toUserName; } set { toUserName = value; } }
            /// <summary>
            /// 0 发送文本内容 1 发送图片
            /// </summary>
            public int Type { get { return type; } set { type = value; } }
        }

        /// <summary>
        /// 发送状态通知类
        /// </summary>
        public class wxActionInfo_statusnotify
        {
            /// <summary>
            /// Only the target UserName is carried, empty by default.
            /// </summary>
            private string userName = string.Empty;
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 通过好友验证类
        /// </summary>
        public class wxActionInfo_verifymsg
        {
            /// <summary>
            /// Ticket and UserName start empty; both are carried together in one payload.
            /// </summary>
            private string ticket = string.Empty;
            private string userName = string.Empty;
            public string Ticket { get { return ticket; } set { ticket = value; } }
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 置顶操作
        /// </summary>
        public class wxActionInfo_zd
        {
            /// <summary>
            /// OP is a free string rather than an enum, so any value is accepted here; UserName
            /// starts empty.
            /// </summary>
            private string oP = string.Empty;
            private string userName = string.Empty;
            public string OP { get { return oP; } set { oP = value; } }
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        ///自动退出群名单结构体
        /// </summary>
        public class wxDelUserInfo
        {
            /// <summary>
            /// The log time takes DateTime.Now when the entry is created, so it records
            /// construction time unless overwritten.
            /// </summary>
            private DateTime dateTime = DateTime.Now;

            private string groupNicName = string.Empty;
            private string groupusername = string.Empty;
            private string msg = string.Empty;
            private string nickName = string.Empty;
            /// <summary>
            /// uin starts as "0" instead of string.Empty, unlike the other strings here, so an
            /// unset Uin reads as the text "0".
            /// </summary>
            private string uin = "0";
            private string userName = string.Empty;
            private string wxh = string.Empty;

            /// <summary>
            /// 日志时间
            /// </summary>
            public DateTime DateTime { get { return dateTime; } set { dateTime = value; } }
            public string GroupNicName { get { return groupNicName; } set { groupNicName = value; } }
            public string Groupusername { get { return groupusername; } set { groupusername = value; } }
            public string Msg { get { return msg; } set { msg = value; } }
            public string NickName { get { return nickName; } set { nickName = value; } }
            public string Uin { get { return uin; } set { uin = value; } }
            public string UserName { get { return userName; } set { userName = value; } }
            public string Wxh { get { return wxh; } set { wxh = value; } }
        }
        /// <summary>
        /// 微信全部群
        /// </summary>
        [Serializable()]
        public class wxGroupInfo
        {
            private bool isManager;
            /// <summary>
            /// IsSync starts false and OwnerUin starts at 0, so a new group reads as not yet synced
            /// and without a known owner.
            /// </summary>
            private bool isSync = false;
            private long ownerUin = 0;


            /// <summary>
            /// ChatRoomID, ChatRoomOwner, HeadImgUrl, NickName and UserName are strings that all
            /// start empty.
            /// </summary>
            private string chatRoomID = string.Empty;
            private string chatRoomOwner = string.Empty;

            private string headImgUrl = string.Empty;
            /// <summary>
            /// memberList starts empty and the MemberList setter only replaces it with a non-empty
            /// list, so it is never null through this class.
            /// </summary>
            private List<wxUserInfo> memberList = new List<wxUserInfo>();
            private string nickName = string.Empty;
            private string userName = string.Empty;
            public string ChatRoomID { get { return chatRoomID; } set { chatRoomID = value; } }
            public string ChatRoomOwner { get { return chatRoomOwner; } set { chatRoomOwner = value; } }
            public string HeadImgUrl { get { return headImgUrl; } set { headImgUrl = value; } }
            public bool IsManager
            {
                get { return true; }
                private set { }
            }
            public bool IsSync { get { return isSync; } set { isSync = value; } }
            /// <summary>
            /// Null and empty lists are ignored and the current list is kept, so assignment cannot
            /// clear the members; for example, assigning a new list with 0 items leaves the old
            /// members in place, and MemberList.Clear() is the way to empty it.
            /// </summary>
            public List<wxUserInfo> MemberList { get { return memberList; } set { if (value != null && value.Count > 0) memberList = value; } }
            public string NickName { get { return nickName; } set { nickName = value; } }
            public long OwnerUin { get { return ownerUin; } set { ownerUin = value; } }
            public string UserName { get { return userName; } set { userName = value; } }
        }
        /// <summary>
        /// 群管理实体类
        /// </summary>
        public class wxGroupManageInfo
        {
            private string roomID = string.Empty;
            private string uin = string.Empty;
            /// <summary>
            /// 群ID
            /// </summary>
            public string RoomID { get { return roomID; } set { roomID = value; } }
            /// <summary>
            /// id
            /// </summary>
            public string Uin { get { return uin; } set { uin = value; } }
        }
        /// <summary>
        ///  微信用户信息
        /// </summary>
        [Serializable()]
        public class wxUserInfo
        {
            /// <summary>
            /// nickName must stay non-null because the NickName getter calls Contains on it; after
            /// a null assignment the next read throws NullReferenceException.
            /// </summary>
            private string attrStatus = string.Empty;
            private string displayName = string.Empty;
            private string headImgUrl = string.Empty;
            private string nickName = string.Empty;
            private string remarkName = string.Empty;
            private string userName = string.Empty;
            /// <summary>
            /// wxh is the cache shared by Uin and Wxh; an empty value means it has not been
            /// resolved yet.
            /// </summary>
            private string wxh = string.Empty;


            /// <summary>
            /// getWxh, isFriend and isuserlist start false and sex at 0; isuserlist also decides
            /// whether Uin and Wxh may fall back to the lookup by userName.
            /// </summary>
            private bool getWxh = false;
            private bool isFriend = false;
            private bool isuserlist = false;
            private int sex = 0;
            public string AttrStatus { get { return attrStatus; } set { attrStatus = value; } }
            /// <summary>
            /// 群名片
            /// </summary>
            public string DisplayName { get { return displayName; } set { displayName = value; } }

            public bool GetWxh { get { return getWxh; } set { getWxh = value; } }
            public string HeadImgUrl { get { return headImgUrl; } set { headImgUrl = value; } }
            public bool IsFriend { get { return isFriend; } set { isFriend = value; } }
            public bool Isuserlist { get { return isuserlist; } set { isuserlist = value; } }
            /// <summary>
            /// The getter cuts everything from the first "_et_" onward and stores the shortened
            /// text, so after one read the marker is gone for good; for example "nick_et_id1" gives
            /// IndexOf 4 and becomes "nick".
            /// </summary>
            public string NickName { get { if (nickName.Contains("_et_")) nickName = nickName.Substring(0, nickName.IndexOf("_et_")); return nickName; } set { nickName = value; } }

            /// <summary>
            /// 备注
            /// </summary>
            public string RemarkName { get { return remarkName; } set { remarkName = value; } }
            public int Sex { get { return sex; } set { sex = value; } }
            /// <summary>
            /// 从备注中分解出微信号，另外要处理，如果不包含微信号，使用userName查找微信号暂时只能,但不报错的情况下使用，不然活不到关闭
            /// </summary>
            public string Uin
            {
                // Worked example: for remarkName "note_et_abc123" with wxh empty, LastIndexOf
                // finds "_et_" at 4, adding its length 4 gives 8, and Substring(8) returns and
                // caches "abc123".
                get
                {
                    // The remark is tried first. When wxh is empty and remarkName holds "_et_",
                    // the text after the last "_et_" is taken and cached.
                    // remarkName must not be null.
                    if (string.IsNullOrEmpty(wxh) && remarkName.Contains("_et_"))
                    {
                        wxh = remarkName.Substring(remarkName.LastIndexOf("_et_") + "_et_".Length);
                        return wxh;
                    }
                    else
                    {
                        // Reached when wxh already holds a value or the remark has no marker; only
                        // an empty wxh on an entry whose isuserlist is false calls
                        // MyFindClass.User_UserNameToWxh, and its result is stored so later reads
                        // skip the call.
                        if (wxh == string.Empty && !isuserlist)
                        {
                            wxh = MyFindClass.User_UserNameToWxh(userName);
                            return wxh;
                        }
                        else
                            return wxh;
                    }
                }
                private set
                {

                }
            }
            public string UserName { get { return userName; } set { userName = value; } }
            /// <summary>
            /// 从备注中分解出微信号，另外要处理，如果不包含微信号，使用userName查找微信号暂时只能,但不报错的情况下使用，不然活不到关闭
            /// </summary>
            public string Wxh
            {
                // Same steps as the Uin getter over the same wxh field, so whichever of the two is
                // read first fills the cache for both.
                get
                {
                    // LastIndexOf makes the last marker win when there are several, for example
                    // "a_et_b_et_c" gives index 6, plus 4 is 10, and Substring(10) returns "c".
                    if (string.IsNullOrEmpty(wxh) && remarkName.Contains("_et_"))
                    {
                        wxh = remarkName.Substring(remarkName.LastIndexOf("_et_") + "_et_".Length);
                        return wxh;
                    }
                    else
                    {
                        // If wxh was set to null, IsNullOrEmpty was true above but this equality
                        // is false, so with no marker in the remark the null is returned as it is.
                        if (wxh == string.Empty && !isuserlist)
                        {
                            wxh = MyFindClass.User_UserNameToWxh(userName);
                            return wxh;
                        }
                        else
                            return wxh;
                    }
                }
                // Setting Wxh also changes what Uin returns, and setting it to string.Empty makes
                // the next read of either parse the remark or look it up again.
                set { wxh = value; }
            }

        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public enum SendType
        {
            /// <summary>
            /// Numbering starts at 1, not 0, so a zero-initialised SendType falls outside the named
            /// members.
            /// </summary>
            未定义 = 1,
            置顶操作 = 2,
            发送内容 = 3,
            获取详细信息 = 4,
            修改群名 = 5,
            增删成员 = 6,
            发送状态通知 = 7,
            通过好友验证 = 8,
            修改备注 = 9
        }


    }
}
