/*
 * Holds Json.NET model classes and `MyHttpRequest`, a stateful request helper. Every
 * `MyHttpRequest` call builds a fresh framework request from the same private fields, adds the
 * optional cookie and the extra headers, and writes `PostData` for a POST. It then reads the
 * answer as a string, an `Image` or raw bytes. The fields carry over between calls: the POST body
 * is dropped once sent, `HttpRequest` appends every body it reads to `RefererData`, and its
 * redirects rewrite `Method` and `RefererUrl`. Callers therefore set `Method` and `PostData` again
 * before each POST, and use `SetDefault` to start over. Failures come back as null or an empty
 * string rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// The JSON object `Coupon` nests `Result`, which nests `Item`. `JsonProperty` maps each
    /// camel-case key to its property, so renaming a property does not change the JSON it reads.
    /// </summary>
    public class AliCoupon
    {
        public class Coupon
        {
            [JsonProperty("message")]
            public string Message { get; set; }

            [JsonProperty("result")]
            public Result Result { get; set; }

            [JsonProperty("success")]
            public bool Success { get; set; }
        }

        public class Item
        {
            [JsonProperty("biz30Day")]
            public long Biz30Day { get; set; }

            [JsonProperty("clickUrl")]
            public string ClickUrl { get; set; }

            [JsonProperty("discountPrice")]
            public double DiscountPrice { get; set; }

            [JsonProperty("picUrl")]
            public string PicUrl { get; set; }

            [JsonProperty("postFree")]
            public string PostFree { get; set; }

            [JsonProperty("reservePrice")]
            public double ReservePrice { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("tmall")]
            public string Tmall { get; set; }
        }

        public class Result
        {
            [JsonProperty("amount")]
            public double Amount { get; set; }

            [JsonProperty("item")]
            public Item Item { get; set; }

            [JsonProperty("retStatus")]
            public long RetStatus { get; set; }

            [JsonProperty("shopLogo")]
            public string ShopLogo { get; set; }

            [JsonProperty("shopName")]
            public string ShopName { get; set; }

            [JsonProperty("startFee")]
            public double StartFee { get; set; }

            [JsonProperty("supplierId")]
            public long SupplierId { get; set; }

            [JsonProperty("templateCode")]
            public long TemplateCode { get; set; }
        }
    }

    /// <summary>
    /// A single `Buff` string mapped by `JsonProperty`.
    /// </summary>
    public class UserName
    {
        [JsonProperty("Buff")]
        public string Buff { get; set; }
    }

    /// <summary>
    /// `List` and `List_webwxsync` have the same Key/Val shape. The second uses public fields and
    /// `[Serializable]`, and Json.NET still maps its fields by their names.
    /// </summary>
    public class List
    {
        [JsonProperty("Key")]
        public long Key { get; set; }

        [JsonProperty("Val")]
        public long Val { get; set; }
    }

    [Serializable]
    public class List_webwxsync
    {
        public long Key;

        public long Val;
    }

    #region Http
    /// <summary>
    /// One instance holds the settings for a series of requests and is not reset between them. Any
    /// setting made for one call stays in force for the next unless `SetDefault` is called.
    /// </summary>
    public class MyHttpRequest
    {
        #region 属性
        private string accept = "*/*";
        private bool allowAutoRedirect = false;
        private string contentType = string.Empty;
        private Encoding encoding = System.Text.Encoding.UTF8;
        private bool expect100Continue = false;
        /// <summary>
        /// A new instance starts with `KeepAlive` false, whereas `SetDefault` sets it to true.
        /// </summary>
        private bool keepAlive = false;
        private string method = "GET";
        /// <summary>
        /// The body is sent once by the first POST call and then set to null, so it never goes out
        /// twice.
        /// </summary>
        private byte[] postData = null;
        /// <summary>
        /// Zero means the framework's own timeout is kept; any other value is in milliseconds.
        /// </summary>
        private int timeOut = 0;
        private List<MyParameInfo> parameInfoList = new List<MyParameInfo>();
        /// <summary>
        /// Grows by one entry for each body `HttpRequest` reads; only the setter and `SetDefault`
        /// clear it.
        /// </summary>
        private List<RefererInfo> refererData = new List<RefererInfo>();
        private string refererUrl = string.Empty;
        private string userAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0.2454.101 Safari/537.36";

        /// <summary>
        /// 获取或设置Http请求头
        /// </summary>
        public string Accept
        {
            get { return accept; }
            set { accept = value; }
        }

        /// <summary>
        /// 获取或设置 Boolean 值，该值指示请求是否应跟随重定向响应。
        /// </summary>
        public bool AllowAutoRedirect
        {
            get { return allowAutoRedirect; }
            set { allowAutoRedirect = value; }
        }

        /// <summary>
        /// 获取或设置Http请求头
        /// </summary>
        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        /// <summary>
        /// 获取或设置Http请求头
        /// </summary>
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        /// <summary>
        /// 获取或设置Http请求头
        /// </summary>
        public bool Expect100Continue
        {
            get { return expect100Continue; }
            set { expect100Continue = value; }
        }

        /// <summary>
        /// 获取或设置Http请求头
        /// </summary>
        public bool KeepAlive
        {
            get { return keepAlive; }
            set { keepAlive = value; }
        }

        /// <summary>
        /// 获取或设置Http请求方式
        /// </summary>
        public string Method
        {
            get { return method; }
            set { method = value; }
        }

        public List<MyParameInfo> ParameInfoList
        {
            get { return parameInfoList; }
            // The same list instance is kept and refilled. Because it is cleared before the copy,
            // assigning the list to itself leaves it empty, and a null value throws.
            set 
            {
                ParameInfoList.Clear();
                parameInfoList.AddRange(value.ToArray());
            }
        }

        /// <summary>
        /// 获取或设置POST数据
        /// </summary>
        public byte[] PostData
        {
            get { return postData; }
            // The array is cloned, so later changes to the caller's array are not sent. A null is
            // ignored and keeps any earlier body, so only a POST call or `SetDefault` clears it.
            set 
            {
                if(value!=null)
                    postData = (byte[])value.Clone(); 
            }
        }

        /// <summary>
        /// 用于后续POST或GET提交的数据来源地址
        /// </summary>
        public List<RefererInfo> RefererData
        {
            get { return refererData; }
            // Same refill rule as `ParameInfoList`: the list instance stays, and a self-assignment
            // empties it.
            set 
            {
                refererData.Clear();
                refererData.AddRange(value.ToArray());
            }
        }

        /// <summary>
        /// 用于后续POST或GET提交的数据来源地址
        /// </summary>
        public string RefererUrl
        {
            get { return refererUrl; }
            set { refererUrl = value; }
        }

        /// <summary>
        /// 获取或设置请求超时时间
        /// </summary>
        public int TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }

        /// <summary>
        /// 获取或设置浏览器User-Agent
        /// </summary>
        public string UserAgent
        {
            get { return userAgent; }
            set { userAgent = value; }
        }
        #endregion

        /// <summary>
        /// Accepts a server certificate only when the framework found no policy error.
        /// </summary>
        private bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,System.Security.Cryptography.X509Certificates.X509Chain chain,System.Net.Security.SslPolicyErrors errors)
        {
 
              return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// HTTP文件请求
        /// </summary>
        public byte[] HttpFileRequest(string Url,MyHttpCookie cookie=null)
        {
            byte[] bt = null;
            try
            {
                // The callback goes on the process-wide `ServicePointManager`, so it applies to
                // every later HTTPS request in the process, not just this one.
                if (Url.ToLower().StartsWith("https",StringComparison.OrdinalIgnoreCase))
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult); 
 
                // Any exception, including a URL whose scheme does not create a `FileWebRequest`
                // and so fails this cast, ends in the catch and returns null.
                System.Net.FileWebRequest request = (System.Net.FileWebRequest)System.Net.FileWebRequest.Create(Url);
                request.Proxy = null;
               
                request.Method = method;

                if (timeOut != 0)
                    request.Timeout = timeOut;

                request.ContentType = contentType;

                // The cookie is sent but never updated here, since no response headers are read.
                if (cookie != null)
                    request.Headers["Cookie"] = cookie.CookieStr;

                if (parameInfoList.Count > 0)
                {
                    foreach (MyParameInfo item in parameInfoList.ToArray())
                    {
                        request.Headers[item.Name] = item.Value;
                    }
                }

                if (method.ToUpper() == "POST"&&postData!=null)
                {
                    request.ContentLength = postData.Length;
                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(postData, 0, postData.Length);
                    requestStream.Close();
                    // Clearing the body means a second POST call without a new `PostData` sends no
                    // body.
                    postData = null;
                }

                System.Net.FileWebResponse respone = (System.Net.FileWebResponse)request.GetResponse();
                if (respone == null)
                    return null;

                Stream stream = respone.GetResponseStream();
                
                // The buffer is sized from ContentLength; Read is repeated until it is full or the
                // stream ends.
                bt = new byte[respone.ContentLength];
                int n, read = 0;
                while (read < bt.Length && (n = stream.Read(bt, read, bt.Length - read)) > 0)
                    read += n;
                stream.Close();

                if (respone != null)
                    respone.Close();

                if (request != null)
                    request.Abort();

                return bt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        public string HttpRequest(string Url,MyHttpCookie cookie=null,int redirects=0)
        {
            GC.Collect();
            
            string ReqStr = string.Empty;
            System.Net.HttpWebRequest request = null;
            System.Net.HttpWebResponse respone = null;
            
            try
            {

                if (Url.ToLower().StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);

                request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
                
                if (request.ServicePoint.ConnectionName == "https")
                    request.ProtocolVersion = request.ServicePoint.ProtocolVersion;
                
                request.Proxy = null;
                request.ServicePoint.Expect100Continue = expect100Continue;
                // The framework's redirects are off so each hop passes through this method. That
                // way the hop's Set-Cookie updates the cookie and its body is recorded. Redirects
                // are followed only when `AllowAutoRedirect` is set.
                request.AllowAutoRedirect = false;
                request.Method = method;
                request.Referer = refererUrl;

                if (timeOut != 0)
                    request.Timeout = timeOut;

                request.KeepAlive = keepAlive;
                request.UserAgent = userAgent;

                // An empty content type is left unset rather than sent as an empty header.
                if (contentType != string.Empty)
                    request.ContentType = contentType;

                request.Accept = Accept;

                if (cookie != null)
                    request.Headers["Cookie"] = cookie.CookieStr;
                
                if (parameInfoList.Count > 0)
                {
                    foreach (MyParameInfo item in parameInfoList.ToArray())
                    {
                        request.Headers[item.Name] = item.Value;
                    }
                }

                if (method.ToUpper() == "POST"&&postData!=null)
                {
                    // A POST with no content type gets the form-encoded type. It is written back
                    // to the field, so later requests keep it until it is changed or `SetDefault`
                    // runs.
                    contentType = string.IsNullOrEmpty(contentType) ? "application/x-www-form-urlencoded" : contentType;
                    request.ContentType = contentType;
                    request.ContentLength = postData.Length;

                     Stream requestStream= request.GetRequestStream();
                     if (requestStream == null)
                         return string.Empty;
                    requestStream.Write(postData, 0, postData.Length);
                    requestStream.Close();
                    postData = null;
                }

                try
                {
                    // `GetResponse` throws on a timeout and also on 4xx/5xx status codes. Those
                    // cases return an empty string, and the error body is not read.
                    respone = (System.Net.HttpWebResponse)request.GetResponse();
                }
                catch (Exception ex)
                {
                    //这里如果超时会报错：{"操作已超时"}      
                    if (respone != null)
                        respone.Close();

                    if (request != null)
                        request.Abort();

                    return string.Empty;
                }

                

                if (respone == null)
                    return string.Empty;

                if (cookie != null)
                {
                    string cookieStr = respone.Headers["Set-Cookie"];
                    cookie.UpDate(cookieStr);
                }

                StreamReader sr = null;

                // Automatic decompression is not enabled on the request, so a gzip body is
                // unpacked here. Any other encoding is read as is, using `Encoding`.
                if (respone.ContentEncoding.ToLower().Contains("gzip"))
                    sr = new StreamReader(new System.IO.Compression.GZipStream(respone.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress), encoding);
                else
                    sr = new StreamReader(respone.GetResponseStream(), encoding);

                if (sr == null)
                    return string.Empty;

                string strData = string.Empty;

                try
                {
                    strData = sr.ReadToEnd();
                }
                catch (Exception ex)
                {
                    //这里如果超时会报错：{"操作已超时"}      
                    if (respone != null)
                        respone.Close();

                    if (request != null)
                        request.Abort();

                    return string.Empty;
                }

                sr.Close();

                RefererInfo rInfo = new RefererInfo()
                {
                    Url = Url,
                    ResData = strData
                };

                // Every body read is recorded with its URL, including the bodies of redirect hops,
                // so one call can add several entries.
                refererData.Add(rInfo);

                // Without `AllowAutoRedirect`, the body of the redirect response itself is
                // returned. When following, the next hop is a GET with this URL as referer. For
                // example, a POST to /login answered with Location /home becomes a GET /home with
                // Referer /login. The changes to `method` and `refererUrl` remain after the call.
                if (respone.Headers["Location"] != null&&allowAutoRedirect) //自动重定向
                {
                    method = "GET";
                    refererUrl = Url;
                    // The recursive call runs inside this try, so this response is closed by the
                    // finally only after the whole chain returns.
                    string Location = respone.Headers["Location"];
                    // A relative Location is resolved against this URL.
                    Location = new Uri(new Uri(Url), Location).AbsoluteUri;

                    // After 50 hops, the framework's own limit, a redirect loop gives an empty
                    // string.
                    return redirects < 50 ? HttpRequest(Location, cookie, redirects + 1) : string.Empty; 
                }

                ReqStr = strData;
            }
            catch (Exception ex)
            {
                ReqStr = string.Empty;
            }
            finally
            {
                if (respone != null)
                    respone.Close();

                if (request != null)
                    request.Abort();
            }
            // An empty string stands for every failure, so it cannot be told apart from an empty
            // body.
            return ReqStr;
        }

        /// <summary>
        /// 获取Http请求的图片数据
        /// </summary>
        public Image HttpRequestImg(string Url,MyHttpCookie cookie=null)
        {
            
            System.Net.HttpWebResponse respone =null;
            System.Net.HttpWebRequest request =null; 
            Image imgData = null;

            try
            {
                if (Url.ToLower().StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    
                request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);

                if (request.ServicePoint.ConnectionName == "https")
                    request.ProtocolVersion = request.ServicePoint.ProtocolVersion;

                request.Proxy = null;
                request.ServicePoint.Expect100Continue = expect100Continue;
                // Unlike `HttpRequest`, the framework follows redirects here. Only the final
                // response's Set-Cookie reaches the cookie, and nothing is added to `RefererData`.
                request.AllowAutoRedirect = allowAutoRedirect;
                request.Method = method;
                request.Referer = refererUrl;

                if (timeOut != 0)
                    request.Timeout = timeOut;

                request.KeepAlive = keepAlive;
                request.UserAgent = userAgent;
                // The content type is set even when empty, and no gzip handling is done before
                // decoding.
                request.ContentType = contentType;
                request.Accept = Accept;


                if (cookie != null)
                    request.Headers["Cookie"] = cookie.CookieStr;

                if (parameInfoList.Count > 0)
                {
                    foreach (MyParameInfo item in parameInfoList.ToArray())
                    {
                        request.Headers[item.Name] = item.Value;
                    }
                }

                if (method.ToUpper() == "POST" && postData != null)
                {
                    request.ContentLength = postData.Length;
                   Stream requestStream= request.GetRequestStream();
                    requestStream.Write(postData, 0, postData.Length);
                    requestStream.Close();
                    postData = null;
                }

                respone = (System.Net.HttpWebResponse)request.GetResponse();
                if (respone == null)
                    return null;
                

                if (cookie != null)
                {
                    string cookieStr = respone.Headers["Set-Cookie"];
                    cookie.UpDate(cookieStr);
                }

                // Any unreadable or non-image body throws here and gives null. The image keeps
                // its own copy of the body, as it reads from its stream for as long as it lives.
                MemoryStream body = new MemoryStream();
                respone.GetResponseStream().CopyTo(body);
                imgData = Image.FromStream(body);
            }
            catch
            {
                imgData = null;
            }
            finally
            {
                if (respone != null)
                    respone.Close();

                if (request != null)
                    request.Abort();
            }

            return imgData;
        }

        /// <summary>
        /// 精灵还原默认参数
        /// </summary>
        public void SetDefault()
        {
            // `Accept` and `UserAgent` keep whatever was last set; every other setting, the POST
            // body and both lists return to their starting values.
            timeOut = 0;
            method = "GET";
            contentType = string.Empty;
            expect100Continue = false;
            keepAlive = true;
            allowAutoRedirect = false;
            encoding = Encoding.UTF8;
            refererUrl = string.Empty;
            postData = null;
            parameInfoList.Clear();
            refererData.Clear();
        }
    }
    #endregion
}
