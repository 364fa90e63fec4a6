/*
 * Turns a JSON string into a T and reports success. When parsing throws or yields null, for
 * example the input "null", it returns a fresh new T() with succeed false.
 */
using Newtonsoft.Json;

namespace BRARITIA.bll
{
    public class JsonFormat
    {
        /// <summary>
        /// 解析失败时 succeed 为 false, 返回一个空对象
        /// </summary>
        public static T Str_To_Class<T>(string str, out bool succeed) where T : new()
        {
            succeed = false;
            try
            {
                T result = JsonConvert.DeserializeObject<T>(str);
                if (result != null)
                {
                    succeed = true;
                    return result;
                }
            }
            catch
            {
            }
            return new T();
        }
    }
}
