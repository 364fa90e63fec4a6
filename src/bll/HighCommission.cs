/*
 * Looks up every campaign offered for one item, picks the one paying more than a starting rate by
 * the widest margin, and posts requests to join it. One pass over the returned campaigns keeps two
 * winners: the best overall, and the best among campaigns whose Properties equal the marker
 * literal. The same pass also records a joined campaign with ExistStatus 2. The overall winner's
 * Properties decide which path runs next. In either path, when the deciding winner's nickname is
 * still the default literal, the code first pages through joined campaigns to find that recorded
 * campaign and posts an exit for it, and then posts the apply requests. Every request goes through
 * one MyHttp object and the caller's cookie, and the method returns nothing, so the outcome shows
 * only in the remote account.
 */
namespace BRARITIA.bll
{
    using BRARITIA.webtool;
    using static BRARITIA.webtool.AliJoinedCampaigns;
    using static BRARITIA.webtool.AliCommonCampaign;
    using System;
    using System.Text;

    internal class HighCommission
    {
        public void  getHighCommission(string goodsId,string pvId,double tkRate,string pubNicname, MyHttpCookie MyAliCookie)
        {
            // Rates are kept as whole hundredths, truncated. For example, 5.678 becomes 567, which
            // shows as 5.67. The decimal keeps 4.35 at 435, where the double product is 434.99….
            int tkMinRate = (int)((decimal)tkRate * 100);

            double tkMinRateShow = (double)tkMinRate / 100.0;

            // These hold the overall winner. The nickname starts as the literal that the exit step
            // tests, so it keeps that value only when no campaign beat the starting rate or when
            // the winner itself carries that name.
            string MinRateCommCampid = string.Empty;
            string MinRateCommCampNickname = "通用计划";
            string MinRateShopKeeperId = string.Empty;
            // MinNeedApply starts true, so when no campaign beats the starting rate the second
            // path runs. There MinRateCommCampExist is still true, so nothing is posted.
            bool MinNeedApply = true;

            // This is the tracker for the marker campaigns. It starts at the same truncated rate,
            // so a campaign must beat the caller's rate to be chosen here too.
            int tkMinNoCommonRate = tkMinRate;
            string tkMinNoCommonCampid = string.Empty;
            string tkMinNoCommonCampNickname = MinRateCommCampNickname;
            bool tkMinNoCommonCampExist = true;
            string tkMinNoCommonShopKeeperId = string.Empty;
            bool MinRateCommCampExist = true;
            string tkMinNoCommonCampEndCampid = string.Empty;
            // endCampId keeps only the last matching campaign in scan order, because each match
            // overwrites it.
            string endCampId = string.Empty;
            // This receives the joined-record Id, not the CampaignID, because the exit request
            // posts the record Id.
            string WillApplyExistCampId = string.Empty;
            
            MyHttpRequest MyHttp = new MyHttpRequest();
            GetCommonCampaignByItemId gcc = new GetCommonCampaignByItemId();
            
            // Each request starts with SetDefault on the shared object, and each POST then sets
            // Method and PostData afresh.
            MyHttp.SetDefault();
     
            MyHttp.AllowAutoRedirect = true;

            string url = "http://pub.alimama.com/pubauc/getCommonCampaignByItemId.json?itemId=" + goodsId;

            // The cookie carries the session, and its _tb_token_ value is also repeated in every
            // later query string and post body.
            string str = MyHttp.HttpRequest(url, MyAliCookie);

            System.Collections.Generic.List<RefererInfo> referer = MyHttp.RefererData;
            bool result = false;
            // A failed parse, a null object or null Data ends the method before any request that
            // would change the account.
            gcc = JsonFormat.Str_To_Class<GetCommonCampaignByItemId>(str, out result);
            if (result)
            {
                if(gcc!=null)
                {
                    if (gcc.Data!=null)
                    {

                        foreach (Datum data in gcc.Data)
                        {

                            if(data.CampaignName!= "通用计划" && data.Exist)
                            {
                                if(data.ExistStatus==2)
                                {
                                    endCampId = data.CampaignID.ToString();
                                    string endCampName = data.CampaignName;
                                }
                            }

                            // The comparison uses strict greater-than against the current best in
                            // hundredths. With a starting tkRate of 5.0 (500), a campaign at 6.509
                            // wins and is stored as 650. A later campaign at 6.5 does not win,
                            // since it is not greater than 6.50, but one at 6.505 does.
                            if (data.CommissionRate> tkMinRate / 100.0)
                            { 
              
                                tkMinRate = (int)((decimal)data.CommissionRate * 100);

                                //领取的计划ID、是否Exist
                                MinRateCommCampid = data.CampaignID.ToString();
                                MinRateCommCampExist = data.Exist;

                                MinRateCommCampNickname = data.CampaignName;
                                MinRateShopKeeperId = data.ShopKeeperID.ToString();
                                // This is true only when the winner's Properties equal the marker
                                // literal, and it selects which of the two paths below runs.
                                MinNeedApply = data.Properties == "否";
                                string str3 = data.CommissionRate.ToString("0.00") + "%";
                                double tmpRate = data.CommissionRate;

                            }

                            // This applies the same rule as above, but only to campaigns whose
                            // Properties equal the marker literal, so this winner can differ from
                            // the overall one.
                            if (data.CommissionRate> tkMinNoCommonRate / 100.0 && data.Properties=="否")
                            {
                         
                                tkMinNoCommonRate = (int)((decimal)data.CommissionRate * 100);
                                //领取的计划ID、是否Exist
                                tkMinNoCommonCampid = data.CampaignID.ToString();
                                tkMinNoCommonCampExist = data.Exist;

                       
                                tkMinNoCommonCampNickname = data.CampaignName;
                                tkMinNoCommonShopKeeperId = data.ShopKeeperID.ToString();

                                double tmpRate = data.CommissionRate;
                                string str3 = data.CommissionRate.ToString("0.00") + "%";
                            }

                        }

               
                        string postData = "";
                        // This path runs only when some campaign beat the starting rate and its
                        // Properties differ from the marker. It may exit an old campaign, may
                        // apply to the best marker campaign, and then posts an apply for the
                        // overall winner.
                        if (!MinNeedApply)
                        {

                            if(tkMinNoCommonCampid!=string.Empty)
                            {
                                double tmpRate = (double)tkMinNoCommonRate / 100;
                                string floatMinRateLargest = string.Concat(tmpRate.ToString("0.00"), "%");
                                double _tkRate = (double)tkMinNoCommonRate / 100.0;
                            }
                            else
                            {
                                double tmpRate = (double)tkMinRate / 100;
                                string floatMinRateLargest = string.Concat(tmpRate.ToString("0.00"), "%");
                                double _tkRate = (double)tkMinRate / 100.0;
                            }
                     
                            // The exit step runs when no marker campaign beat the rate, leaving
                            // the nickname as the literal, and a joined campaign with ExistStatus
                            // 2 was seen.
                            if (tkMinNoCommonCampNickname == "通用计划" && endCampId!=string.Empty)  
                            {
                                bool res = false;
                                int Page = 1;
                                // This pages through joined campaigns with status=2, 100 per page,
                                // for at most 99 pages. A failed parse or an empty page moves on
                                // to the next page rather than stopping.
                                for (int i = 1; i < 100; i++)
                                {
                                    Page = i;
                                    MyHttp.SetDefault();

                                    // t is the local-time value from UNIX_TIMESTAMP. The nickname
                                    // is URL-encoded as UTF-8 so that non-ASCII text survives the
                                    // query string.
                                    url = "http://pub.alimama.com/campaign/joinedCampaigns.json?toPage=" + Page + "&status=2&perPageSize=100" +
                                           "&t=" + UNIX_TIMESTAMP(DateTime.Now) +
                                           "&pvid=&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_") + "&_input_charset=utf-8" +
                                           "&nickname=" + System.Web.HttpUtility.UrlEncode(pubNicname, System.Text.Encoding.UTF8);

                                    str = MyHttp.HttpRequest(url, MyAliCookie);

                                   
                                    result = false;
                                    JoinedCampaigns jc = JsonFormat.Str_To_Class<JoinedCampaigns>(str, out result);
                                    if(result)
                                    {
                                        if(jc!= null)
                                        {
                                            if(jc.Data!=null)
                                            {
                                                if(jc.Data.Pagelist!=null)
                                                {
                                                    if(jc.Data.Pagelist.Length> 0)
                                                    {
                                                    
                                                        foreach (Pagelist pagelist in jc.Data.Pagelist)
                                                        {
                                                            if (pagelist.CampaignId.ToString() == endCampId)
                                                            {
                                                                WillApplyExistCampId = pagelist.Id.ToString();
                                                                res = true;
                                                                break;
                                                            }
                                                        }
                                                        // Reaching the paginator's LastPage also ends
                                                        // paging. Without a match, WillApplyExistCampId
                                                        // stays empty and no exit is posted.
                                                        if (jc.Data.Paginator.LastPage == Page || res)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (WillApplyExistCampId != string.Empty)
                                {
                                    MyHttp.SetDefault();
                                    MyHttp.Method = "POST";
                              
                                    postData = "pubCampaignid=" + WillApplyExistCampId +
                                                     "&t=" + UNIX_TIMESTAMP(DateTime.Now) +
                                                     "&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_");
                                    MyHttp.PostData = System.Text.Encoding.UTF8.GetBytes(postData);
                                    str = MyHttp.HttpRequest("http://pub.alimama.com/campaign/exitCampaign.json", MyAliCookie);
                                   
                                }
                            }
                            // The code applies to the best marker campaign only when one was found
                            // and its Exist flag is false. The apply reason comes from settings
                            // and is URL-encoded as UTF-8.
                            if (!tkMinNoCommonCampExist && tkMinNoCommonCampid != string.Empty)
                            {
                                MyHttp.SetDefault();
                                MyHttp.Method = "POST";

                                postData = "campId=" + tkMinNoCommonCampid +
                                                 "&keeperid=" + tkMinNoCommonShopKeeperId + "&applyreason=" + System.Web.HttpUtility.UrlEncode(Properties.Settings.Default.reason, System.Text.Encoding.UTF8) +
                                                 "&t=" + UNIX_TIMESTAMP(DateTime.Now) +
                                                 "&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_") + "&pvid=" + pvId;
                                MyHttp.PostData = System.Text.Encoding.UTF8.GetBytes(postData);
                                str = MyHttp.HttpRequest("http://pub.alimama.com/pubauc/applyForCommonCampaign.json", MyAliCookie);

                            }
                            if (MinRateCommCampid == string.Empty)
                            {
                                return;
                            }

                            // In this path the overall winner is posted without checking
                            // MinRateCommCampExist.
                            MyHttp.SetDefault();
                            MyHttp.Method = "POST";

                            postData = "campId=" + MinRateCommCampid +
                                             "&keeperid=" + MinRateShopKeeperId + "&applyreason=" + System.Web.HttpUtility.UrlEncode(Properties.Settings.Default.reason, System.Text.Encoding.UTF8) +
                                             "&t=" + UNIX_TIMESTAMP(DateTime.Now) +
                                             "&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_") + "&pvid=" + pvId;
                            MyHttp.PostData = System.Text.Encoding.UTF8.GetBytes(postData);
                            str = MyHttp.HttpRequest("http://pub.alimama.com/pubauc/applyForCommonCampaign.json", MyAliCookie);
                        
                            // Returning here keeps the second path from running after the first.
                            return;
                        }

                       
                        double mr = (double)tkMinRate / 100;
                        string str4 = string.Concat(mr.ToString("0.00"), "%");
                        double tkrate = (double)tkMinRate / 100.0;
                        // Second path: reached when no campaign beat the rate or when the overall
                        // winner's Properties equal the marker. The exit step is keyed on the
                        // overall winner's nickname instead.
                        if (MinRateCommCampNickname == "通用计划" && endCampId != string.Empty)
                        {
                            bool res = false;
                            int Page = 1;
                            // This paging follows the same rules as the first path: up to 99 pages
                            // of 100, stopping at LastPage or at the record matching endCampId.
                            for (int i = 1; i < 100; i++)
                            {
                                Page =i;
                                MyHttp.SetDefault();

                                url = "http://pub.alimama.com/campaign/joinedCampaigns.json?toPage=" + Page + "&status=2&perPageSize=100" +
                                       "&t=" + UNIX_TIMESTAMP(DateTime.Now) +
                                       "&pvid=&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_") + "&_input_charset=utf-8" +
                                       "&nickname=" + System.Web.HttpUtility.UrlEncode(pubNicname, System.Text.Encoding.UTF8);

                                str = MyHttp.HttpRequest(url, MyAliCookie);
                             

                                result = false;
                                JoinedCampaigns jc = JsonFormat.Str_To_Class<JoinedCampaigns>(str, out result);
                                if(result)
                                {
                                    if(jc!=null)
                                    {
                                        if(jc.Data!=null)
                                        {

                                            if (jc.Data.Pagelist != null && jc.Data.Pagelist.Length > 0)
                                            {
                                               
                                                foreach (Pagelist pagelist in jc.Data.Pagelist)
                                                {
                                                    if (pagelist.CampaignId.ToString() == endCampId)
                                                    {
                                                        WillApplyExistCampId = pagelist.Id.ToString();
                                                        res = true;
                                                        break;
                                                    }
                                                }
                                                if (jc.Data.Paginator.LastPage == Page || res)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (WillApplyExistCampId != string.Empty)
                            {
                                MyHttp.SetDefault();
                                MyHttp.Method = "POST";
                             
                                postData = "pubCampaignid=" + WillApplyExistCampId +
                                                 "&t=" + UNIX_TIMESTAMP(DateTime.Now) +
                                                 "&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_");
                                MyHttp.PostData = System.Text.Encoding.UTF8.GetBytes(postData);
                                
                                str = MyHttp.HttpRequest("http://pub.alimama.com/campaign/exitCampaign.json", MyAliCookie);

                                
                            }
                        }
                        // The code applies only when the overall winner is not yet joined. With no
                        // winner, MinRateCommCampExist stays true and nothing is sent.
                        if (!MinRateCommCampExist)
                        {
                            MyHttp.SetDefault();
                            MyHttp.Method = "POST";
                            string text = "campId=" + MinRateCommCampid + "&keeperid=" + MinRateShopKeeperId 
                                + "&applyreason=" + System.Web.HttpUtility.UrlEncode(Properties.Settings.Default.reason, System.Text.Encoding.UTF8) + "&t=" + UNIX_TIMESTAMP(DateTime.Now) 
                                + "&_tb_token_=" + MyAliCookie.GetCookieValue("_tb_token_") + "&pvid=" + pvId;
                            MyHttp.PostData = Encoding.UTF8.GetBytes(text);
                            str = MyHttp.HttpRequest("http://pub.alimama.com/pubauc/applyForCommonCampaign.json", MyAliCookie);
                         }
                     

                    }
                }
               
            }
        }


        /// <summary>
        /// Milliseconds from 1970-01-01 08:00 local time.
        /// The result equals Unix milliseconds only when the local zone is UTC+8.
        /// </summary>
        private long UNIX_TIMESTAMP(DateTime dateTime)
        {
            // Ticks are 100 ns units, so the difference divided by 10,000 gives milliseconds. For
            // example, one second after the parsed epoch is 10,000,000 ticks, which returns 1000.
            long ticks = dateTime.Ticks;
            DateTime epoch = DateTime.Parse("1970-01-01 08:00:00");
            return ((ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond);
        }

    }
}
