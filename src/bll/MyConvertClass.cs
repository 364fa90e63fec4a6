/*
 * Text helpers for nicknames that carry emoji span tags: turning those tags into characters or
 * stripping them, cutting text between two markers, converting a DateTime to Unix seconds, and
 * deep-copying an object by binary serialization.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace BRARITIA.bll
{
    public class MyConvertClass
    {
        /// <summary>
        /// Group 1 captures the hex code point after "emoji"; for example, emoji1f604 gives 1f604.
        /// </summary>
        private static readonly Regex EmojiSpan = new Regex("<span class=\"emoji emoji([0-9a-fA-F]+)\"></span>");
        private static readonly Regex OtherSpan = new Regex("<span class=\"[^\"]*\"></span>");

        /// <summary>
        /// 把网页版昵称里的 emoji 标签换成字符
        /// </summary>
        public static string GetEmoji(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            return EmojiSpan.Replace(str, m =>
            {
                int code;
                // A tag whose hex does not parse as an int, or gives a value above 0x10FFFF, is
                // removed. A valid code becomes one or two UTF-16 chars; for example, 0x1F604
                // gives a surrogate pair.
                if (int.TryParse(m.Groups[1].Value, NumberStyles.HexNumber, null, out code) && code <= 0x10FFFF)
                    return char.ConvertFromUtf32(code);
                return string.Empty;
            });
        }

        /// <summary>
        /// emoji 换成字符(type 0)或去掉(其它), 其余表情标签去掉, 最多保留 maxLength 个字符
        /// </summary>
        public static string ReplaceEmojiBq(string str, int maxLength, int type)
        {
            string text = type == 0 ? GetEmoji(str) : EmojiSpan.Replace(str ?? string.Empty, string.Empty);
            // Must run after the emoji pass: OtherSpan also matches emoji tags, so running it
            // first would delete them before GetEmoji could convert them.
            text = OtherSpan.Replace(text, string.Empty);
            // maxLength counts UTF-16 chars, so an emoji above U+FFFF uses two of them.
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// 取 start 与其后第一个 end 之间的文本, 找不到时为空
        /// </summary>
        public static string SubString(string src, string start, string end)
        {
            if (string.IsNullOrEmpty(src))
                return string.Empty;
            // For src "a[x]b", start "[" and end "]", the result is "x"; end is searched for only
            // after the end of start.
            int i = src.IndexOf(start);
            if (i < 0)
                return string.Empty;
            i += start.Length;
            int j = src.IndexOf(end, i);
            return j < 0 ? string.Empty : src.Substring(i, j - i);
        }

        public static long UNIX_TIMESTAMP_10(DateTime dateTime)
        {
            // Local or unspecified times are converted to UTC first; the cast to long drops
            // fractional seconds.
            return (long)(dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        public static T Clone<T>(T obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                // Rewinds so deserialization reads the bytes just written; Serialize throws if T
                // is not serializable.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
