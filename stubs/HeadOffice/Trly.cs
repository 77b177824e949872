using System.Data;
using KSSecurity;
using System.Text.Json;
using System.Text.Json.Nodes;
using static HeadOffice.Program;

namespace HeadOffice
{
    /// <summary>
    /// TRLY routes /api/Pos/{action}: JSON in, {code,msg,data,otherData} out (code 0 = ok). GetPosToken
    /// gives a token for the chain identity the till holds; the other routes need it
    /// (Authorization: Bearer token) and answer for that chain's stores.
    /// </summary>
    public static class Trly
    {
        public static (int, string) Handle(string action, string authorization, string body)
        {
            try
            {
                return Serve(action, authorization, body);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(action + ": " + ex);
                return (500, Resp(500, ex.Message, null));
            }
        }

        static (int, string) Serve(string action, string authorization, string body)
        {
            JsonNode req = string.IsNullOrWhiteSpace(body) ? new JsonObject() : JsonNode.Parse(body) ?? new JsonObject();
            if (action == "GetPosToken")
                return (200, GetPosToken(Text(req, "identify")));
            string identify = TokenIdentify(authorization);
            if (identify == null)
                return (401, Resp(401, "令牌无效，请重新获取", null));
            switch (action)
            {
                case "Login": return (200, Login(identify, Text(req, "userName"), Text(req, "passWord")));
                case "GetSysUserClerkPageList": return (200, Users(identify, true));
                case "GetSysUser": return (200, Users(identify, false));
                case "GetPosClass": return (200, GetPosClass(Text(req, "classBillNo")));
                case "CheckOrderCanCancel": return (200, CheckOrderCanCancel(Text(req, "billNo")));
                default: return (404, Resp(404, "不支持的接口 " + action, null));
            }
        }

        /// <summary>Chinese text as is, like the head office's own answers.</summary>
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static string Text(JsonNode node, string name)
        {
            JsonNode v = node[name];
            return v == null ? "" : v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString();
        }

        public static string Resp(int code, string msg, JsonNode data, JsonNode otherData = null)
        {
            return new JsonObject { ["code"] = code, ["msg"] = msg, ["data"] = data, ["otherData"] = otherData }.ToJsonString(Json);
        }

        static string GetPosToken(string identify)
        {
            DataTable t = Table("select count(*) from Storage where FIdentify = @FIdentify", P("@FIdentify", identify));
            if (Convert.ToInt32(t.Rows[0][0]) == 0)
                return Resp(1, "门店认证失败", null);
            string token = Guid.NewGuid().ToString("N");
            Query("insert into t_PosToken (FToken, FIdentify, FCreateTime) values (@t, @i, getdate())", P("@t", token, "@i", identify));
            return Resp(0, "", JsonValue.Create(token));
        }

        static string TokenIdentify(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Bearer ")) return null;
            DataTable t = Table("select FIdentify from t_PosToken where FToken = @t", P("@t", authorization.Substring(7)));
            return t.Rows.Count > 0 ? Convert.ToString(t.Rows[0][0]) : null;
        }

        static JsonObject User(DataRow r)
        {
            return new JsonObject
            {
                ["id"] = Convert.ToInt32(r["haID"]),
                ["userId"] = Convert.ToInt32(r["haID"]),
                ["userName"] = Convert.ToString(r["uses_name"]),
                ["nickName"] = Convert.ToString(r["hamc"]),
                ["passWord"] = Convert.ToString(r["password"]),
                ["storeId"] = r["storeId"] == DBNull.Value ? 0 : Convert.ToInt32(r["storeId"]),
                ["storeName"] = r["stmc"] == DBNull.Value ? null : Convert.ToString(r["stmc"]),
                ["attrs"] = r["attrs"] == DBNull.Value ? null : Convert.ToString(r["attrs"]),
                ["deleted"] = r["deleted"] == DBNull.Value ? 0 : Convert.ToInt32(r["deleted"]),
                ["isDel"] = r["isDel"] == DBNull.Value ? 0 : Convert.ToInt32(r["isDel"]),
            };
        }

        const string UserSql = "select h.haID, h.uses_name, h.hamc, h.password, h.storeId, s.stmc, h.attrs, h.deleted, h.isDel " +
            "from handlers h inner join Storage s on h.storeId = s.stid where s.FIdentify = @i";

        /// <summary>Checks the cashier's password (plain, or the MD5 the till also accepts) at head office.</summary>
        static string Login(string identify, string userName, string password)
        {
            DataTable t = Table(UserSql + " and h.uses_name = @u", P("@i", identify, "@u", userName));
            if (t.Rows.Count == 0)
                return Resp(1, "用户不存在!", null);
            DataRow r = t.Rows[0];
            string stored = Convert.ToString(r["password"]);
            if (stored != password && !stored.Equals(Security.Md5For32(password), StringComparison.OrdinalIgnoreCase))
                return Resp(2, "用户密码错误!", null);
            if (Convert.ToString(r["deleted"]) == "1" || Convert.ToString(r["isDel"]) == "1")
                return Resp(3, "用户已停用!", null);
            return Resp(0, "", User(r));
        }

        /// <summary>The stores' users that are not removed; the clerk list leaves out disabled ones too.</summary>
        static string Users(string identify, bool clerks)
        {
            DataTable t = Table(UserSql + " and isnull(h.deleted,0) = 0" + (clerks ? " and isnull(h.isDel,0) = 0" : "") + " order by h.haID", P("@i", identify));
            var list = new JsonArray();
            foreach (DataRow r in t.Rows) list.Add(User(r));
            return Resp(0, "", list);
        }

        /// <summary>The head office's copy of a shift: bills, total of its bills, hand-over state.</summary>
        static string GetPosClass(string classBillNo)
        {
            DataTable c = Table("select * from Pr_PosClass where ClassBillNo = @no", P("@no", classBillNo));
            if (c.Rows.Count == 0)
                return Resp(1, "班次不存在", null);
            DataRow r = c.Rows[0];
            DataTable sum = Table("select count(*) as FBillCount, isnull(sum(PRealAmount),0) as FAmount from Pr_PosK where mClassID = @id",
                P("@id", r["KInterID"]));
            var data = new JsonObject
            {
                ["classBillNo"] = Convert.ToString(r["ClassBillNo"]),
                ["starTime"] = r["BeginTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["BeginTime"]),
                ["endTime"] = r["EndTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["EndTime"]),
                ["billCount"] = Convert.ToInt32(sum.Rows[0]["FBillCount"]),
                ["classOrderAmount"] = Convert.ToDecimal(sum.Rows[0]["FAmount"]),
                ["invoiceNo"] = r["FBillcode"] == DBNull.Value ? "" : Convert.ToString(r["FBillcode"]),
                ["ncStatus"] = r["ncStatus"] == DBNull.Value ? 0 : Convert.ToInt32(r["ncStatus"]),
            };
            return Resp(0, "", data);
        }

        /// <summary>A bill may be returned unless its shift was handed over to NC or it was already returned.</summary>
        static string CheckOrderCanCancel(string billNo)
        {
            DataTable k = Table("select k.KInterID, c.ncStatus from Pr_PosK k left join Pr_PosClass c on k.mClassID = c.KInterID where k.PBillNo = @no",
                P("@no", billNo));
            if (k.Rows.Count == 0)
                return Resp(1, "单据未上传到服务端，不能退货（提示：请交换数据后退货）!", null);
            if (k.Rows[0]["ncStatus"] != DBNull.Value && Convert.ToInt32(k.Rows[0]["ncStatus"]) >= 2)
                return Resp(2, "单据所在班次已交班到NC，不能退货!", null);
            DataTable back = Table("select count(*) from Pr_PosK where FSourceInterID = @id", P("@id", k.Rows[0]["KInterID"]));
            if (Convert.ToInt32(back.Rows[0][0]) > 0)
                return Resp(3, "单据已退货!", null);
            return Resp(0, "", null);
        }
    }

    /// <summary>
    /// GALVOVIK routes /api/GALVOVIK/{action}: checks of uploaded bills and shifts, member points by phone.
    /// </summary>
    public static class Galvovik
    {
        public static (int, string) Handle(string action, string body)
        {
            try
            {
                return Serve(action, body);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(action + ": " + ex);
                return (500, Resp(500, ex.Message, null));
            }
        }

        static (int, string) Serve(string action, string body)
        {
            JsonNode req = JsonNode.Parse(body);
            switch (action)
            {
                case "CheckExitPosOrder": return (200, CheckExitPosOrder(Str(req, "PBillno"), Str(req, "ClassBillno")));
                case "CheckPosClassPosId": return (200, CheckPosClassPosId(Str(req, "ClassBillno"), Str(req, "PosID")));
                case "GetUserPointByOrgAndMobile": return (200, GetUserPointByOrgAndMobile(Str(req, "mobile"), Str(req, "storeId")));
                default: return (404, Resp(404, "不支持的接口 " + action, null));
            }
        }

        static string Str(JsonNode node, string name)
        {
            JsonNode v = node?[name];
            return v == null ? "" : v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString();
        }

        static string Resp(int code, string msg, JsonNode data)
        {
            return new JsonObject { ["code"] = code, ["msg"] = msg, ["data"] = data }.ToJsonString(Trly.Json);
        }

        /// <summary>0: the uploaded bill is on file under its shift; 100: the number is on file under another shift.</summary>
        static string CheckExitPosOrder(string billNo, string classBillNo)
        {
            DataTable t = Table("select c.ClassBillNo from Pr_PosK k left join Pr_PosClass c on k.mClassID = c.KInterID where k.PBillNo = @no",
                P("@no", billNo));
            if (t.Rows.Count == 0)
                return Resp(1, "单据未上传", null);
            if (t.Rows.Cast<DataRow>().Any(r => Convert.ToString(r[0]) == classBillNo) && t.Rows.Count == 1)
                return Resp(0, "", null);
            return Resp(100, "单据号重复", null);
        }

        /// <summary>0: the shift is on file for that till.</summary>
        static string CheckPosClassPosId(string classBillNo, string posId)
        {
            DataTable t = Table("select mPosID from Pr_PosClass where ClassBillNo = @no", P("@no", classBillNo));
            if (t.Rows.Count == 0)
                return Resp(1, "班次未上传", null);
            if (Convert.ToString(t.Rows[0][0]) != posId)
                return Resp(2, "班次与机台不符", null);
            return Resp(0, "", null);
        }

        /// <summary>The member with that phone in the store's chain, with grade and points.</summary>
        static string GetUserPointByOrgAndMobile(string mobile, string storeId)
        {
            DataTable t = Table("select v.VIP_InterID, v.Telephone, v.UserName, v.FSex, v.Birthday, v.VIP_VGID, g.VG_mc, v.mSpareFs " +
                "from VIP_UserInfo v left join VIP_Group g on v.VIP_VGID = g.VGItemID " +
                "where v.Telephone = @m and v.CardState = 0 and v.FCompID = (select FCompID from Storage where stid = @s)",
                P("@m", mobile, "@s", int.TryParse(storeId, out int s) ? s : 0));
            if (t.Rows.Count == 0)
                return Resp(1, "会员不存在", null);
            DataRow r = t.Rows[0];
            return Resp(0, "", new JsonObject
            {
                ["id"] = Convert.ToInt32(r["VIP_InterID"]),
                ["mobile"] = Convert.ToString(r["Telephone"]),
                ["nickName"] = Convert.ToString(r["UserName"]),
                ["sexName"] = Convert.ToString(r["FSex"]),
                ["birthday"] = r["Birthday"] == DBNull.Value ? null : JsonValue.Create(Convert.ToDateTime(r["Birthday"])),
                ["grade"] = r["VIP_VGID"] == DBNull.Value ? 0 : Convert.ToInt32(r["VIP_VGID"]),
                ["gradeName"] = Convert.ToString(r["VG_mc"]),
                ["point"] = r["mSpareFs"] == DBNull.Value ? 0 : Convert.ToInt32(Convert.ToDecimal(r["mSpareFs"])),
            });
        }
    }
}
