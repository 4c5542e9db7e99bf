/*
 * Calls the medical insurance platform through IguojiaPublic.Run to look up an insured person,
 * download catalogues into local tables, upload a drug-to-catalogue match and reconcile a day's
 * settlements. Every call carries the _sign_no of the InterfaceMethod built from the I9001Model
 * runner. All catalogue downloads go through one Download routine that replaces local rows with
 * the platform's. Reconciliation sums local GZ_BMAINL settlements per insutype before sending each
 * sum. The interactive methods read input through InputBox and report through ZnGeneral.JbMess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Iguojia.Model;
using Iguojia.MyClass;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;

namespace QuaroRo.MyClass
{
    /// <summary>
    /// 医院接口：参保人员查询、目录下载、收费项目对码上传、费用结算对总账
    /// </summary>
    public class HisClass
    {
        #region 实变量

        private readonly RunSqlCommon _runSqlCommon = new RunSqlCommon();//数据库操作接口
        /// <summary>
        /// Field initializers run when a HisClass is created, so each instance builds its own
        /// InterfaceMethod, and the _sign_no it holds goes with every platform call in this class.
        /// </summary>
        private readonly InterfaceMethod _interfaceMethod = new InterfaceMethod(IguojiaPublic.Run<I9001Model>);//签到
        #endregion

        #region 参保人员信息查询(I1101)

        /// <summary>
        /// 按证件号码查询参保人员信息，取消或不填时不查询
        /// </summary>
        public void QueryRyxx()
        {
            var certno = Interaction.InputBox("请输入证件号码", "参保人员信息查询", "").Trim();
            // InputBox returns an empty string on Cancel, so cancelling and blank input both end
            // here with no platform call.
            if (certno == "")
                return;
            // The entered number is sent both as mdtrt_cert_no and as certno; a null model ends
            // the method without a message from here.
            var model = IguojiaPublic.Run<I1101Model>("1101", _interfaceMethod._sign_no, new { mdtrt_cert_type = "02", mdtrt_cert_no = certno, certno });
            if (model == null)
                return;
            var text = new StringBuilder("姓名：" + model.baseinfo.psn_name + "\r\n人员编号：" + model.baseinfo.psn_no);
            // Adds one line per insuinfo row, giving its insutype and balc.
            foreach (DataRow dr in model.insuinfo.Rows)
                text.Append("\r\n险种：" + dr["insutype"] + "  余额：" + dr["balc"]);
            ZnGeneral.JbMess(text.ToString());
        }
        #endregion

        #region 目录下载(I1301-I1311、I1901)

        /// <summary>
        /// Each wrapper passes Download its interface number, the target table, the column holding
        /// the category, the category value, and the code and name columns; I1301 to I1306 share
        /// GZ_YBXM and differ only in category.
        /// </summary>
        public int I1301(string ver)
        {
            return Download("1301", ver, "GZ_YBXM", "YKA001", "西药中成药", "YKA002", "YKA003");
        }

        public int I1302(string ver)
        {
            return Download("1302", ver, "GZ_YBXM", "YKA001", "中药饮片", "YKA002", "YKA003");
        }

        public int I1303(string ver)
        {
            return Download("1303", ver, "GZ_YBXM", "YKA001", "医疗机构制剂", "YKA002", "YKA003");
        }

        public int I1305(string ver)
        {
            return Download("1305", ver, "GZ_YBXM", "YKA001", "医疗服务项目", "YKA002", "YKA003");
        }

        public int I1306(string ver)
        {
            return Download("1306", ver, "GZ_YBXM", "YKA001", "医用耗材", "YKA002", "YKA003");
        }

        /// <summary>
        /// The category here is an empty string, not null, so only GZ_YBICD10 rows whose AAE013 is
        /// empty are replaced, not the whole table.
        /// </summary>
        public int I1307(string ver)
        {
            return Download("1307", ver, "GZ_YBICD10", "AAE013", "", "AKA120", "AKA121");
        }

        public int I1308(string ver)
        {
            return Download("1308", ver, "GZ_YBICD10", "AAE013", "手术", "AKA120", "AKA121");
        }

        /// <summary>
        /// I1309 to I1311 share GZ_YBCYBRYLB, with AKB020 as the category column.
        /// </summary>
        public int I1309(string ver)
        {
            return Download("1309", ver, "GZ_YBCYBRYLB", "AKB020", "门诊慢特病种", "AKA120", "AKA121");
        }

        public int I1310(string ver)
        {
            return Download("1310", ver, "GZ_YBCYBRYLB", "AKB020", "按病种付费病种", "AKA120", "AKA121");
        }

        public int I1311(string ver)
        {
            return Download("1311", ver, "GZ_YBCYBRYLB", "AKB020", "日间手术治疗病种", "AKA120", "AKA121");
        }

        /// <summary>
        /// 医保编码字典下载，字典类别取自每行的 type
        /// </summary>
        public int I1901(string ver)
        {
            return Download("1901", ver, "GZ_YBDMB", "AAA100", null, "AAA102", "AAA103");
        }

        /// <summary>
        /// 下载目录，用平台的目录替换表中该类的行（kind 为 null 时替换整表），返回行数；平台拒绝时返回 -1
        /// </summary>
        private int Download(string infno, string ver, string table, string kindColumn, string kind, string codeColumn, string nameColumn)
        {
            // The version string is the only input; a null output returns -1 before any row is
            // touched, so the local table keeps its old contents.
            var output = IguojiaPublic.Run<JObject>(infno, _interfaceMethod._sign_no, new { ver });
            if (output == null)
                return -1;
            // The answer's data array becomes a DataTable; its code and name columns, and for
            // I1901 its type column, are read below.
            var rows = output["data"].ToObject<DataTable>();
            // For I1302 this runs delete from GZ_YBXM where YKA001=@p0 with 中药饮片, and each row is
            // then inserted as (中药饮片, code, name); for I1901 the delete has no where clause and
            // each row's own type fills AAA100. Table and column names are joined into the SQL
            // text, and values go as the arguments after it.
            _runSqlCommon.ExecuteSql("delete from " + table + (kind == null ? "" : " where " + kindColumn + "=@p0"), kind);
            foreach (DataRow dr in rows.Rows)
                _runSqlCommon.ExecuteSql("insert into " + table + " (" + kindColumn + ", " + codeColumn + ", " + nameColumn + ") values (@p0, @p1, @p2)", kind ?? dr["type"], dr["code"], dr["name"]);
            // The delete runs even when data is empty, so a download of zero rows leaves the
            // category empty and returns 0, unlike the -1 of a call that gave nothing.
            return rows.Rows.Count;
        }
        #endregion

        #region 医保收费项目对码上传(I3301)

        /// <summary>
        /// 上传一个药品与医保目录的对码
        /// </summary>
        public bool I3301(DataRow drug, DataRow catalogueRow)
        {
            // Returns the bool of IguojiaPublic.Run. catalogueRow is read through YKA002 and
            // YKA003, the code and name columns Download writes into GZ_YBXM, and today is sent as
            // begndate.
            return IguojiaPublic.Run("3301", _interfaceMethod._sign_no, new
            {
                fixmedins_hilist_id = drug["YP_XMBM"].GetValueString(),
                fixmedins_hilist_name = drug["YP_MC"].GetValueString(),
                list_type = drug["YP_LX"].GetValueString(),
                med_list_codg = catalogueRow["YKA002"].GetValueString(),
                med_list_name = catalogueRow["YKA003"].GetValueString(),
                begndate = DateTime.Today.ToString("yyyy-MM-dd")
            });
        }
        #endregion

        #region 费用结算对总账(I5105)

        /// <summary>
        /// 按险种汇总一天的医保结算，与平台对总账
        /// </summary>
        public void I5105()
        {
            // Defaults to today; Cancel or blank text ends the method.
            var text = Interaction.InputBox("请输入对账日期", "费用结算对总账", DateTime.Today.ToString("yyyy-MM-dd")).Trim();
            if (text == "")
                return;
            // DateTime.Parse throws on text it cannot read as a date, and .Date drops any time
            // typed with it.
            var date = DateTime.Parse(text).Date;
            // Sums settlements per insutype over one whole day: for a day D the filter takes
            // setl_time from D 00:00 up to but not including D+1 00:00, so late times on D count
            // and nothing from D+1 does.
            var sums = _runSqlCommon.GetDataTableSql("select insutype, count(*) cnt, sum(medfee_sumamt) medfee_sumamt, sum(fund_pay_sumamt) fund_pay_sumamt, sum(acct_pay) acct_pay"
                + " from GZ_BMAINL where setl_time>=@p0 and setl_time<@p1 group by insutype", "GZ_BMAINL", date, date.AddDays(1));
            if (sums.Rows.Count == 0)
            {
                ZnGeneral.JbMess(date.ToString("yyyy-MM-dd") + " 没有医保结算记录");
                return;
            }
            var result = new List<string>();
            foreach (DataRow dr in sums.Rows)
            {
                var output = IguojiaPublic.Run<JObject>("5105", _interfaceMethod._sign_no, new
                {
                    insutype = dr["insutype"],
                    stmt_begndate = date.ToString("yyyy-MM-dd"),
                    stmt_enddate = date.ToString("yyyy-MM-dd"),
                    medfee_sumamt = dr["medfee_sumamt"],
                    fund_pay_sumamt = dr["fund_pay_sumamt"],
                    acct_pay = dr["acct_pay"],
                    fixmedins_setl_cnt = dr["cnt"]
                });
                // Groups that get no output are left out, so the final message lists only the
                // answered types and is empty when no call got an answer.
                if (output != null)
                    result.Add("险种 " + dr["insutype"] + "：" + output["stmtinfo"]["stmt_rslt_dscr"]);
            }
            ZnGeneral.JbMess(string.Join("\r\n", result));
        }
        #endregion
    }
}
