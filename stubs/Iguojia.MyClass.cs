// Stand-in for the maker's Iguojia library: the platform client posting to YbUrl, sign-in and uploads (called members only).
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using Iguojia.Model;
using Iguojia.YlbzjjJsqd.model;
using Ipublic.Iclass;
using Newtonsoft.Json.Linq;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;

namespace Iguojia.MyClass
{
    public static class IguojiaPublic
    {
        // Posts the transaction; on a refusal or a failed connection shows the message and returns default / false.
        public static T Run<T>(string infno, string sign_no, object input)
        {
            var outData = Post(infno, sign_no, input);
            return outData == null || outData.output == null ? default(T) : ((JToken)outData.output).ToObject<T>();
        }

        public static bool Run(string infno, string sign_no, object input)
        {
            return Post(infno, sign_no, input) != null;
        }

        private static OutData Post(string infno, string sign_no, object input)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    var request = Json.ToJson(new { infno, msgid = Guid.NewGuid().ToString("N"), sign_no, input });
                    var outData = Json.ToModel<OutData>(client.UploadString(ConfigurationManager.AppSettings["YbUrl"], request));
                    if (outData.infcode == 0)
                        return outData;
                    ZnGeneral.JbMess(infno + "：" + outData.err_msg);
                }
            }
            catch (WebException ex)
            {
                ZnGeneral.JbMess(infno + "：" + ex.Message);
            }
            return null;
        }
    }

    public class InterfaceMethod
    {
        public delegate T Func_EventHandler<T>(string infno, string sign_no, object input);

        public delegate bool Func_EventHandler(string infno, string sign_no, object input);

        public string _sign_no;

        public InterfaceMethod(Func_EventHandler<I9001Model> run9001)
        {
            var model = run9001("9001", "", new { opter_no = "his", mac = Environment.MachineName });
            _sign_no = model == null ? null : model.signinoutb.sign_no;
        }

        public void I1201(string fixmedinsType, Func_EventHandler<I1201Model> run)
        {
            var model = run("1201", _sign_no, new { fixmedins_type = fixmedinsType });
            if (model == null)
                return;
            var text = string.Join("\r\n", model.medinsinfo.Rows.Cast<DataRow>().Select(dr => dr["fixmedins_code"] + "  " + dr["fixmedins_name"]));
            ZnGeneral.JbMess(text == "" ? "没有类别为 " + fixmedinsType + " 的定点医药机构" : text);
        }

        public void I3401(Func_EventHandler run)
        {
            var table = new RunSqlCommon().GetDataTableSql("select KS_BM, KS_MC from zd_ks", "zd_ks");
            if (table.Rows.Count == 0)
            {
                ZnGeneral.JbMess("没有需要上传的科室");
                return;
            }
            var ok = table.Rows.Cast<DataRow>().Count(dr => run("3401", _sign_no, new { hosp_dept_codg = dr["KS_BM"].GetValueString(), hosp_dept_name = dr["KS_MC"].GetValueString() }));
            ZnGeneral.JbMess("科室上传完成：成功 " + ok + " 条，失败 " + (table.Rows.Count - ok) + " 条");
        }

        public bool I3501(I9001Model.input input, Func_EventHandler run)
        {
            return run("3501", _sign_no, input);
        }

        public bool I3502(I9002Model.input input, Func_EventHandler run)
        {
            return run("3502", _sign_no, input);
        }

        public bool I3503(I9003Model.input input, Func_EventHandler run)
        {
            return run("3503", _sign_no, input);
        }

        public bool I3504(I9004Model.input input, Func_EventHandler run)
        {
            return run("3504", _sign_no, input);
        }

        public bool I3505(I9005Model.input input, Func_EventHandler run)
        {
            return run("3505", _sign_no, input);
        }

        public bool I4101(JsqdModel model, Func_EventHandler run)
        {
            return run("4101", _sign_no, model);
        }
    }

    public static class JxcClass
    {
        // The yp_ypxxb row; an empty row when the drug is unknown.
        public static DataRow GeDrtYpxxb(object xmbm)
        {
            var table = new RunSqlCommon().GetDataTableSql("select * from yp_ypxxb where YP_XMBM=@p0", "yp_ypxxb", xmbm);
            return table.Rows.Count > 0 ? table.Rows[0] : table.NewRow();
        }

        public static string GetMxValue(object value)
        {
            var text = value.GetValueString().Trim();
            return text == "" ? "-" : text;
        }

        public static string GetMxValue(DataRow dr, string field)
        {
            return GetMxValue(dr[field]);
        }

        public static string[] GetGhs(object xmbm)
        {
            var dr = GeDrtYpxxb(xmbm);
            return new[] { dr["YP_GHS"].GetValueString(), dr["YP_GHSXKZ"].GetValueString() };
        }

        public static string GetYpxxbFielValue(object xmbm, string field)
        {
            return GeDrtYpxxb(xmbm)[field].GetValueString();
        }
    }
}
