/*
 * Wraps the back-office POS endpoints as JSON POST calls, and every public method goes through
 * PostData. GetPosToken stores a token in sToken, which PostData then sends as a Bearer header on
 * later calls. PostData turns transport failures into code -1. The list methods turn any non-zero
 * code into an empty list.
 */
using Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace POS
{
    /// <summary>
    /// TRLY 后台接口(登录、班次、订单、收银员)。地址取 Set.Ini [Remote] Server (API.strServer)，
    /// 先由 GetPosToken 取得令牌，以后各调用在 Authorization 头里带上。
    /// </summary>
    public static class TRLYService
    {
        /// <summary>GetPosToken 取得的令牌</summary>
        private static string sToken = "";

        /// <summary>
        /// 发送请求，返回 TRLYResp；连接失败时 code = -1
        /// </summary>
        private static TRLYResp PostData(string sAction, object data)
        {
            try
            {
                string sUrl = API.strServer.TrimEnd('/') + "/api/Pos/" + sAction;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Timeout = 15000;
                // An empty token sends no header at all. GetPosToken itself is always sent this
                // way, because it clears sToken first.
                if (sToken != "")
                    request.Headers.Add("Authorization", "Bearer " + sToken);
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                string sResult;
                try
                {
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        sResult = reader.ReadToEnd();
                    }
                }
                catch (WebException ex)
                {
                    // With no response object (no connection, name lookup failure or timeout), the
                    // exception goes to the outer catch and becomes code -1. An HTTP error status
                    // that carries a body is read like a success, so the server's own code and msg
                    // reach the caller.
                    if (ex.Response == null) throw;
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        sResult = reader.ReadToEnd();
                    }
                }
                // A body that is not valid JSON throws into the outer catch and also yields code
                // -1.
                return JsonConvert.DeserializeObject<TRLYResp>(sResult);
            }
            catch (Exception ex)
            {
                SysClass.HandlerErr("TRLYService." + sAction + " 错误信息:" + ex.Message);
                return new TRLYResp { code = -1, msg = "远程服务器连接失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 收银员登录验证
        /// </summary>
        public static TRLYResp Login(string userName, string password)
        {
            return PostData("Login", new { userName = userName, passWord = password });
        }

        /// <summary>
        /// 获取服务端班次状态
        /// </summary>
        public static TRLYResp GetPosClass(string classBillNo)
        {
            return PostData("GetPosClass", new { classBillNo = classBillNo });
        }

        /// <summary>
        /// 获取接口令牌
        /// </summary>
        public static void GetPosToken()
        {
            // Clearing first means a failed call leaves no old token behind, and the token request
            // goes out without a header.
            sToken = "";
            TRLYResp resp = PostData("GetPosToken", new { identify = SysVar.sFIdentify });
            // Only code 0 with non-null data sets the token, taking the string form of data.
            if (resp.code == 0 && resp.data != null)
                sToken = resp.data.ToString();
        }

        /// <summary>
        /// 门店收银员列表
        /// </summary>
        public static List<SysUser> GetSysUserClerkPageList()
        {
            // Only page 1, with at most 1000 entries, is requested; further clerks are not
            // fetched.
            TRLYResp resp = PostData("GetSysUserClerkPageList", new { page = 1, limit = 1000 });
            // Any error, including code -1 from PostData, returns an empty list, so callers cannot
            // tell a failure from a store with no users.
            if (resp.code != 0 || resp.data == null)
                return new List<SysUser>();
            return JsonConvert.DeserializeObject<List<SysUser>>(resp.data.ToString());
        }

        /// <summary>
        /// 门店全部用户
        /// </summary>
        public static List<SysUser> GetSysUser()
        {
            TRLYResp resp = PostData("GetSysUser", new { });
            // As in GetSysUserClerkPageList, any non-zero code or missing data returns an empty
            // list.
            if (resp.code != 0 || resp.data == null)
                return new List<SysUser>();
            return JsonConvert.DeserializeObject<List<SysUser>>(resp.data.ToString());
        }

        /// <summary>
        /// 下载本机台的外部订单(data 订单, otherData 班次)
        /// </summary>
        public static TRLYResp DownLoadOrderList()
        {
            return PostData("DownLoadOrderList", new { posId = SysVar.iClientPosID });
        }

        /// <summary>
        /// 单据是否可以退货(积分已使用的单据不可退)
        /// </summary>
        public static TRLYResp CheckOrderCanCancel(string billNo)
        {
            return PostData("CheckOrderCanCancel", new { billNo = billNo });
        }
    }
}
