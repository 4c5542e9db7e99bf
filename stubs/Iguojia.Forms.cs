// Stand-in for the screens of the maker's Iguojia library (service queries, stock uploads, settlement list) and the settlement-list model.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Iguojia.Model;
using Iguojia.MyClass;
using Iguojia.YlbzjjJsqd.model;
using Newtonsoft.Json.Linq;
using Stubs;
using ZnCommon.ZnClass;

namespace Iguojia.MyForm
{
    public class Frm医保服务查询 : FrmList
    {
        private readonly TextBox _psnNo = new TextBox { Width = 150 };
        private readonly string _sign_no;

        public Frm医保服务查询(InterfaceMethod.Func_EventHandler<I1101Model> run1101, InterfaceMethod.Func_EventHandler<I5201Model> run5201,
            InterfaceMethod.Func_EventHandler<I5206Model> run5206, InterfaceMethod.Func_EventHandler<I5202Model> run5202,
            InterfaceMethod.Func_EventHandler<I5205Model> run5205, InterfaceMethod.Func_EventHandler<I9001Model> run9001)
            : base("医保服务查询", null)
        {
            _sign_no = new InterfaceMethod(run9001)._sign_no;
            _tools.Controls.Add(new Label { Text = "人员编号", AutoSize = true });
            _tools.Controls.Add(_psnNo);
            AddQuery("人员信息", "1101", run1101);
            AddQuery("就诊信息", "5201", run5201);
            AddQuery("诊断信息", "5202", run5202);
            AddQuery("慢特病用药记录", "5205", run5205);
            AddQuery("累计信息", "5206", run5206);
        }

        private void AddQuery<T>(string text, string infno, InterfaceMethod.Func_EventHandler<T> run)
        {
            AddButton(text, (s, e) =>
            {
                if (_psnNo.Text.Trim() == "")
                {
                    ZnGeneral.JbMess("请输入人员编号");
                    return;
                }
                var answer = run(infno, _sign_no, new { psn_no = _psnNo.Text.Trim() });
                _grid.DataSource = answer == null ? null : ToTable(JObject.FromObject(answer));
            });
        }

        private static DataTable ToTable(JObject answer)
        {
            var table = new DataTable();
            foreach (var property in answer.Properties())
            {
                foreach (var item in (property.Value as JArray ?? new JArray(property.Value)).OfType<JObject>())
                {
                    foreach (var field in item.Properties().Where(field => !table.Columns.Contains(field.Name)))
                        table.Columns.Add(field.Name);
                    var dr = table.Rows.Add();
                    foreach (var field in item.Properties())
                        dr[field.Name] = field.Value.ToString();
                }
            }
            return table;
        }
    }
}

namespace Iguojia.Jxc
{
    public class FrmJxc商品盘存 : FrmUpload
    {
        public FrmJxc商品盘存(Func<DataRow, DataRow, bool> upload) : base("商品盘存", "yp_pd", "yp_pdmx", "PD_ID", upload)
        {
        }
    }

    public class FrmJxc商品库存信息 : FrmUpload
    {
        public FrmJxc商品库存信息(Func<DataRow, bool> upload) : base("商品库存信息", "yp_kc", null, null, (main, mx) => upload(mx))
        {
        }
    }

    public class FrmJxc商品采购 : FrmUpload
    {
        public FrmJxc商品采购(Func<DataRow, DataRow, bool> upload) : base("商品采购", "yp_rk", "yp_rkmx", "RK_ID", upload)
        {
        }
    }

    public class FrmJxc商品采购退货 : FrmUpload
    {
        public FrmJxc商品采购退货(Func<DataRow, DataRow, bool> upload) : base("商品采购退货", "yp_ck", "yp_ckmx", "CK_ID", upload)
        {
        }
    }

    public class FrmJxc商品销售 : FrmUpload
    {
        public FrmJxc商品销售(Func<DataRow, DataRow, bool> upload) : base("商品销售", "yp_cf", "yp_cfmx", "CF_ID", upload)
        {
        }
    }
}

namespace Iguojia.YlbzjjJsqd
{
    public class Frm医疗保障基金结算清单 : FrmUpload
    {
        public Frm医疗保障基金结算清单(Func<JsqdModel, DataRow, bool> upload)
            : base("医疗保障基金结算清单", "GZ_BMAINL", null, null, (main, mx) => upload(new JsqdModel
            {
                setlinfo = main.Table.Columns.Cast<DataColumn>().ToDictionary(column => column.ColumnName, column => main[column]),
                diseinfo = new List<Dictionary<string, object>> { new Dictionary<string, object> { { "diag_code", main["diag_code"] }, { "diag_name", main["diag_name"] }, { "maindiag_flag", "1" } } }
            }, main))
        {
        }
    }
}

namespace Iguojia.YlbzjjJsqd.model
{
    public class JsqdModel
    {
        public Dictionary<string, object> setlinfo;

        public List<Dictionary<string, object>> diseinfo;
    }
}
