/*
 * Keeps a cookie jar as an ordered list of name/value pairs. UpDate parses raw cookie header text,
 * skips the domain, path, expires and max-age attribute values, and adds each remaining name=value
 * pair or replaces the value of the entry with the same exact name. GetCookieValue looks one
 * cookie up by trimmed name, and CookieStr joins the list back into one header string. UpDate and
 * CookieStr both lock on the CookieList object itself, so that list instance is their shared lock.
 */
namespace BRARITIA.webtool
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class MyHttpCookie
    {
        /// <summary>
        /// Holds cookies in first-seen order, the order CookieStr emits them in; UpDate adds a name
        /// only when no entry has that exact name.
        /// </summary>
        public List<CookieInfo> CookieList = new List<CookieInfo>();

        /// <summary>
        /// Trims both the stored names and CookieName, then compares case-sensitively and returns
        /// the first match. A missing cookie and a cookie with an empty value both give
        /// string.Empty; a null CookieName throws at Trim once the list has an entry, but returns
        /// string.Empty on an empty list because the predicate never runs.
        /// </summary>
        public string GetCookieValue(string CookieName)
        {
            CookieInfo info = this.CookieList.Find(s => s.Name.Trim() == CookieName.Trim());
            if (info == null)
            {
                return string.Empty;
            }
            return info.Value;
        }

        public void UpDate(string Cookie_str)
        {
            // Null, empty, or text with no '=' at all leaves the jar unchanged.
            if (!string.IsNullOrEmpty(Cookie_str) && Cookie_str.Contains("="))
            {
                // Removing CRLF joins a multi-line header block into one string, so segments are
                // then told apart only by ';'.
                Cookie_str = Cookie_str.Replace("\r\n", string.Empty);
                string tempname = string.Empty;
                string tempstr = string.Empty;
                string tempvalue = string.Empty;
                int index = -1;
                // Each ';' segment is handled alone; flags such as " HttpOnly" carry no '=' and
                // fall through without effect.
                foreach (string part in Cookie_str.Split(new char[] { ';' }))
                {
                    tempstr = part;
                    // The attribute checks run in this order, each cutting tempstr to the text
                    // after its marker. For " path=/" the result "/" has no '=', so the segment is
                    // skipped; for " max-age=60, sid=1" the cut keeps "60, sid=1", which still
                    // holds a cookie.
                    if (tempstr.Contains("domain="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("domain=") + "domain=".Length);
                    }
                    if (tempstr.Contains("Domain="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("Domain=") + "Domain=".Length);
                    }
                    if (tempstr.Contains("DOMAIN="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("DOMAIN=") + "DOMAIN=".Length);
                    }
                    if (tempstr.Contains("path="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("path=") + "path=".Length);
                    }
                    if (tempstr.Contains("Path="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("Path=") + "Path=".Length);
                    }
                    if (tempstr.Contains("PATH="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("PATH=") + "PATH=".Length);
                    }
                    if (tempstr.Contains("expires="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("expires=") + "expires=".Length);
                    }
                    if (tempstr.Contains("Expires="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("Expires=") + "Expires=".Length);
                    }
                    if (tempstr.Contains("EXPIRES="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("EXPIRES=") + "EXPIRES=".Length);
                    }
                    if (tempstr.Contains("max-age="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("max-age=") + "max-age=".Length);
                    }
                    if (tempstr.Contains("Max-age="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("Max-age=") + "Max-age=".Length);
                    }
                    if (tempstr.Contains("Max-Age="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("Max-Age=") + "Max-Age=".Length);
                    }
                    if (tempstr.Contains("MAX-AGE="))
                    {
                        tempstr = tempstr.Substring(tempstr.IndexOf("MAX-AGE=") + "MAX-AGE=".Length);
                    }
                    if (tempstr.Contains("="))
                    {
                        tempname = tempstr.Substring(0, tempstr.IndexOf("=")).Trim();
                        // Keeps only the text after the last comma, so "…GMT, sid=1" gives the
                        // name "sid". The name is trimmed, as the lookup below compares names
                        // exactly.
                        if (tempname.Contains(","))
                        {
                            tempname = tempname.Substring(tempname.LastIndexOf(",") + 1).Trim();
                        }
                        // The value is everything after the first '=', untrimmed, so "t=a=b"
                        // stores "a=b".
                        tempvalue = tempstr.Substring(tempstr.IndexOf("=") + 1);
                        index = -1;
                        // Lookup and add or replace happen under one lock, so two concurrent
                        // UpDate calls cannot both add the same name.
                        lock (this.CookieList)
                        {
                            index = this.CookieList.FindIndex(c => c.Name == tempname);
                            // An existing entry keeps its position and only its Value changes; a
                            // new name goes to the end.
                            if ((index >= 0) && (index < this.CookieList.Count))
                            {
                                this.CookieList[index].Value = tempvalue;
                            }
                            else
                            {
                                CookieInfo item = new CookieInfo
                                {
                                    Name = tempname,
                                    Value = tempvalue
                                };
                                this.CookieList.Add(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds "a=1;b=2;" with a trailing ';' and no spaces. It copies the list with ToArray
        /// under UpDate's lock so it can be read while another thread adds to it. It returns an
        /// empty string when there are no cookies.
        /// </summary>
        public string CookieStr
        {
            get
            {
                string str = string.Empty;
                CookieInfo[] list;
                lock (this.CookieList)
                    list = this.CookieList.ToArray();
                foreach (CookieInfo info in list)
                {
                    str += info.Name + "=" + info.Value + ";";
                }
                return str;
            }
            // The setter ignores its value, so each read rebuilds the string from CookieList.
            private set
            {
            }
        }

        /// <summary>
        /// Serialized along with the jar; both fields start as string.Empty rather than null.
        /// </summary>
        [Serializable]
        public class CookieInfo
        {
            public string Name = string.Empty;
            public string Value = string.Empty;
        }
    }
}
