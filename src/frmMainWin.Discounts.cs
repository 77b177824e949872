/*
 * Handles discounts, member pricing and keyboard commands for the quick-sale form. It works on the
 * bill's detail rows, held in the DataTable behind binDetail, and on the master row behind
 * binMaster. Key presses in txtInput go to button handlers, rights checks or the input form.
 * A_ShowInputForm edits quantity, price, amount or rate on the current row, or sends one rate over
 * the whole bill through A_setDiscAll. The member methods set or clear member fields on the master
 * row and then reprice detail rows through SysFunction lookups. They, like A_setDiscAll, rewrite
 * mFActualPrice first and then derive mFActualAmount and mFDisAmount from it.
 */
using BaseLib;
using Model;
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// 快速销售
    /// </summary>
    public partial class frmMainWin : BaseForm
    {
        /// <summary>
        /// Applies one rate, as a fraction of list price, to every row of type 1 or 91 whose
        /// mFDiscount2 is 1; other rows are untouched. A row changes only when its minpfj is
        /// strictly below the rate, so a rate equal to or under the row's floor leaves that row as
        /// it was. mFAmount is read but not recomputed, so the discount amount is measured against
        /// the stored list amount.
        /// </summary>
        private void A_setDiscAll(decimal dDisc)
        {
            decimal dMinPfj;
            dMinPfj = 0;
            DataTable dt = (DataTable)binDetail.DataSource;
            foreach (DataRow dr in dt.Rows)
            {
                // Type 91 rows are handled like type 1 here and become type 1 once repriced, at
                // the end of the block.
                if ((CommFunc.ConvertDBNullToInt32(dr["mFDataType"]) == 1 || CommFunc.ConvertDBNullToInt32(dr["mFDataType"]) == 91) && CommFunc.ConvertDBNullToDecimal(dr["mFDiscount2"]) == 1)
                {
                    dMinPfj = CommFunc.ConvertDBNullToDecimal(dr["minpfj"]);
                    if (dMinPfj < dDisc)
                    {
                        dr["mFDiscount"] = dDisc;
                        dr["mFActualPrice"] = CommFunc.ConvertDBNullToDecimal(dr["mFPrice"]) * CommFunc.ConvertDBNullToDecimal(dDisc);

                        // The rounded price replaces the unrounded one written just above;
                        // rounding is to two places with halves away from zero, e.g. 3.45 × 0.5 =
                        // 1.725 becomes 1.73.
                        decimal decActualPrice = Math.Round(CommFunc.ConvertDBNullToDecimal(dr["mFPrice"]) * CommFunc.ConvertDBNullToDecimal(dDisc), 2, MidpointRounding.AwayFromZero);
                        dr["mFActualPrice"] = decActualPrice;

                        // Amount is rounded price × quantity, then passed through GetRealAmountRow
                        // before the discount amount is taken from it; e.g. list 20, rate 0.85,
                        // quantity 3 gives price 17.00 and 51.00 before that call.
                        dr["mFActualAmount"] = CommFunc.ConvertDBNullToDecimal(dr["mFActualPrice"]) * CommFunc.ConvertDBNullToDecimal(dr["mFQty"]);
                        SysFunction sysFunction = new SysFunction();
                        dr["mFActualAmount"] = sysFunction.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(dr["mFActualAmount"]));
                        // The discount amount is the stored mFAmount less the new actual amount,
                        // so it holds only if mFAmount already equals quantity × list price.
                        dr["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(dr["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(dr["mFActualAmount"]);

                        if (CommFunc.ConvertDBNullToInt32(dr["mFDataType"]) == 91) dr["mFDataType"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard dispatcher for the input box. When pnlChange is showing, A_SetNewBill runs
        /// first, so any key starts a new bill before its own command runs.
        /// </summary>
        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (pnlChange.Visible)
            {
                A_SetNewBill();
            }

            // Most keys call the matching button handler with a null sender and null args, so
            // those handlers must not read them.
            switch (e.KeyValue)
            {
                case (int)Keys.Enter: A_SetEnterKey(); break;
                case (int)Keys.Escape: btnExit_Click(null, null); break;
                case (int)Keys.PageUp: A_setClassTo(); break;
                case (int)Keys.PageDown: lblSeller_Click(null, null); break;
                case (int)Keys.End: btnAmount_Click(null, null); break;
                case (int)Keys.Home: btnPrice_Click(null, null); break;
                // Up and Down move the current detail row, which is the row the edit cases of
                // A_ShowInputForm act on.
                case (int)Keys.Up: binDetail.MovePrevious(); break;
                case (int)Keys.Down: binDetail.MoveNext(); break;
                case (int)Keys.Insert: btnOther_Click(null, null); break;
                case (int)Keys.Delete: btnDel_Click(null, null); break;
                case (int)Keys.Multiply: btnQty_Click(null, null); break;
                case (int)Keys.Add:
                    {
                        // Passes the bill number in txtBillNo to SysPrint.setPrinDataPos with
                        // false as its second argument.
                        SysPrint sysPrint = new SysPrint();
                        sysPrint.setPrinDataPos(txtBillNo.Text, false);
                        break;
                    }
                case (int)Keys.Divide: btnDis_Click(null, null); break; //10-09
                case (int)Keys.OemQuestion: btnDis_Click(null, null); break; //10-09
                // The F1, F2, F3 and F8 cases each check a named right through A_GetRsPos first;
                // when it returns false the handler returns and the action does not run.
                case (int)Keys.F1:
                    {
                        string sRsName = "mReturnPrs";
                        if (!A_GetRsPos(sRsName, true, 0, true, true)) return;
                        A_GetHelpFrm();
                    }
                    break;
                case (int)Keys.F2:
                    {
                        string sRsName = "mField_09"; //10-31-单独的整单折扣权限记录
                        if (!A_GetRsPos(sRsName, true, 0, true, true)) return;
                        A_SetBackAll();
                    }
                    break;
                case (int)Keys.F3:
                    {
                        string sRsName = "mReturnPrs";
                        if (!A_GetRsPos(sRsName, true, 0, true, true)) return;
                        A_SetBackOne();
                    }
                    break;
                case (int)Keys.F4: btnAmount_Gift_Click(null, null); break;
                case (int)Keys.F5: A_GetGoods(""); break;
                case (int)Keys.F6: btnCancel_Click(null, null); break;
                case (int)Keys.F7: btnVIP_Click(null, null); break;
                case (int)Keys.F8:
                    {
                        string sRsName = "mOpenMoneyBox";
                        if (!A_GetRsPos(sRsName, true, 0, true, true)) return;
                        SysPrint sprFunction = new SysPrint();
                        sprFunction.OpenCashbox();
                        break;
                    }
                case (int)Keys.F9: A_SetBalance(8); break;
                case (int)Keys.F10:
                    {
                        // The data exchange form is shown modally and disposed as soon as it
                        // closes.
                        frmDataExchange frmDataExchange;
                        frmDataExchange = new frmDataExchange();
                        frmDataExchange.ShowDialog();
                        frmDataExchange.Dispose();
                        break;
                    }
                case (int)Keys.F11: A_SetDataHand(); break;
                case (int)Keys.F12: A_GetDataHand(); break; //09-06-2022
                // Oemplus opens the whole-bill discount, while Divide and OemQuestion both open
                // the single-item discount.
                case (int)Keys.Oemplus:
                    {
                        btnDisAll_Click(null, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// 班次设置
        /// </summary>
        public void A_setClassTo()
        {
            // The class form is loaded with the current SysVar.iClassID. Only when it returns OK
            // is a new login required, and cancelling that login exits the application. After a
            // good login BindRsPos runs before A_SetNewBill. UserInit runs whether or not the
            // class form returned OK.
            frmSetClass frmSetClass = new frmSetClass();
            frmSetClass.Owner = this;
            frmSetClass.BindData(SysVar.iClassID.ToString());
            if (frmSetClass.ShowDialog() == DialogResult.OK)
            {
                frmLogin frmLogin = new frmLogin();
                if (frmLogin.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }
                frmLogin.Dispose();
                BindRsPos();
                A_SetNewBill(); //下一单记入新班次、新收银员
            }

            frmSetClass.Dispose();

            UserInit();
        }

        /// <summary>
        /// 显示输入数据的窗体
        /// </summary>
        /// <param name="sText"></param>
        /// <param name="iFlag"></param>
        private void A_ShowInputForm(string sText, int iFlag)
        {
            // Two input paths. When the goods list is hidden and iFlag is below 6, the number
            // already typed in txtSendKey is used directly; otherwise a frmInputTxt dialog asks
            // for it. Flags: 1 quantity, 2 unit price, 3 line amount, 4 line rate, 5 whole-bill
            // rate, 6 nothing, 7 member clearing when the dialog is cancelled.
            if (!pnlGoods_List.Visible && iFlag < 6)
            {
                decimal dNewValue;
                // Unparseable text shows sText itself as the message and leaves txtSendKey
                // unchanged.
                if (!decimal.TryParse(txtSendKey.Text, out dNewValue))
                {
                    MessageBox.Show(sText);
                }
                else
                {
                    // Values above 999999999 are refused before any rights check or edit.
                    if (dNewValue > 999999999)
                    {
                        MessageBox.Show(this, "输入的数据超出可接受的范围!", "提示"); return;
                    }
                    // Flag 5 needs the mOrderAgio right and then rates the whole bill; flags 1 to
                    // 4 go to A_SetEditRow with the parsed value.
                    if (iFlag == 5)
                    {
                        string sRsName = "mOrderAgio";
                        if (!A_GetRsPos(sRsName, true, 0, true, true)) return;
                        A_setDiscAll(dNewValue);
                    }
                    else
                    {
                        A_SetEditRow(iFlag, dNewValue);
                    }
                    // txtSendKey is cleared only after an edit ran; a failed rights check returns
                    // with the text left in place.
                    txtSendKey.Text = "";
                }
            }
            else
            {
                // In the dialog path each case checks its right before reading binDetail.Current,
                // then refuses rows of any type other than 1.
                SysFunction sysFunction = new SysFunction();

                using frmInputTxt frmInputTxt = new frmInputTxt();
                frmInputTxt.lbFlag.Text = sText;
                // Only OK runs an edit; any other result falls to the flag 7 handling below.
                if (frmInputTxt.ShowDialog() == DialogResult.OK)
                {
                    DataRow row = null;
                    switch (iFlag)
                    {
                        case 1:
                            {
                                string sRsOne = "mChanegelsj";
                                if (!A_GetRsPos(sRsOne, true, 0, true, true)) return;
                                row = ((DataRowView)binDetail.Current).Row;
                                if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 1)
                                {
                                    MessageBox.Show("打包促销，不能直接修改");
                                    return;
                                }
                                // GetPriceRecover runs on the row before the new quantity is
                                // written, and A_SetCaltRow(1, 0) then recalculates the row.
                                sysFunction.GetPriceRecover(row);
                                row["mFQty"] = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                A_SetCaltRow(1, 0);
                            } break;
                        case 2:
                            {
                                string sRsPower = "mChangeDjBz";
                                if (!A_GetRsPos(sRsPower, true, 0, true, true)) return;
                                row = ((DataRowView)binDetail.Current).Row;
                                if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 1)
                                {
                                    MessageBox.Show("打包促销，不能直接修改");
                                    return;
                                }
                                // Cases 2 to 5 also refuse rows whose mFDiscount2 is not 1 and
                                // rows with Fcompagesflag 3.
                                if (CommFunc.ConvertDBNullToDecimal(row["mFDiscount2"]) != 1)
                                {
                                    MessageBox.Show("不允许折扣，不能直接修改");
                                    return;
                                }

                                if (CommFunc.ConvertDBNullToDecimal(row["Fcompagesflag"]) == 3)
                                {
                                    MessageBox.Show("记次消费商品，不能修改单价");
                                    return;
                                }
                                decimal dPrice = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                                decimal dNewPrice = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                decimal dMinPfj = CommFunc.ConvertDBNullToDecimal(row["minpfj"]);
                                // The new price is checked as a rate of list price against minpfj,
                                // e.g. list 50 and new 40 give 0.8, refused if minpfj is 0.85. A
                                // zero list price skips the check.
                                if (dPrice != 0)
                                {
                                    if (dNewPrice / dPrice < dMinPfj)
                                    {
                                        MessageBox.Show("输入的折扣不能小于最底折扣!"); return;
                                    }
                                }

                                //10-30 #单价修改日志
                                SysFunction.A_SetUserLog(sRsPower, null, null, row, "单价" + CommFunc.ConvertDBNullToString(row["mFActualPrice"]) + "改成：" + frmInputTxt.txtSendKey.Text);

                                // The log call above records the old actual price before this
                                // write; A_SetCaltRow(2, 0) then recalculates the row from the new
                                // price.
                                row["mFActualPrice"] = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                A_SetCaltRow(2, 0);
                            } break;
                        case 3:
                            {
                                string sRsTh = "mChangeDjBz";
                                if (!A_GetRsPos(sRsTh, true, 0, true, true)) return;
                                row = ((DataRowView)binDetail.Current).Row;
                                if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 1)
                                {
                                    MessageBox.Show("打包促销，不能直接修改");
                                    return;
                                }
                                if (CommFunc.ConvertDBNullToDecimal(row["mFDiscount2"]) != 1)
                                {
                                    MessageBox.Show("不允许折扣，不能直接修改");
                                    return;
                                }

                                if (CommFunc.ConvertDBNullToDecimal(row["Fcompagesflag"]) == 3)
                                {
                                    MessageBox.Show("记次消费商品，不能修改单价");
                                    return;
                                }
                                decimal dPrice1 = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                                // The typed amount becomes a unit price by dividing by the row's
                                // quantity, so the floor check matches case 2; e.g. amount 90 over
                                // quantity 2 gives 45, a rate of 0.9 on a list price of 50.
                                decimal dNewPrice1 = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text) / CommFunc.ConvertDBNullToDecimal(row["mFQty"]);
                                decimal dMinPfj1 = CommFunc.ConvertDBNullToDecimal(row["minpfj"]);
                                if (dPrice1 != 0)
                                {
                                    if (dNewPrice1 / dPrice1 < dMinPfj1)
                                    {
                                        MessageBox.Show("输入的折扣不能小于最底折扣!"); return;
                                    }
                                }

                                //10-30 #金额修改日志
                                SysFunction.A_SetUserLog(sRsTh, null, null, row, "金额" + CommFunc.ConvertDBNullToString(row["mFActualAmount"]) + "改成：" + frmInputTxt.txtSendKey.Text);

                                // The typed amount is written and then replaced by its
                                // GetRealAmountRow result before A_SetCaltRow(3, 0) recalculates
                                // the row.
                                row["mFActualAmount"] = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                row["mFActualAmount"] = sysFunction.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]));
                                A_SetCaltRow(3, 0);
                            } break;
                        case 4:
                            {
                                // Unlike cases 1 to 3, the typed rate is passed to A_GetRsPos as
                                // its third argument.
                                decimal dChangeMdz = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                string sRsFour = "mOnePr_Agio";
                                if (!A_GetRsPos(sRsFour, true, dChangeMdz, true, true)) return;
                                row = ((DataRowView)binDetail.Current).Row;
                                if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 1)
                                {
                                    MessageBox.Show("打包促销，不能直接修改");
                                    return;
                                }
                                if (CommFunc.ConvertDBNullToDecimal(row["mFDiscount2"]) != 1)
                                {
                                    MessageBox.Show("不允许折扣，不能直接修改");
                                    return;
                                }

                                if (CommFunc.ConvertDBNullToDecimal(row["Fcompagesflag"]) == 3)
                                {
                                    MessageBox.Show("记次消费商品，不能修改单价");
                                    return;
                                }
                                decimal dMinPfj = CommFunc.ConvertDBNullToDecimal(row["minpfj"]);
                                // The rate is compared with minpfj directly, with no division,
                                // since the input is already a fraction of list price.
                                if (CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text) < dMinPfj)
                                {
                                    MessageBox.Show("输入的折扣不能小于最底折扣!"); return;
                                }

                                //10-30 #折扣修改日志
                                SysFunction.A_SetUserLog(sRsFour, null, null, row, "折扣" + CommFunc.ConvertDBNullToString(row["mFDiscount"]) + "改成：" + frmInputTxt.txtSendKey.Text);

                                row["mFDiscount"] = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                A_SetCaltRow(4, 0);
                            } break;
                        case 5:
                            {
                                // The rate goes to A_GetRsPos as in case 4, and is read again from
                                // the same text below.
                                decimal dChangeZd = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                string sRsFive = "mOrderAgio";
                                if (!A_GetRsPos(sRsFive, true, dChangeZd, true, true)) return;
                                decimal dChangeSingleDz = CommFunc.ConvertDBNullToDecimal(frmInputTxt.txtSendKey.Text);
                                // Only the current row is checked for type, discount flag and
                                // Fcompagesflag; if it fails, no row gets the whole-bill rate, and
                                // if it passes, other rows are filtered only by A_setDiscAll's own
                                // rules.
                                row = ((DataRowView)binDetail.Current).Row;
                                if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 1)
                                {
                                    MessageBox.Show("打包促销，不能直接修改");
                                    return;
                                }
                                if (CommFunc.ConvertDBNullToDecimal(row["mFDiscount2"]) != 1)
                                {
                                    MessageBox.Show("不允许折扣，不能直接修改");
                                    return;
                                }

                                if (CommFunc.ConvertDBNullToDecimal(row["Fcompagesflag"]) == 3)
                                {
                                    MessageBox.Show("记次消费商品，不能修改单价");
                                    return;
                                }

                                //10-30 #折扣修改日志
                                SysFunction.A_SetUserLog(sRsFive, null, null, row, "整单折扣" + CommFunc.ConvertDBNullToString(row["mFDiscount"]) + "改成：" + CommFunc.ConvertDBNullToString(dChangeSingleDz));

                                // The current row's mFDiscount is written here even when
                                // A_setDiscAll then skips that row because minpfj is not below the
                                // rate.
                                row["mFDiscount"] = dChangeSingleDz;
                                A_setDiscAll(dChangeSingleDz);
                            } break;
                        case 6:
                            break;
                    }
                    // EndEdit commits the binding source edit only when a case ran to its break;
                    // the early returns above skip it.
                    binDetail.EndEdit();
                }
                else
                {
                    // Flag 7 with a cancelled dialog and a card number present asks for
                    // confirmation, then clears the member through A_SetRecoverData.
                    if (iFlag == 7)
                    {
                        //10-08 #清除会员信息确认
                        if (txtCardNo.Text != "")
                        {
                            if (MessageBox.Show("要取消会员选择吗?", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                A_SetRecoverData(); //10-07  清除会员信息
                            }
                        }
                    }
                }
                frmInputTxt.Dispose();
            }
        }

        //10-07
        private void A_GetVipData(int sCardID)
        {
            ///09-20 #读取VIP的优惠
            int iPromType = 0;
            // Loads one member from the local VIP_UserInfo table by its internal id and reprices
            // rows of type 1 or 91 whose mFDiscount2 is 1. The card's VIPagio rate is written to
            // mFDiscount first, but the actual price comes only from the special-price and
            // VIP-price lookups; when mFPrice is nonzero the rate is then recomputed from those
            // prices.
            decimal dDisc = 1;

            string sql = "select * from VIP_UserInfo where VIP_InterID = " + sCardID;
            DataTable dtt = DataHelperLocal.GetDataTable(sql);
            // Only the first matching row is used; with none, a message is shown and no row or
            // field changes.
            if (dtt.Rows.Count > 0)
            {
                DataRow row1 = dtt.Rows[0];
                DataRow drowMaster = ((DataRowView)binMaster.Current).Row;
                dDisc = CommFunc.ConvertDBNullToDecimal(row1["VIPagio"]);  //这里会把VIP卡的折扣率定死，有点生硬
                drowMaster["mVIP_ID"] = row1["VIP_InterID"];
                lblVIP.Text = "会  员:" + row1["UserName"].ToString();
                txtVipName.Text = row1["UserName"].ToString();
                txtSpareFs.Text = row1["mSpareFs"].ToString();
                txtCardNo.Text = row1["CardNo"].ToString();
                // The card id is kept in txtCardNo.Tag.
                txtCardNo.Tag = sCardID;

                // 计算优惠---折扣
                DataTable dt = (DataTable)binDetail.DataSource;
                foreach (DataRow row in dt.Rows)
                {
                    if ((CommFunc.ConvertDBNullToInt32(row["mFDataType"]) == 1 || CommFunc.ConvertDBNullToInt32(row["mFDataType"]) == 91)
                    && CommFunc.ConvertDBNullToDecimal(row["mFDiscount2"]) == 1)
                    {
                        row["mFDiscount"] = dDisc;
                        int itemId2 = Convert.ToInt32(row["mFItemID"]);
                        decimal qty2 = CommFunc.ConvertDBNullToDecimal(row["mFQty"]);

                        decimal price2 = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                        decimal price3 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                        iPromType = CommFunc.ConvertDBNullToInt32(row["mFPromType"]);

                        SysFunction sysFunction = new SysFunction();

                        // The special-price lookup runs when special pricing is on globally or the
                        // row has FPriceMode 0; otherwise the actual price stays as it was. The
                        // promotion type it returns is not written back to the row here.
                        if (SysVar.mFScaleSpPrice == 1 || CommFunc.ConvertDBNullToInt32(row["FPriceMode"]) == 0)
                        {
                            row["mFActualPrice"] = sysFunction.GetSpPrice(SysVar.iStockID, itemId2, qty2, price2, price3, ref iPromType);//货品特价
                        }

                        if (SysVar.mFScaleVipPrice == 1 || CommFunc.ConvertDBNullToInt32(row["FPriceMode"]) == 0)
                        {
                            int iVipID = CommFunc.ConvertDBNullToInt32(drowMaster["mVIP_ID"]);
                            decimal decVipPrice = sysFunction.GetVipPrice(iVipID, itemId2, price2, ref iPromType); //VIP特价
                            // The VIP price is taken only when it is positive and below the
                            // current actual price, so it never raises a price.
                            if (decVipPrice < CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]) && decVipPrice > 0)
                            {
                                row["mFActualPrice"] = decVipPrice;
                            }
                        }

                        if (CommFunc.ConvertDBNullToDecimal(row["mFPrice"]) != 0)
                        {
                            // Rate is actual price over list price, rounded to two places, e.g. 83
                            // / 100 gives 0.83.
                            row["mFDiscount"] = Math.Round(CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]) / CommFunc.ConvertDBNullToDecimal(row["mFPrice"]), 2);
                            // dDisc now carries this row's rate, so a later row with a zero
                            // mFPrice keeps this rate rather than the card's.
                            dDisc = CommFunc.ConvertDBNullToDecimal(row["mFDiscount"]); //10-09

                            //09-25 #特价也不能低于最低折扣
                            decimal dZd = CommFunc.ConvertDBNullToDecimal(row["mFDiscount"]);
                            decimal dMinPfj = CommFunc.ConvertDBNullToDecimal(row["minpfj"]);
                            // A rate under minpfj is lifted to it and the price set to list ×
                            // minpfj, e.g. list 100, rate 0.83, minpfj 0.85 gives 85; this price
                            // is not rounded here.
                            if (dZd < dMinPfj)
                            {
                                row["mFDiscount"] = dMinPfj;
                                row["mFActualPrice"] = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]) * dMinPfj;
                            }
                        }

                        decimal price4 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                        // Amounts are rebuilt from quantity: actual amount through
                        // GetRealAmountRow, list amount as quantity × list price, discount amount
                        // as their difference, and mFReduceAmount reset to 0.
                        row["mFActualAmount"] = sysFunction.GetRealAmountRow(qty2 * price4);
                        row["mFAmount"] = qty2 * price2;
                        row["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(row["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);
                        row["mFReduceAmount"] = 0;

                        if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) == 91) row["mFDataType"] = 1;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "没此会员卡号,请检查!", "提示");
            }
        }

        /// <summary>
        /// Clears the card member from the master row and the labels, then reprices rows of type 1
        /// or 91 whose mFDiscount2 is 1 without any VIP price: each such row starts again at rate 1
        /// and takes only the special-price lookup.
        /// </summary>
        private void A_GetVipDataUn()
        {
            ///09-20 #读取VIP的优惠
            decimal dDisc = 1;
            int iPromType = 0;

            DataRow drowMaster = ((DataRowView)binMaster.Current).Row;
            drowMaster["mVIP_ID"] = 0;
            lblVIP.Text = "会  员:";
            txtCardNo.Text = "";
            // txtCardNo.Tag becomes the string "0" here.
            txtCardNo.Tag = "0";
            // 计算优惠---折扣
            DataTable dt = (DataTable)binDetail.DataSource;
            foreach (DataRow row in dt.Rows)
            {
                if ((CommFunc.ConvertDBNullToInt32(row["mFDataType"]) == 1 || CommFunc.ConvertDBNullToInt32(row["mFDataType"]) == 91)
                && CommFunc.ConvertDBNullToDecimal(row["mFDiscount2"]) == 1)
                {
                    row["mFDiscount"] = dDisc;
                    int itemId2 = Convert.ToInt32(row["mFItemID"]);
                    decimal qty2 = CommFunc.ConvertDBNullToDecimal(row["mFQty"]);

                    decimal price2 = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                    decimal price3 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                    iPromType = CommFunc.ConvertDBNullToInt32(row["mFPromType"]);

                    SysFunction sysFunction = new SysFunction();

                    if (CommFunc.ConvertDBNullToInt32(row["FPriceMode"]) == 0) //以前版本的盲改如果无特价商品则把行上的特价改成原价，会导致无会员计算促销时认为是 "比特价还低的优惠价格" 这里再把他改回来
                    {
                        row["mFActualPrice"] = price2;
                    }
                    if (SysVar.mFScaleSpPrice == 1 || CommFunc.ConvertDBNullToInt32(row["FPriceMode"]) == 0)
                    {
                        // The list price is passed as both list and current price, so the lookup
                        // starts from list price rather than any earlier member price; the
                        // returned promotion type is stored on the row.
                        row["mFActualPrice"] = sysFunction.GetSpPrice(SysVar.iStockID, itemId2, qty2, price2, price2, ref iPromType);
                        row["mFPromType"] = iPromType;
                    }

                    if (CommFunc.ConvertDBNullToDecimal(row["mFPrice"]) != 0)
                    {
                        // Same rate and floor rules as A_GetVipData: rate is actual over list
                        // rounded to two places, lifted to minpfj when below it.
                        row["mFDiscount"] = Math.Round(CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]) / CommFunc.ConvertDBNullToDecimal(row["mFPrice"]), 2);
                        dDisc = CommFunc.ConvertDBNullToDecimal(row["mFDiscount"]); //10-09

                        //09-25 #特价也不能低于最低折扣
                        decimal dZd = CommFunc.ConvertDBNullToDecimal(row["mFDiscount"]);
                        decimal dMinPfj = CommFunc.ConvertDBNullToDecimal(row["minpfj"]);
                        if (dZd < dMinPfj)
                        {
                            row["mFDiscount"] = dMinPfj;
                            row["mFActualPrice"] = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]) * dMinPfj;
                        }
                    }

                    decimal price4 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                    row["mFActualAmount"] = sysFunction.GetRealAmountRow(qty2 * price4);
                    row["mFAmount"] = qty2 * price2;
                    row["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(row["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);
                    row["mFReduceAmount"] = 0;
                    if (CommFunc.ConvertDBNullToInt32(row["mFDataType"]) == 91) row["mFDataType"] = 1;
                }
            }
        }

        /// <summary>
        /// Applies an online member, when one is given, to the master row and labels, then reprices
        /// every detail row through GetPromotionPriceByConditon with no data-type or discount-flag
        /// filter. A null member changes no field but still reprices. Whether list or actual price
        /// is the starting price depends on SysVar.member, not on the parameter.
        /// </summary>
        private void A_GetMemberData(Model.CoreCmsUser member)
        {
            int iPromType = 0;

            decimal dDisc = 1;

            DataRow drowMaster = ((DataRowView)binMaster.Current).Row;
            
            if (member !=null)
            {
                // mVIP_ID gets the member id, and txtCardNo.Tag gets the member grade rather than
                // a card id.
                drowMaster["mVIP_ID"] = member.id;
                drowMaster["mobile"] = member.mobile;
                drowMaster["vipName"] = member.nickName;
                lblVIP.Text = "会  员:" + member.mobile;
                txtVipName.Text = member.nickName;
                txtSpareFs.Text = member.point.ToString();
                txtCardNo.Text = member.mobile;
                txtCardNo.Tag = member.grade;
                lbpoint.Text = "积分余额(门店):" + member.point.ToString();
            }

            // 计算优惠---折扣
            DataTable dt = (DataTable)binDetail.DataSource;
            foreach (DataRow row in dt.Rows)
            {
                //20-09-16满减处理，会员价处理
                int itemId2 = Convert.ToInt32(row["mFItemID"]);
                decimal qty2 = CommFunc.ConvertDBNullToDecimal(row["mFQty"]);

                decimal price2 = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                decimal price3 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);

                // With no global member, the promotion is computed from list price and not from
                // the current actual price. Gift rows (data type 88) keep their zero price.
                if (SysVar.member == null && CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 88)
                {
                    // 如果没会员 按原价走
                    price3 = price2;
                }

                // Rows whose starting price is zero, such as gifts, are skipped and keep all their
                // values.
                if (price3 == 0)
                {
                    continue;
                }

                iPromType = CommFunc.ConvertDBNullToInt32(row["mFPromType"]);

                SysFunction sysFunction = new SysFunction();
                int itemId = Convert.ToInt32(row["mFItemID"]);
                // mF_Przdm is passed to the lookup as the department id.
                int DepID = Convert.ToInt32(row["mF_Przdm"]); // DepID  2020-12-07
                int iRule = 0;
                decimal dOutDiscount = 0;
                string sOutCode = "";
                decimal SalesPrice = sysFunction.GetPromotionPriceByConditon(SysVar.iStockID, itemId, qty2, price2, price3, DepID, ref iPromType, ref dOutDiscount, ref iRule, ref sOutCode);
                // 有会员且促销价高于实际售价时不赋值
                if (SysVar.member != null)
                {
                    // With a global member, a promotion price above the starting price leaves the
                    // row untouched, amounts included.
                    if (SalesPrice > price3)
                    {
                        continue;
                    }
                }
                // Without a global member the promotion price is written whatever its value.
                row["mFActualPrice"] = SalesPrice; //促销价

                if (CommFunc.ConvertDBNullToDecimal(row["mFPrice"]) != 0)
                {
                    // dOutDiscount replaces the discount only when positive. Otherwise
                    // mFDiscount keeps its previous value.
                    if (dOutDiscount > 0) row["mFDiscount"] = dOutDiscount;
                }

                decimal price4 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                // Both amounts are rounded to two places with halves away from zero, e.g. 1.5 ×
                // 6.99 = 10.485 gives a list amount of 10.49.
                row["mFActualAmount"] = Math.Round(sysFunction.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(qty2 * price4)), 2, MidpointRounding.AwayFromZero);
                row["mFAmount"] = Math.Round(qty2 * price2, 2, MidpointRounding.AwayFromZero);
                row["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(row["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);
                row["mFReduceAmount"] = 0;
            }
        }

        /// <summary>
        /// Clears the online member and reprices every line but gifts, discountable or not. The
        /// discount rate is reset to 1 first. Unlike A_GetMemberData, any promotion price is always
        /// applied.
        /// </summary>
        private void A_CancelMemberData(Model.CoreCmsUser member)
        {
            // Setting data to blank.
            ///09-20 #清空VIP 信息
            int iPromType = 0;
            decimal dDisc = 1;

            // The online member fields on the master row, mobile and vipName included, are blanked
            // along with every member label.
            DataRow drowMaster = ((DataRowView)binMaster.Current).Row;
            drowMaster["mVIP_ID"] = 0;
            drowMaster["mobile"] = "";
            drowMaster["vipName"] = "";
            lblVIP.Text = "会  员:";
            txtVipName.Text = "";
            txtSpareFs.Text = "";
            txtCardNo.Text = "";
            txtCardNo.Tag = "";
            lbpoint.Text = "";

            // 计算优惠---折扣
            DataTable dt = (DataTable)binDetail.DataSource;
            foreach (DataRow row in dt.Rows)
            {
                // The rate is reset to 1 before the zero-price check, so a row skipped below keeps
                // its old price and amounts but gets rate 1.
                row["mFDiscount"] = dDisc;
                int itemId2 = Convert.ToInt32(row["mFItemID"]);
                decimal qty2 = CommFunc.ConvertDBNullToDecimal(row["mFQty"]);

                decimal price1 = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);

                decimal price2 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);

                // Gift rows (data type 88) keep their zero price.
                if (SysVar.member == null && CommFunc.ConvertDBNullToInt32(row["mFDataType"]) != 88)
                {
                    price2 = price1;
                }

                if (price2 == 0)
                {
                    continue;
                }

                iPromType = CommFunc.ConvertDBNullToInt32(row["mFPromType"]);

                SysFunction sysFunction = new SysFunction();

                int itemId = Convert.ToInt32(row["mFItemID"]);
                int DepID = Convert.ToInt32(row["mF_Przdm"]); // DepID  2020-12-07

                int iRule = 0;
                decimal dOutDiscount = 0;
                string sOutCode = "";

                // Both price arguments follow the same list-or-actual choice as A_GetMemberData,
                // based on SysVar.member.
                decimal SalesPrice = sysFunction.GetPromotionPriceByConditon(SysVar.iStockID, itemId, qty2, price1, price2, DepID, ref iPromType, ref dOutDiscount, ref iRule, ref sOutCode);
                row["mFActualPrice"] = SalesPrice; //促销价

                if (CommFunc.ConvertDBNullToDecimal(row["mFPrice"]) != 0)
                {
                    if (dOutDiscount > 0) row["mFDiscount"] = dOutDiscount;
                }

                decimal price3 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                row["mFActualAmount"] = Math.Round(sysFunction.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(qty2 * price3)), 2, MidpointRounding.AwayFromZero);
                row["mFAmount"] = Math.Round(qty2 * price1, 2, MidpointRounding.AwayFromZero);
                row["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(row["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);
                row["mFReduceAmount"] = 0;
            }
        }

        /// <summary>
        /// Clears the member from the master row and every member label, then reprices every detail
        /// row, of any type, through the special-price lookup from its current actual price,
        /// storing the returned promotion type. mFDiscount is set to 1 and is not recomputed
        /// afterwards, even when the special price is below list.
        /// </summary>
        private void A_SetRecoverData()
        {
            ///20-09-10 #清掉会员折扣
            decimal dDisc = 1;
            int iPromType = 0;

            DataRow drowMaster = ((DataRowView)binMaster.Current).Row;
            drowMaster["mVIP_ID"] = 0;
            lblVIP.Text = "会  员:";
            txtCardNo.Text = "";
            // txtCardNo.Tag becomes the integer 0 here.
            txtCardNo.Tag = 0;
            txtVipName.Text = "";
            txtSpareFs.Text = "";
            lbpoint.Text = "";

            // 计算优惠---折扣
            DataTable dt = (DataTable)binDetail.DataSource;
            foreach (DataRow row in dt.Rows)
            {
                row["mFDiscount"] = dDisc;
                int itemId2 = Convert.ToInt32(row["mFItemID"]);
                decimal qty2 = CommFunc.ConvertDBNullToDecimal(row["mFQty"]);

                decimal price2 = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                decimal price3 = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                iPromType = CommFunc.ConvertDBNullToInt32(row["mFPromType"]);

                SysFunction sysFunction = new SysFunction();

                row["mFActualPrice"] = sysFunction.GetSpPrice(SysVar.iStockID, itemId2, qty2, price2, price3, ref iPromType);
                row["mFPromType"] = iPromType;

                // A null actual price counts as 0.
                decimal price4 = row["mFActualPrice"] == DBNull.Value ? 0 : CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                row["mFActualAmount"] = sysFunction.GetRealAmountRow(qty2 * price4);
                // The discount amount is quantity × list price, the value of mFAmount, less
                // the actual amount.
                row["mFDisAmount"] = qty2 * price2 - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);
                row["mFAmount"] = qty2 * price2;
                row["mFReduceAmount"] = 0;
            }
        }

        /// <summary>
        /// Looks up a salesperson in the local Employee table and stores its EmID in mywyID on the
        /// master row. The seller id and label are reset first, so an empty sEmpID clears the
        /// seller.
        /// </summary>
        private void A_GetEmployee(string sEmpID, int FItemFlag)
        {
            DataRow drowMaster = ((DataRowView)binMaster.Current).Row;
            drowMaster["mywyID"] = 0;
            lblSeller.Text = "营业员:";

            if (sEmpID == "") return;
            string sql = "select * from Employee";
            int iEmpID;
            // Flag 0 matches the code column emzdm with single quotes doubled; flag 1 matches
            // EmID, with non-numeric input becoming 0. Only employees with emisuse 1 are found.
            if (FItemFlag == 0) sql = sql + " where emisuse = 1 and emzdm = '" + (sEmpID ?? "").Replace("'", "''") + "'";
            if (FItemFlag == 1) sql = sql + " where emisuse = 1 and EmID = " + (int.TryParse(sEmpID, out iEmpID) ? iEmpID : 0);
            DataTable dtt = DataHelperLocal.GetDataTable(sql);
            // The first matching row is used; with none, a message is shown and the seller stays
            // cleared.
            if (dtt.Rows.Count > 0)
            {
                DataRow row1 = dtt.Rows[0];
                drowMaster["mywyID"] = row1["EmID"];
                lblSeller.Text = "营业员:" + row1["emmc"].ToString();
            }
            else
            {
                MessageBox.Show(this, "没此营业员,请检查!", "提示");
            }
        }

        /// <summary>
        /// Quantity entry, flag 1.
        /// </summary>
        private void btnQty_Click(object sender, EventArgs e)
        {
            A_ShowInputForm("请输入数量", 1);
        }
        private void btnDis_Click(object sender, EventArgs e)
        {
            // Users whose CanGoodsDiscount right is 0 are refused before the input form opens;
            // others enter a line rate with flag 4.
            if (SysVar.userRights.CanGoodsDiscount == 0)
            {
                MessageBox.Show("不允许单品打折!");
            }
            else A_ShowInputForm("请输入折扣", 4);
        }

        /// <summary>
        /// Unit price entry with flag 2, refused before the form opens when CanEditPosPrice is 0.
        /// </summary>
        private void btnPrice_Click(object sender, EventArgs e)
        {
            //09-19
            if (SysVar.userRights.CanEditPosPrice == 0)
            {
                MessageBox.Show("不允许修改单价!");
            }
            else A_ShowInputForm("请输入价格", 2);
        }
        /// <summary>
        /// Settles the bill with A_SetBalance(0); the F9 key calls the same method with 8.
        /// </summary>
        private void btnBalance_Click(object sender, EventArgs e)
        {
            A_SetBalance(0);
        }

    }
}
