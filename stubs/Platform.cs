// Stand-in for the national medical-insurance platform: an HttpListener on http://localhost:8089/ (first argument overrides) answering from platform.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs
{
    public static class Platform
    {
        private static readonly JObject _data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform.json")));
        private static readonly HashSet<string> _signNos = new HashSet<string>();
        private static readonly JArray _kept = new JArray();

        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://localhost:8089/");
            listener.Start();
            Console.WriteLine("医保平台替身已启动");
            while (true)
            {
                var context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    var bytes = Encoding.UTF8.GetBytes(Answer(JObject.Parse(reader.ReadToEnd())).ToString(Formatting.None));
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }
        }

        private static JObject Answer(JObject request)
        {
            var infno = (string)request["infno"];
            try
            {
                if (infno != "9001" && !_signNos.Contains((string)request["sign_no"] ?? ""))
                    throw new Exception("请先签到");
                return new JObject { ["infcode"] = 0, ["err_msg"] = "", ["output"] = Output(infno, (JObject)request["input"]) };
            }
            catch (Exception ex)
            {
                return new JObject { ["infcode"] = -1, ["err_msg"] = ex.Message };
            }
        }

        private static JObject Output(string infno, JObject input)
        {
            switch (infno)
            {
                case "9001":
                    var signNo = Guid.NewGuid().ToString("N");
                    _signNos.Add(signNo);
                    return new JObject { ["signinoutb"] = new JObject { ["sign_no"] = signNo, ["sign_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } };
                case "1101":
                    var person = Person(input);
                    return new JObject { ["baseinfo"] = new JObject(person.Properties().Where(p => p.Name != "insuinfo")), ["insuinfo"] = person["insuinfo"] };
                case "1201":
                    return new JObject { ["medinsinfo"] = new JArray(_data["institutions"].Where(i => (string)i["fixmedins_type"] == (string)input["fixmedins_type"])) };
                case "1301": case "1302": case "1303": case "1305": case "1306": case "1307":
                case "1308": case "1309": case "1310": case "1311": case "1901":
                    return new JObject { ["data"] = _data["catalogues"][infno] };
                case "3101":
                    return Audit((JObject)input["data"]);
                case "3301":
                    if (!_data["catalogues"].Values().SelectMany(rows => rows).Any(row => (string)row["code"] == (string)input["med_list_codg"]))
                        throw new Exception("医保目录中没有编码 " + input["med_list_codg"]);
                    return Keep(infno, input);
                case "3401":
                    if (string.IsNullOrEmpty((string)input["hosp_dept_codg"]) || string.IsNullOrEmpty((string)input["hosp_dept_name"]))
                        throw new Exception("科室编码和名称不能为空");
                    return Keep(infno, input);
                case "3501": case "3503": case "3504": case "3505":
                    if (new[] { "", "-" }.Contains((string)input["med_list_codg"]))
                        throw new Exception(input["fixmedins_hilist_name"] + " 没有医保目录编码");
                    return Keep(infno, input);
                case "3502":
                    return Keep(infno, input);
                case "4101":
                    var setlinfo = input["setlinfo"];
                    var settlement = _data["settlements"].FirstOrDefault(s => (string)s["setl_id"] == (string)setlinfo["setl_id"]);
                    if (settlement == null)
                        throw new Exception("没有结算 " + setlinfo["setl_id"]);
                    if ((string)settlement["psn_no"] != (string)setlinfo["psn_no"])
                        throw new Exception("结算 " + setlinfo["setl_id"] + " 的人员编号不符");
                    return Keep(infno, input);
                case "5105":
                    return Reconcile(input);
                case "5201":
                    return new JObject { ["mdtrtinfo"] = new JArray(Settlements(input)) };
                case "5202":
                    return new JObject { ["diseinfo"] = new JArray(Settlements(input).Select(s => new JObject { ["setl_id"] = s["setl_id"], ["diag_code"] = s["diag_code"], ["diag_name"] = s["diag_name"] })) };
                case "5205":
                    var certno = (string)Person(input)["certno"];
                    return new JObject { ["feedetail"] = new JArray(_kept.Where(record => (string)record["infno"] == "3505" && (string)record["certno"] == certno)) };
                case "5206":
                    return new JObject
                    {
                        ["cumuinfo"] = new JArray(Settlements(input).GroupBy(s => ((DateTime)s["setl_time"]).Year).Select(year => new JObject
                        {
                            ["cum_year"] = year.Key,
                            ["fund_pay_sumamt"] = year.Sum(s => (decimal)s["fund_pay_sumamt"])
                        }))
                    };
                default:
                    throw new Exception("不支持的交易 " + infno);
            }
        }

        private static JObject Person(JObject input)
        {
            var person = _data["persons"].FirstOrDefault(p => (string)p["psn_no"] == (string)input["psn_no"] || (string)p["certno"] == (string)input["certno"]);
            if (person == null)
                throw new Exception("查无此人");
            return (JObject)person;
        }

        private static IEnumerable<JToken> Settlements(JObject input)
        {
            var psnNo = (string)Person(input)["psn_no"];
            return _data["settlements"].Where(s => (string)s["psn_no"] == psnNo);
        }

        private static JObject Keep(string infno, JObject input)
        {
            input["infno"] = infno;
            _kept.Add(input);
            return new JObject();
        }

        private static JObject Reconcile(JObject input)
        {
            var held = _data["settlements"].Where(s => (string)s["insutype"] == (string)input["insutype"]
                && ((DateTime)s["setl_time"]).Date >= (DateTime)input["stmt_begndate"] && ((DateTime)s["setl_time"]).Date <= (DateTime)input["stmt_enddate"]).ToList();
            var differences = new[] { "medfee_sumamt", "fund_pay_sumamt", "acct_pay" }.Select(field => (decimal)input[field] - held.Sum(s => (decimal)s[field])).ToList();
            var cnt = (int)input["fixmedins_setl_cnt"] - held.Count;
            var balanced = cnt == 0 && differences.All(difference => difference == 0);
            return new JObject
            {
                ["stmtinfo"] = new JObject
                {
                    ["stmt_rslt"] = balanced ? "0" : "1",
                    ["stmt_rslt_dscr"] = balanced ? "对账平衡" : "对账不平：笔数差 " + cnt + "，医疗费总额差 " + differences[0] + "，基金支付差 " + differences[1] + "，个人账户支付差 " + differences[2]
                }
            };
        }

        private static JObject Audit(JObject data)
        {
            var outpatient = (string)data["med_type"] == "11";
            var result = new JArray();
            foreach (var order in data["fsi_order_dtos"])
            {
                foreach (var rule in _data["rules"].Where(r => (string)r["hilist_code"] == (string)order["hilist_code"]))
                {
                    decimal cnt = (decimal)order["cnt"], pric = (decimal)order["pric"];
                    var max = (decimal?)rule["max_cnt"];
                    var amount = max == null ? (outpatient ? cnt * pric : 0) : Math.Max(0, cnt - max.Value) * pric;
                    if (amount > 0)
                        result.Add(new JObject
                        {
                            ["rule_name"] = rule["rule_name"],
                            ["vola_cont"] = order["hilist_name"] + (max == null ? " 限住院使用，门诊不予支付" : " 数量 " + cnt + " 超过上限 " + max),
                            ["vola_amt"] = amount
                        });
                }
            }
            return new JObject { ["result"] = result };
        }
    }
}
