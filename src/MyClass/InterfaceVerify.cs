/*
 * Sends an outpatient prescription or an inpatient visit's fee details to the platform's 3101
 * review, then reads back the findings. MzSh and ZySh select one visit's detail rows in the same
 * five-column order and hand them to Sh. Sh builds the request, returns its JSON in para and, when
 * the platform answers, returns the answer wrapped in OutData JSON in output. Returninfo takes
 * that output string afterwards and turns it into a pass or fail result, optionally shown to the
 * user.
 */
using System.Data;
using System.Linq;
using Iguojia.Model;
using Iguojia.MyClass;
using Ipublic.Iclass;
using Newtonsoft.Json.Linq;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;

namespace QuaroRo.MyClass
{
    /// <summary>
    /// 智审(I3101)：把门诊处方或住院费用送平台审核，并分析审核结果
    /// </summary>
    public static class InterfaceVerify
    {
        #region 静态变量

        private static readonly RunSqlCommon _runSqlCommon = new RunSqlCommon();//数据库操作接口
        private static readonly InterfaceMethod _interfaceMethod = new InterfaceMethod(IguojiaPublic.Run<I9001Model>);//签到
        #endregion

        #region 审核

        /// <summary>
        /// 门诊审核：按门诊号取处方明细，医保编码取自药品信息表
        /// </summary>
        public static void MzSh(string mzh, out string para, out string output)
        {
            // The columns follow the order Sh reads by position. The left join keeps prescription
            // lines whose drug has no yp_ypxxb row; for those lines the code column is null.
            var orders = _runSqlCommon.GetDataTableSql("select m.ID, y.YP_YPBM, m.xy_ym, m.XY_ZJL, m.XY_SJ from yp_cf c join yp_cfmx m on m.CF_ID=c.ID"
                + " left join yp_ypxxb y on y.YP_XMBM=m.yp_xmbm where c.CF_CFH=@p0", "yp_cfmx", mzh);
            Sh("门诊号", mzh, "11", orders, out para, out output);
        }

        /// <summary>
        /// 住院审核：按住院号取费用明细
        /// </summary>
        public static void ZySh(string zyh, out string para, out string output)
        {
            var orders = _runSqlCommon.GetDataTableSql("select ID, YBBM, XMMC, SL, DJ from zy_fymx where ZYH=@p0", "zy_fymx", zyh);
            Sh("住院号", zyh, "21", orders, out para, out output);
        }

        /// <summary>
        /// 组 3101 请求并发送；orders 的列依次为 明细号、医保编码、名称、数量、单价
        /// </summary>
        private static void Sh(string title, string mdtrtId, string medType, DataTable orders, out string para, out string output)
        {
            // Both out values start as empty strings, so they are set on every return; Returninfo
            // reports an empty output as nothing to analyse.
            para = "";
            output = "";
            if (orders.Rows.Count == 0)
            {
                ZnGeneral.JbMess("没有找到" + title + " " + mdtrtId + " 的明细");
                return;
            }
            var input = new
            {
                data = new
                {
                    mdtrt_id = mdtrtId,
                    med_type = medType,
                    fsi_order_dtos = orders.Rows.Cast<DataRow>().Select(dr => new
                    {
                        rx_id = dr[0].GetValueString(),
                        hilist_code = dr[1].GetValueString(),
                        hilist_name = dr[2].GetValueString(),
                        cnt = dr[3],
                        pric = dr[4]
                    })
                }
            };
            // para holds the request JSON even when the call below gets no answer.
            para = Json.ToJson(input);
            var answer = IguojiaPublic.Run<JObject>("3101", _interfaceMethod._sign_no, input);
            // The answer is wrapped with infcode 0 and an empty err_msg, so Returninfo treats any
            // output stored here as accepted; a null answer leaves output as an empty string.
            if (answer != null)
                output = Json.ToJson(new OutData { infcode = 0, err_msg = "", output = answer });
        }
        #endregion

        #region 分析结果

        /// <summary>
        /// 分析审核结果：没有违规返回 true；show 时提示审核通过、每条违规或平台的拒绝
        /// </summary>
        public static bool Returninfo(string output, bool show)
        {
            string text;
            var passed = false;
            var outData = output == "" ? null : Json.ToModel<OutData>(output);
            if (outData == null)
                text = "没有可分析的审核结果";
            else if (outData.infcode != 0)
                text = "平台拒绝：" + outData.err_msg;
            else
            {
                var result = ((JObject)outData.output)["result"];
                // Passes only when the result array has no entries. With two findings, for
                // example, the text gets two lines of rule, content and amount, and passed stays
                // false; it also stays false for a refusal and for missing output.
                passed = !result.Any();
                text = passed ? "审核通过" : string.Join("\r\n", result.Select(r => "规则：" + r["rule_name"] + "，内容：" + r["vola_cont"] + "，金额：" + r["vola_amt"]));
            }
            // The return value is the same whether or not show is set.
            if (show)
                ZnGeneral.JbMess(text);
            return passed;
        }
        #endregion
    }
}
