using System.Data;
using KSSecurity;
using POS;
using System.Text.Json;
using static HeadOffice.Program;

namespace HeadOffice
{
    /// <summary>
    /// The web methods of POSWebService.asmx that the till calls. DataSets come and go in the till's
    /// byte[] format (ZipData); texts are DES-wrapped (Des).
    /// </summary>
    public static class PosWebService
    {
        public static object Invoke(string method, Dictionary<string, string> args)
        {
            switch (method)
            {
                case "GetPosDataSet": return GetPosDataSet(args["text"]);
                case "GetPosBillData": return Zip(GetPosBillData(In(args)));
                case "SetPOSBillData": return SetPOSBillData(In(args));
                case "SetPOSClassData": return SetPOSClassData(In(args));
                case "SetPosUserLog": return SetPosUserLog(In(args));
                case "SetPosSaveData": return SetPosSaveData(In(args), args["groupJson"], args["identifyJson"]);
                case "GetMemberInfo": return Zip(GetMemberInfo(In(args)));
                case "SetMemberConsume": return Zip(SetMemberConsume(In(args)));
                case "SetMemberDeposit": return Zip(SetMemberDeposit(In(args)));
                case "SetMemberRefund": return Zip(SetMemberRefund(In(args)));
                case "SetMemberIntAmt": return Zip(SetMemberIntAmt(In(args)));
                case "CheckMemberPassword": return Zip(CheckMemberPassword(In(args)));
                case "GetMallBillList": return Zip(GetMallBillList(In(args)));
                case "SetMallBillStatus": return Zip(SetMallBillStatus(In(args)));
                case "SetMemberRegiste": return Zip(SetMemberRegiste(In(args)));
                case "GetStockTotalTime": return Zip(GetStockTotalTime(In(args)));
                default: throw new InvalidOperationException("服务器不支持方法 " + method);
            }
        }

        static DataSet In(Dictionary<string, string> args)
        {
            return UnZipClass.ConvertZipBufferToDataSet(Convert.FromBase64String(args["buffer"]));
        }

        static byte[] Zip(params DataTable[] tables)
        {
            return UnZipClass.ConvertDataSetToZipBuffer(ZipData.Wrap(tables));
        }

        #region 取值
        static object V(DataRow r, string column)
        {
            return r.Table.Columns.Contains(column) ? r[column] : DBNull.Value;
        }

        static int I(DataRow r, string column)
        {
            object v = V(r, column);
            return v == DBNull.Value || Convert.ToString(v) == "" ? 0 : Convert.ToInt32(v);
        }

        static decimal D(DataRow r, string column)
        {
            object v = V(r, column);
            return v == DBNull.Value || Convert.ToString(v) == "" ? 0 : Convert.ToDecimal(v);
        }

        static string S(DataRow r, string column)
        {
            object v = V(r, column);
            return v == DBNull.Value ? "" : Convert.ToString(v);
        }

        static int NewId(string table, string column)
        {
            DataTable t = Table("select isnull(max(" + column + "),0) + 1 as FID from " + table);
            return Convert.ToInt32(t.Rows[0][0]);
        }

        /// <summary>Inserts the row's columns that table has (less skip), with overrides, into table.</summary>
        static void InsertRow(string table, DataRow row, Dictionary<string, object> overrides, params string[] skip)
        {
            InsertRow(table, row, overrides, false, skip);
        }

        /// <summary>As above; skipNulls leaves out the row's NULL values so that the table's defaults and identity fill them.</summary>
        static void InsertRow(string table, DataRow row, Dictionary<string, object> overrides, bool skipNulls, params string[] skip)
        {
            DataTable schema = Table("select * from " + table + " where 1 = 0");
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (row != null)
            {
                foreach (DataColumn c in row.Table.Columns)
                {
                    if (schema.Columns.Contains(c.ColumnName) && !skip.Contains(c.ColumnName, StringComparer.OrdinalIgnoreCase) && !(skipNulls && row[c] == DBNull.Value))
                        values[schema.Columns[c.ColumnName].ColumnName] = row[c];
                }
            }
            if (overrides != null)
                foreach (var kv in overrides) values[kv.Key] = kv.Value ?? DBNull.Value;
            var names = values.Keys.ToList();
            var parameters = new Dictionary<string, object>();
            for (int i = 0; i < names.Count; i++) parameters["@p" + i] = values[names[i]];
            Query("insert into " + table + " (" + string.Join(",", names) + ") values (" +
                string.Join(",", names.Select((n, i) => "@p" + i)) + ")", parameters);
        }
        #endregion

        #region 远程查询
        /// <summary>
        /// Runs the till's SQL: text is Des of [{"FTimeStamp":"0","FIdentify":"…","FCommand":"&lt;SQL&gt;"}]
        /// with the SQL put in raw.
        /// </summary>
        static byte[] GetPosDataSet(string text)
        {
            string json = Des.Decode(text);
            const string head = "\"FCommand\":\"";
            int i = json.IndexOf(head, StringComparison.Ordinal);
            int j = json.LastIndexOf("\"}]", StringComparison.Ordinal);
            if (i < 0 || j < i) throw new InvalidOperationException("请求格式错误");
            CheckIdentify(Between(json, "\"FIdentify\":\"", "\""));
            string sql = json.Substring(i + head.Length, j - i - head.Length);
            return UnZipClass.ConvertDataSetToZipBuffer(ZipData.Wrap(Query(sql)));
        }

        static string Between(string text, string head, string tail)
        {
            int i = text.IndexOf(head, StringComparison.Ordinal);
            if (i < 0) return "";
            i += head.Length;
            int j = text.IndexOf(tail, i, StringComparison.Ordinal);
            return j < 0 ? "" : text.Substring(i, j - i);
        }

        /// <summary>The identity the till sends (B_UpdateTime.FIdentify) must be a chain's one (Storage.FIdentify).</summary>
        public static void CheckIdentify(string identify)
        {
            DataTable t = Table("select count(*) from Storage where FIdentify = @FIdentify", P("@FIdentify", identify));
            if (Convert.ToInt32(t.Rows[0][0]) == 0)
                throw new UnauthorizedAccessException("接口认证失败: " + identify);
        }
        #endregion

        #region 促销、调价、赠送方案下载
        /// <summary>
        /// 102/104/106: the ids of the store's promotion / price-change / gift bills this till does not
        /// hold yet (Tables[1] lists the bills it reports as received); 103/105/107: one bill's rows.
        /// </summary>
        static DataTable[] GetPosBillData(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            int posId = I(req, "FClientPosID");
            int dataType = I(req, "FDataType");
            int stockId = I(req, "FStockID");
            int billId = I(req, "KInterID");
            switch (dataType)
            {
                case 102:
                case 104:
                case 106:
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataRow r in ds.Tables[1].Rows)
                        {
                            if (I(r, "MInterID") <= 0) continue;
                            Query("delete from t_PosBillSwap where FClientPosID = @pos and FDataType = @type and MInterID = @id; " +
                                  "insert into t_PosBillSwap (FClientPosID, FDataType, MInterID, FDetailCount) values (@pos, @type, @id, @count)",
                                  P("@pos", posId, "@type", dataType, "@id", I(r, "MInterID"), "@count", I(r, "FDetailCount")));
                        }
                    }
                    string bills = dataType == 102
                        ? "select MInterID as KInterID, count(*) as FDetailCount from SalesPromotion where (mStID = @stock or mStID = 0) and mTime_End >= getdate() group by MInterID"
                        : dataType == 104
                        ? "select MInterID as KInterID, count(*) as FDetailCount from SalesPriceAdjust where (VSP_stid = @stock or VSP_stid = 0) and VSP_EndDt >= getdate() group by MInterID"
                        : "select k.KInterID, count(m.MEntryID) as FDetailCount from Pr_LargessK k left join Pr_LargessMx m on m.MInterID = k.KInterID where (k.PLstID = @stock or k.PLstID = 0) and k.EndDate >= getdate() group by k.KInterID";
                    DataTable list = Table(bills, P("@stock", stockId));
                    DataTable sent = Table("select MInterID, FDetailCount from t_PosBillSwap where FClientPosID = @pos and FDataType = @type",
                        P("@pos", posId, "@type", dataType));
                    DataTable answer = list.Clone();
                    foreach (DataRow r in list.Rows)
                    {
                        bool held = sent.Rows.Cast<DataRow>().Any(x => I(x, "MInterID") == I(r, "KInterID") && I(x, "FDetailCount") == I(r, "FDetailCount"));
                        if (!held) answer.ImportRow(r);
                    }
                    return new[] { answer };
                case 103:
                    return new[] { Table("select MEntryID, MInterID, mStID, mTime_Begin, mTime_End, MFitemID, mUnitID, mState, mSp_Price, mSp_Qty, mSPtype, SPshsj " +
                        "from SalesPromotion where MInterID = @id and (mStID = @stock or mStID = 0)", P("@id", billId, "@stock", stockId)) };
                case 105:
                    return new[] { Table("select MEntryID, MInterID, MFitemID, VSPMx_ndj, VSP_StarDt, VSP_EndDt, VSPstate, VSPshsj, VSPAdjustMode " +
                        "from SalesPriceAdjust where MInterID = @id and (VSP_stid = @stock or VSP_stid = 0)", P("@id", billId, "@stock", stockId)) };
                case 107:
                    return new[] {
                        Table("select * from Pr_LargessK where KInterID = @id and (PLstID = @stock or PLstID = 0)", P("@id", billId, "@stock", stockId)),
                        Table("select * from Pr_LargessMx where MInterID = @id", P("@id", billId)) };
                default:
                    throw new InvalidOperationException("不支持的数据类型 " + dataType);
            }
        }
        #endregion

        #region 上传
        /// <summary>
        /// Stores uploaded sales: Pr_PosK headers (tables named Pr_PosK/Pr_PosMx/Pr_PosPay, or in
        /// that order), each replacing the head office's copy of the same bill number and store; lines
        /// and payments follow their header. The head office keeps the till's ids in FHeaQ_InterID.
        /// Answers the head office's id of the (last) bill stored, 0 when none.
        /// </summary>
        static int SetPOSBillData(DataSet ds)
        {
            DataTable heads = Pick(ds, "Pr_PosK", 0), lines = Pick(ds, "Pr_PosMx", 1), pays = Pick(ds, "Pr_PosPay", 2);
            int id = 0;
            foreach (DataRow head in heads.Rows)
            {
                var old = Table("select KInterID from Pr_PosK where PBillNo = @no and PStID = @stock", P("@no", S(head, "PBillNo"), "@stock", I(head, "PStID")));
                foreach (DataRow o in old.Rows)
                    Query("delete from Pr_PosMx where MInterID = @id; delete from Pr_PosPay where MInterID = @id; delete from Pr_PosK where KInterID = @id",
                        P("@id", I(o, "KInterID")));
                id = NewId("Pr_PosK", "KInterID");
                // The till's shift id becomes the head office's id of the same shift, when uploaded (the
                // newest copy: a till whose database is made anew uses its ids again).
                var shift = Table("select KInterID from Pr_PosClass where FHeaQ_InterID = @class and mPosID = @pos order by KInterID desc",
                    P("@class", I(head, "mClassID"), "@pos", I(head, "mposID")));
                int classId = shift.Rows.Count > 0 ? I(shift.Rows[0], "KInterID") : I(head, "mClassID");
                InsertRow("Pr_PosK", head, P("KInterID", id, "mClassID", classId, "K_UpBz", 1, "FHeaQ_InterID", I(head, "KInterID")));
                int local = I(head, "KInterID");
                if (lines != null)
                    foreach (DataRow line in lines.Rows.Cast<DataRow>().Where(l => I(l, "MInterID") == local))
                        InsertRow("Pr_PosMx", line, P("MInterID", id), "MEntryID");
                if (pays != null)
                    foreach (DataRow pay in pays.Rows.Cast<DataRow>().Where(l => I(l, "MInterID") == local))
                        InsertRow("Pr_PosPay", pay, P("MInterID", id), "MEntryID");
            }
            return id;
        }

        static DataTable Pick(DataSet ds, string name, int index)
        {
            if (ds.Tables.Contains(name)) return ds.Tables[name];
            return index < ds.Tables.Count ? ds.Tables[index] : null;
        }

        /// <summary>Stores uploaded shifts (Pr_PosClass rows) by ClassBillNo; answers the head office's id of the (last) one, 0 when none.</summary>
        static int SetPOSClassData(DataSet ds)
        {
            int id = 0;
            foreach (DataRow row in Pick(ds, "Pr_PosClass", 0).Rows)
            {
                var old = Table("select KInterID, ncStatus from Pr_PosClass where ClassBillNo = @no", P("@no", S(row, "ClassBillNo")));
                id = old.Rows.Count > 0 ? I(old.Rows[0], "KInterID") : NewId("Pr_PosClass", "KInterID");
                int ncStatus = old.Rows.Count > 0 ? I(old.Rows[0], "ncStatus") : 0;
                Query("delete from Pr_PosClass where KInterID = @id", P("@id", id));
                InsertRow("Pr_PosClass", row, P("KInterID", id, "K_UpBz", 1, "FHeaQ_InterID", I(row, "KInterID"), "ncStatus", ncStatus));
            }
            return id;
        }

        /// <summary>Stores uploaded t_UserLog rows under the head office's own ids; answers how many.</summary>
        static int SetPosUserLog(DataSet ds)
        {
            DataTable t = Pick(ds, "t_UserLog", 0);
            foreach (DataRow row in t.Rows)
                InsertRow("t_UserLog", row, P("FUploadFlag", 1), "FItemID");
            return t.Rows.Count;
        }

        /// <summary>
        /// Generic save: groupJson maps each table of the DataSet to "select * from TARGET"; rows go
        /// into TARGET. identifyJson is the till's Des-wrapped identity. Answers "" when saved.
        /// </summary>
        static string SetPosSaveData(DataSet ds, string groupJson, string identifyJson)
        {
            try
            {
                CheckIdentify(Between(Des.Decode(identifyJson), "\"FIdentify\":\"", "\""));
                var groups = JsonSerializer.Deserialize<Dictionary<string, string>>(groupJson);
                foreach (var g in groups)
                {
                    if (!ds.Tables.Contains(g.Key)) continue;
                    string[] words = g.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    int from = Array.FindIndex(words, w => w.Equals("from", StringComparison.OrdinalIgnoreCase));
                    string target = words[from + 1];
                    if (!target.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.')) throw new InvalidOperationException("表名错误 " + target);
                    foreach (DataRow row in ds.Tables[g.Key].Rows)
                        InsertRow(target, row, null, true);
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region 库存
        /// <summary>Stock (ICInventory) of the requested goods (one FItemID a row) in every store of the chain.</summary>
        static DataTable GetStockTotalTime(DataSet ds)
        {
            DataTable req = ds.Tables[0];
            CheckIdentify(S(req.Rows[0], "FIdentify"));
            string ids = string.Join(",", req.Rows.Cast<DataRow>().Select(r => I(r, "FItemID")));
            return Table("select a.FItemID, a.FStockID, b.stmc, a.FQty from ICInventory a inner join Storage b on a.FStockID = b.stid " +
                "where a.FItemID in (" + ids + ") order by a.FItemID, a.FStockID");
        }
        #endregion

        #region 会员
        static DataRow Member(int memberId)
        {
            DataTable t = Table("select * from VIP_UserInfo where VIP_InterID = @id", P("@id", memberId));
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        static DataTable Answer(params string[] columns)
        {
            var t = new DataTable("Table");
            foreach (string c in columns)
                t.Columns.Add(c, c == "FMessage" || c == "FPay_No" || c == "FRemark" ? typeof(string) : c.EndsWith("ID") ? typeof(int) : typeof(decimal));
            return t;
        }

        /// <summary>Member rows by card number or phone (FNumber).</summary>
        static DataTable GetMemberInfo(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            return Table("select * from VIP_UserInfo where CardNo = @no or Telephone = @no", P("@no", S(req, "FNumber")));
        }

        /// <summary>Writes one stored-value transaction of the member and the new balances.</summary>
        static int Book(DataRow req, DataRow member, decimal balance, decimal points, decimal stockQty, int dataType, Dictionary<string, object> extra = null)
        {
            int id = NewId("VIP_SpareJe", "KInterID");
            var values = P("KInterID", id, "mVIPID", I(member, "VIP_InterID"), "mClassID", I(req, "FClassID"), "mHandlersID", I(req, "FUserID"),
                "mVIPSpareJe", D(req, "FAmount"), "mActualAmount", D(req, "FRealAmount"), "mTotalAmount", D(member, "mSpareJe"),
                "mDate", DateTime.Now, "mDatatype", dataType, "mspace", "", "FBillNo", S(req, "FBillNo"), "FBillAmount", D(req, "FBillAmount"),
                "FPayTypeID", I(req, "FPaymentID"), "FStockID", I(req, "FStockID"), "FPosClassID", I(req, "FPosClassID"), "FQty", D(req, "FQty"),
                "FRealQty", D(req, "FRealQty"), "FGoodsID", I(req, "FGoodsID"), "FStockQty", stockQty, "FIntegral", D(req, "FIntegral"),
                "FPay_No", "VIP" + id.ToString("D8"), "FPosItemID", I(req, "FPosItemID"));
            if (extra != null) foreach (var kv in extra) values[kv.Key] = kv.Value;
            InsertRow("VIP_SpareJe", null, values);
            string amountStr = S(req, "FAmountStr") != "" ? S(req, "FAmountStr") : S(member, "FAmountStr");
            Query("update VIP_UserInfo set mSpareJe = @je, mSpareFs = @fs, FStockQty = @qty, FAmountStr = @str where VIP_InterID = @id",
                P("@je", balance, "@fs", points, "@qty", stockQty, "@str", amountStr, "@id", I(member, "VIP_InterID")));
            return id;
        }

        /// <summary>Stored-value payment: takes FAmount (and FQty) off the member's balance.</summary>
        static DataTable SetMemberConsume(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("FBeginBalance", "mSpareJe", "mSpareFs", "FQty", "KInterID", "FMessage", "FPay_No");
            DataRow member = Member(I(req, "FMemberID"));
            string refuse = member == null ? "会员不存在!" : I(member, "CardState") != 0 ? "会员卡已停用!"
                : D(member, "mSpareJe") < D(req, "FAmount") ? "会员余额不足!当前余额:" + D(member, "mSpareJe").ToString("0.00")
                : D(member, "FStockQty") < D(req, "FQty") ? "会员储值数量不足!" : null;
            if (refuse != null)
            {
                answer.Rows.Add(0, 0, 0, 0, -1, refuse, "");
                return answer;
            }
            decimal begin = D(member, "mSpareJe");
            decimal balance = begin - D(req, "FAmount");
            decimal qty = D(member, "FStockQty") - D(req, "FQty");
            int id = Book(req, member, balance, D(member, "mSpareFs"), qty, I(req, "FDataType"));
            answer.Rows.Add(begin, balance, D(member, "mSpareFs"), qty, id, "", "VIP" + id.ToString("D8"));
            return answer;
        }

        /// <summary>Top-up (FDataType 1/3: FAmount to the balance) or points record (FDataType 0: FIntegral to the points).</summary>
        static DataTable SetMemberDeposit(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("FBeginBalance", "mSpareJe", "mSpareFs", "FQty", "KInterID", "FMessage");
            DataRow member = Member(I(req, "FMemberID"));
            if (member == null || I(member, "CardState") != 0)
            {
                answer.Rows.Add(0, 0, 0, 0, -1, member == null ? "会员不存在!" : "会员卡已停用!");
                return answer;
            }
            decimal begin = D(member, "mSpareJe");
            // FDataType 0 is a points record (FAmount then repeats the points); 1 and 3 are top-ups.
            decimal balance = begin + (I(req, "FDataType") == 0 ? 0 : D(req, "FAmount"));
            decimal points = D(member, "mSpareFs") + D(req, "FIntegral");
            decimal qty = D(member, "FStockQty") + D(req, "FQty");
            int id = Book(req, member, balance, points, qty, I(req, "FDataType"));
            answer.Rows.Add(begin, balance, points, qty, id, "");
            return answer;
        }

        /// <summary>
        /// Gives back a stored-value payment (FAmount is the negated payment) against the original
        /// transaction FEntryID; FRefundType -1 only checks that it may be given back.
        /// </summary>
        static DataTable SetMemberRefund(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("KInterID", "FMessage");
            DataRow member = Member(I(req, "FMemberID"));
            DataTable source = Table("select * from VIP_SpareJe where KInterID = @id and mVIPID = @member", P("@id", I(req, "FEntryID"), "@member", I(req, "FMemberID")));
            DataTable done = Table("select isnull(sum(mVIPSpareJe),0) from VIP_SpareJe where FEntryID = @id and mDatatype = -1", P("@id", I(req, "FEntryID")));
            decimal refunded = -Convert.ToDecimal(done.Rows[0][0]);
            string refuse = member == null ? "会员不存在!" : source.Rows.Count == 0 ? "原会员消费记录不存在!"
                : refunded - D(req, "FAmount") > D(source.Rows[0], "mVIPSpareJe") ? "退款金额超过原消费金额!" : null;
            if (refuse != null)
            {
                answer.Rows.Add(0, refuse);
                return answer;
            }
            if (I(req, "FRefundType") == -1)
            {
                answer.Rows.Add(I(req, "FEntryID"), "");
                return answer;
            }
            decimal balance = D(member, "mSpareJe") - D(req, "FAmount");
            int id = Book(req, member, balance, D(member, "mSpareFs"), D(member, "FStockQty"), -1,
                P("FEntryID", I(req, "FEntryID"), "FPay_No", S(req, "FRefundNo")));
            answer.Rows.Add(id, "");
            return answer;
        }

        /// <summary>Adds FIntegral (may be negative) to the member's points; FResultID is the member.</summary>
        static DataTable SetMemberIntAmt(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("mSpareJe", "mSpareFs", "FQty", "FResultID", "FMessage");
            DataRow member = Member(I(req, "FMemberID"));
            decimal points = member == null ? 0 : D(member, "mSpareFs") + D(req, "FIntegral");
            if (member == null || points < 0)
            {
                answer.Rows.Add(0, 0, 0, -1, member == null ? "会员不存在!" : "会员积分不足!");
                return answer;
            }
            Book(req, member, D(member, "mSpareJe"), points, D(member, "FStockQty"), I(req, "FDataType"));
            answer.Rows.Add(D(member, "mSpareJe"), points, D(member, "FStockQty"), I(member, "VIP_InterID"), "");
            return answer;
        }

        /// <summary>
        /// Registers a member by phone (FMobile, FName, FSex, FBirthday) in the till's store with the next card
        /// number: T0 the new VIP_UserInfo row, T1 FStateID (the member, -1 when the phone is taken) and FMessage.
        /// </summary>
        static DataTable[] SetMemberRegiste(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("FStateID", "FMessage");
            if (Table("select VIP_InterID from VIP_UserInfo where Telephone = @m", P("@m", S(req, "FMobile"))).Rows.Count > 0)
            {
                answer.Rows.Add(-1, "该手机号已是会员!");
                return new[] { Table("select * from VIP_UserInfo where 1 = 0"), answer };
            }
            int id = NewId("VIP_UserInfo", "VIP_InterID");
            DataRow store = Table("select FCompID, (select min(VGItemID) from VIP_Group) as FGroupID from Storage where stid = @s", P("@s", I(req, "FStockID"))).Rows[0];
            string cardNo = "88" + id.ToString("D6");
            InsertRow("VIP_UserInfo", null, P("VIP_InterID", id, "VIP_VGID", store["FGroupID"], "CardNo", cardNo, "UserName", S(req, "FName"),
                "Telephone", S(req, "FMobile"), "FSex", S(req, "FSex"), "Birthday", V(req, "FBirthday"), "VIPagio", 1m, "BeginDate", DateTime.Today,
                "CardState", 0, "mSpareFs", 0m, "mSpareJe", 0m, "FStockID", I(req, "FStockID"), "FCompID", store["FCompID"], "FSourceName", "门店办卡"));
            answer.Rows.Add(id, "会员注册成功，卡号：" + cardNo);
            return new[] { Table("select * from VIP_UserInfo where VIP_InterID = @id", P("@id", id)), answer };
        }

        /// <summary>Compares FPassword with the member's password: VIP_InterID 0 and FRemark when wrong.</summary>
        static DataTable CheckMemberPassword(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("VIP_InterID", "FRemark");
            DataRow member = Member(I(req, "FMemberID"));
            if (member == null)
                answer.Rows.Add(0, "会员不存在!");
            else if (S(member, "Password") != S(req, "FPassword"))
                answer.Rows.Add(0, "会员密码错误!");
            else
                answer.Rows.Add(I(member, "VIP_InterID"), "");
            return answer;
        }
        #endregion

        #region 商城订单
        /// <summary>
        /// The store's mall orders, newest first: the new ones (FStateID -1, or 1 and not yet approved:
        /// what the till counts as new), or all of them when FAllFlag is 1. FStateName names the state.
        /// </summary>
        static DataTable GetMallBillList(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            return Table("select a.KInterID, a.FBillNo, a.FDate, a.FAmount, a.FStateID, " +
                "case a.FStateID when -1 then N'新订单' when 1 then N'已付款' when 2 then N'已接单' else N'' end as FStateName " +
                "from t_Mall_BillMaster a where a.FStockID = @stock and (@all = 1 or a.FStateID = -1 or (a.FStateID = 1 and isnull(a.FApproveFlag, 0) = 0)) " +
                "order by a.KInterID desc", P("@stock", I(req, "FStockID"), "@all", I(req, "FAllFlag")));
        }

        /// <summary>
        /// Gives the store's order KInterID the state FStatus (FDataType 25221: an order). Answers
        /// KInterID and the new FStateID, or FMessage when there is no such order.
        /// </summary>
        static DataTable SetMallBillStatus(DataSet ds)
        {
            DataRow req = ds.Tables[0].Rows[0];
            CheckIdentify(S(req, "FIdentify"));
            DataTable answer = Answer("KInterID", "FStateID", "FMessage");
            DataTable bill = Table("select KInterID from t_Mall_BillMaster where KInterID = @id and FStockID = @stock", P("@id", I(req, "KInterID"), "@stock", I(req, "FStockID")));
            if (I(req, "FDataType") != 25221 || bill.Rows.Count == 0)
            {
                answer.Rows.Add(0, 0, "订单不存在!");
                return answer;
            }
            int state = Convert.ToInt32(S(req, "FStatus"));
            Query("update t_Mall_BillMaster set FStateID = @state where KInterID = @id", P("@state", state, "@id", I(req, "KInterID")));
            answer.Rows.Add(I(req, "KInterID"), state, "");
            return answer;
        }
        #endregion
    }
}
