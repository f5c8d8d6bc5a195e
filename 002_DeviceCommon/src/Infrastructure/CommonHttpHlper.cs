/*
 * GetSignCodeObj posts the JSON through PostJson and parses the reply into a CloundReceiveDataNew.
 * It reports the outcome through CommonHelper fields instead of exceptions. PostJson returns the
 * body even for HTTP error statuses, so a server-side rejection arrives as a parsed code rather
 * than as a caught exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DeviceCommon
{
    /// <summary>
    /// 云端 HTTP 接口
    /// </summary>
    public static class CommonHttpHlper
    {
        /// <summary>
        /// 登录接口地址(设置项)
        /// </summary>
        public static string strLoginURL = "http://127.0.0.1:8800/api/login";

        /// <summary>
        /// 云端返回成功的 code
        /// </summary>
        public const int SuccessCode = 0;

        /// <summary>
        /// 以 JSON 提交身份认证; 成功(code==SuccessCode)时 data 存入 CommonHelper.AccountInfoResponTmp,
        /// 失败时在 CommonHelper.SignInFailHint 给出原因; 无法连接时返回 null
        /// </summary>
        public static CloundStruct.CloundReceiveDataNew GetSignCodeObj(string url, string json, bool isWithToken, string strToken)
        {
            CloundStruct.CloundReceiveDataNew result = null;
            try
            {
                // The token is sent only when isWithToken is set; otherwise null reaches PostJson
                // and no Authorization header is added.
                string strRespone = PostJson(url, json, isWithToken ? strToken : null);
                result = JsonConvert.DeserializeObject<CloundStruct.CloundReceiveDataNew>(strRespone);
                if (result == null)
                {
                    CommonHelper.SignInFailHint = "Empty response";
                }
                else if (result.code == SuccessCode && result.data is JObject)
                {
                    // This branch is reached only with code 0 and data as a JSON object; code 0
                    // with an array or a plain value goes to the else branch instead.
                    CommonHelper.AccountInfoResponTmp = ((JObject)result.data).ToObject<CloundStruct.AccountInfoRespon>();
                }
                else
                {
                    // For example, code 5 with null data gives the hint "code 5"; when data is
                    // present, its JSON text is appended after a colon.
                    CommonHelper.SignInFailHint = "code " + result.code + (result.data == null ? "" : ": " + result.data.ToString());
                }
            }
            catch (Exception ex)
            {
                // Connection errors, timeouts and unparsable bodies all land here. The result is
                // returned as it stood at the throw: null if parsing failed, but non-null if only
                // the conversion of data failed.
                CommonHelper.SignInFailHint = ex.Message;
                Debug.WriteLine(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// POST JSON, 返回应答正文(HTTP 错误码的应答正文同样返回)
        /// </summary>
        private static string PostJson(string url, string json, string strToken)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json;charset=UTF-8";
            request.Timeout = 10000;
            if (!string.IsNullOrEmpty(strToken))
                request.Headers["Authorization"] = strToken;
            byte[] body = Encoding.UTF8.GetBytes(json ?? "");
            using (Stream s = request.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
