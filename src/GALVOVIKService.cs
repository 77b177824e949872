/*
 * Sends JSON POST requests to the GALVOVIK endpoints and reads each JSON reply into a
 * GALVOVIKResp. Each public method only names its action and hands its payload to PostData.
 * PostData builds the URL from API.strServer, serializes the payload and reads the reply. It turns
 * any failure into code -1 instead of throwing, so callers only ever test code.
 */
using Model;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace POS
{
    /// <summary>
    /// GALVOVIK 接口(单据/班次核对、会员积分查询)。地址取 Set.Ini [Remote] Server (API.strServer)。
    /// </summary>
    public static class GALVOVIKService
    {
        /// <summary>
        /// 发送请求，返回 GALVOVIKResp；连接失败时 code = -1
        /// </summary>
        private static GALVOVIKResp PostData(string sAction, object data)
        {
            try
            {
                // TrimEnd stops a server setting that already ends in '/' from producing a double
                // slash, so both forms yield .../api/GALVOVIK/<action>.
                string sUrl = API.strServer.TrimEnd('/') + "/api/GALVOVIK/" + sAction;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                // 15000 ms limits the wait for the request stream and the response. Running out of
                // time throws and ends in the catch below.
                request.Timeout = 15000;
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return JsonConvert.DeserializeObject<GALVOVIKResp>(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                // A non-success HTTP status also throws from GetResponse and lands here. Its body
                // is never read, so the server's own code and msg are lost and the caller sees
                // code -1.
                SysClass.HandlerErr("GALVOVIKService." + sAction + " 错误信息:" + ex.Message);
                return new GALVOVIKResp { code = -1, msg = "远程服务器连接失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 检查单据号是否已在服务端 {PBillno, ClassBillno}；100 单据号重复，0 正常
        /// </summary>
        public static GALVOVIKResp CheckExitPosOrder(object data)
        {
            return PostData("CheckExitPosOrder", data);
        }

        /// <summary>
        /// 检查班次与机台 {ClassBillno, PosID}；0 正常
        /// </summary>
        public static GALVOVIKResp CheckPosClassPosId(object data)
        {
            return PostData("CheckPosClassPosId", data);
        }

        /// <summary>
        /// 按门店和手机号查询会员积分 {mobile, storeId}；data 为 CoreCmsUser
        /// </summary>
        public static GALVOVIKResp GetUserPointByOrgAndMobile(object data)
        {
            return PostData("GetUserPointByOrgAndMobile", data);
        }
    }
}
