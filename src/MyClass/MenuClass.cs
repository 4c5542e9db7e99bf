/*
 * Builds a drop-down menu and main toolbar entries and wires each item's Click to a handler. Each
 * handler either opens a docked form through LoadMenu.LoadDockForm or calls straight into the
 * shared HisClass and InterfaceMethod instances. Add fills a drop-down button supplied by the
 * caller, and AddMainTools fills a tool strip. Most catalogue handlers open the same Frm医保信息下载
 * form, differing only in title, table name, condition text and the HisClass method passed as a
 * delegate. The 医保收费项目对码 handler keeps its form in a static field and hooks a bulk-upload action
 * onto the form's Bby button.
 */
using System.Data;
using System.Windows.Forms;
using Iguojia.Jxc;
using Iguojia.Model;
using Iguojia.MyClass;
using Iguojia.MyForm;
using Iguojia.YlbzjjJsqd;
using WeifenLuo.WinFormsUI.Docking;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;
using ZnDatabaseConnection;
using ZnDatabaseConnection.ZnProgressBar;
using ZnybInterface.MainClass;
using ZnybInterface.MainFrm;
using QuaroRo.MyFrm;

namespace QuaroRo.MyClass
{
    public class MenuClass
    {
        #region 实变量
        /// <summary>
        /// Holds the form made by the most recent 医保收费项目对码 click; every click overwrites it.
        /// Bby_Click does not read it.
        /// </summary>
        private static FrmYbsfxmdm _frmYbsfxmdm;
        #endregion

        #region 静态变量

        /// <summary>
        /// Static, so one instance is built when the type initialises and is shared by every
        /// MenuClass instance and by the static handlers.
        /// </summary>
        private static readonly RunSqlCommon _runsqlcommon = new RunSqlCommon();//数据库操作接口
        private static readonly HisClass _hisClass = new HisClass();//医院接口
        /// <summary>
        /// Built once with Run&lt;I9001Model&gt; as its constructor delegate. The I1201 and I3401
        /// calls below go through this same instance.
        /// </summary>
        private static readonly InterfaceMethod _interfaceMethod = new InterfaceMethod(IguojiaPublic.Run<I9001Model>);

        /// <summary>
        /// A static entry point that needs no MenuClass instance. It opens Frm5_1住院医保结算管理 with the
        /// key "InYb" rather than the form's own name.
        /// </summary>
        public static void InZy()
        {
            LoadMenu.LoadDockForm(new Frm5_1住院医保结算管理(), "InYb");
        }
        #endregion

        #region 添加

        /// <summary>
        /// 添加菜单项
        /// </summary>
        public void Add(ToolStripDropDownButton tsddb, Form[] mdiChildren, DockPanel dockPanel)
        {

            // ReSharper disable CoVariantArrayConversion

            var tsmi = new ToolStripMenuItem
            {
                Text = @"参保人员信息查询",
            };
            // Each item is bound to its own private handler before it is added, so clicking the
            // item runs that handler.
            tsmi.Click += B参保人员信息查询_Click;
            tsddb.DropDownItems.Add(tsmi);

            // Reusing tsmi is harmless: the previous item has already been added to the drop-down
            // and keeps its own Click subscription.
            tsmi = new ToolStripMenuItem
            {
                Text = @"定点医药机构查询"
            };
            tsmi.Click += B定点医药机构查询_Click;
            tsddb.DropDownItems.Add(tsmi);

            // Separators are added in sequence with the items, so their position in DropDownItems
            // is fixed by where each Add call sits in this method.
            var tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"西药中成药目录下载"
            };
            tsmi.Click += B西药中成药目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"中药饮片目录下载"
            };
            tsmi.Click += B中药饮片目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"医疗机构制剂目录下载"
            };
            tsmi.Click += B医疗机构制剂目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"医疗服务项目目录下载"
            };
            tsmi.Click += B医疗服务项目目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"医用耗材目录下载"
            };
            tsmi.Click += B医用耗材目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"疾病与诊断目录下载"
            };
            tsmi.Click += B疾病与诊断目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"手术操作目录下载",
            };
            tsmi.Click += B手术操作目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"门诊慢特病种目录下载"
            };
            tsmi.Click += B门诊慢特病种目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"按病种付费病种目录下载",
            };
            tsmi.Click += B按病种付费病种目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"日间手术治疗病种目录下载",
            };
            tsmi.Click += B日间手术治疗病种目录下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"医保编码字典下载",
            };
            tsmi.Click += B医保编码字典下载_Click;
            tsddb.DropDownItems.Add(tsmi);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"科室信息上传"
            };
            tsmi.Click += B科室信息上传_Click;
            tsddb.DropDownItems.Add(tsmi);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"医保收费项目对码",
            };
            tsmi.Click += B医保收费项目对码_Click;
            tsddb.DropDownItems.Add(tsmi);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"费用结算对总账",
            };
            tsmi.Click += B费用结算对总账_Click;
            tsddb.DropDownItems.Add(tsmi);

            tss = new ToolStripSeparator();
            tsddb.DropDownItems.Add(tss);

            tsmi = new ToolStripMenuItem
            {
                Text = @"医保服务查询"
            };
            tsmi.Click += B医保服务查询_Click;
            tsddb.DropDownItems.Add(tsmi);

            // ReSharper restore CoVariantArrayConversion
        }

        /// <summary>
        /// The mdiChildren and dockPanel parameters are not read here, and every handler opens its
        /// form through LoadMenu instead.
        /// </summary>
        public void AddMainTools(ToolStrip toolStrip, Form[] mdiChildren, DockPanel dockPanel)
        {
            // InsertMainTool runs on the strip before any of this class's buttons are added to it.
            LoadTools.InsertMainTool(toolStrip);

            LoadTools.AddMainTool(toolStrip, @"医疗保障基金结算清单", B医疗保障基金结算清单_Click);

            // The returned drop-down button is the parent of the five stock items added below, in
            // the order they appear.
            var tsddb = LoadTools.AddMainToolStripDropDownButton(toolStrip, @"进销存上传");
            var tsmi = new ToolStripMenuItem
            {
                Text = @"商品盘存",
            };
            tsmi.Click += B商品盘存_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"商品库存变更",
            };
            tsmi.Click += B商品库存变更_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"商品采购",
            };
            tsmi.Click += B商品采购_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"商品采购退货",
            };
            tsmi.Click += B商品采购退货_Click;
            tsddb.DropDownItems.Add(tsmi);

            tsmi = new ToolStripMenuItem
            {
                Text = @"商品销售",
            };
            tsmi.Click += B商品销售_Click;
            tsddb.DropDownItems.Add(tsmi);
        }

        #endregion

        #region 参保人员信息查询(X)

        //参保人员信息查询
        private void B参保人员信息查询_Click(object sender, System.EventArgs e)
        {
            _hisClass.QueryRyxx();
        }
        #endregion

        #region 定点医药机构查询(I1201)

        //定点医药机构查询
        private void B定点医药机构查询_Click(object sender, System.EventArgs e)
        {
            // Passes the literal "1" together with a Run<I1201Model> delegate, so the call is
            // typed by the model rather than by the constructor's I9001Model delegate.
            _interfaceMethod.I1201("1", Iguojia.MyClass.IguojiaPublic.Run<I1201Model>);
        }
        #endregion

        #region 西药中成药目录下载(I1301)
        private void B西药中成药目录下载_Click(object sender, System.EventArgs e)
        {
            // The arguments are title, table, condition text, the HisClass download method as a
            // delegate, and an empty string. The title is reused as the LoadDockForm key. The five
            // catalogue handlers that follow all use GZ_YBXM, the table Bby_Click later searches
            // by yka002, and differ only by the YKA001 value.
            LoadMenu.LoadDockForm(new Frm医保信息下载("西药中成药目录下载", "GZ_YBXM", "YKA001='西药中成药'", _hisClass.I1301, ""), "西药中成药目录下载");
        }
        #endregion

        #region 中药饮片目录下载(I1302)
        private void B中药饮片目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("中药饮片目录下载", "GZ_YBXM", "YKA001='中药饮片'", _hisClass.I1302, ""), "中药饮片目录下载");
        }
        #endregion

        #region 医疗机构制剂目录下载(I1303)
        private void B医疗机构制剂目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("医疗机构制剂目录下载", "GZ_YBXM", "YKA001='医疗机构制剂'", _hisClass.I1303, ""), "医疗机构制剂目录下载");
        }
        #endregion

        #region 医疗服务项目目录下载(I1305)
        private void B医疗服务项目目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("医疗服务项目目录下载", "GZ_YBXM", "YKA001='医疗服务项目'", _hisClass.I1305, ""), "医疗服务项目目录下载");
        }

        #endregion

        #region 医用耗材目录下载(I1306)
        private void B医用耗材目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("医用耗材目录下载", "GZ_YBXM", "YKA001='医用耗材'", _hisClass.I1306, ""), "医用耗材目录下载");
        }
        #endregion

        #region 疾病与诊断目录下载(I1307)
        private void B疾病与诊断目录下载_Click(object sender, System.EventArgs e)
        {
            // Shares GZ_YBICD10 with the 手术操作目录下载 handler below. The condition tests AAE013
            // against an empty literal here and against '手术' there.
            LoadMenu.LoadDockForm(new Frm医保信息下载("疾病与诊断目录下载", "GZ_YBICD10", "AAE013=''", _hisClass.I1307, ""), "疾病与诊断目录下载");
        }
        #endregion

        #region 手术操作目录下载(I1308)
        private void B手术操作目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("手术操作目录下载", "GZ_YBICD10", "AAE013='手术'", _hisClass.I1308, ""), "手术操作目录下载");
        }
        #endregion

        #region 门诊慢特病种目录下载(I1309)
        private void B门诊慢特病种目录下载_Click(object sender, System.EventArgs e)
        {
            // The three disease-list handlers (I1309 to I1311) use GZ_YBCYBRYLB and differ only in
            // the AKB020 value and the HisClass method.
            LoadMenu.LoadDockForm(new Frm医保信息下载("门诊慢特病种目录下载", "GZ_YBCYBRYLB", "AKB020='门诊慢特病种'", _hisClass.I1309, ""), "门诊慢特病种目录下载");
        }
        #endregion

        #region 按病种付费病种目录下载(I1310)
        private void B按病种付费病种目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("按病种付费病种目录下载", "GZ_YBCYBRYLB", "AKB020='按病种付费病种'", _hisClass.I1310, ""), "按病种付费病种目录下载");
        }
        #endregion

        #region 日间手术治疗病种目录下载(I1311)
        private void B日间手术治疗病种目录下载_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new Frm医保信息下载("日间手术治疗病种目录下载", "GZ_YBCYBRYLB", "AKB020='日间手术治疗病种'", _hisClass.I1311, ""), "日间手术治疗病种目录下载");
        }
        #endregion

        #region 医保编码字典下载(I1901)
        private void B医保编码字典下载_Click(object sender, System.EventArgs e)
        {
            // Unlike the other handlers, this one passes "1=1", a condition that is true for every
            // row, so no column value narrows GZ_YBDMB.
            LoadMenu.LoadDockForm(new Frm医保信息下载("医保编码字典下载", "GZ_YBDMB", "1=1", _hisClass.I1901, ""), "医保编码字典下载");
        }
        #endregion

        #region 科室信息上传(I3401)
        private void B科室信息上传_Click(object sender, System.EventArgs e)
        {
            // The type argument of Run is left for the compiler to infer from I3401's parameter
            // type.
            _interfaceMethod.I3401(Iguojia.MyClass.IguojiaPublic.Run);
        }
        #endregion

        #region 医保收费项目对码(I3301)
        private static void B医保收费项目对码_Click(object sender, System.EventArgs e)
        {
            // NewForm may return null, and in that case nothing is configured or shown.
            // _frmYbsfxmdm keeps that null until the next click.
            _frmYbsfxmdm = LoadFrmYbsfxmdm.NewForm();
            if (_frmYbsfxmdm == null)
                return;
            // The Bby button is made visible and relabelled before the form is docked.
            _frmYbsfxmdm.Bby.Visible = true;
            _frmYbsfxmdm.Bby.Text = @"全部对码上传";
            // The subscription goes on the new form's own button, so each newly created form
            // carries exactly one Bby_Click subscription.
            _frmYbsfxmdm.Bby.Click += Bby_Click;
            LoadMenu.LoadDockForm(_frmYbsfxmdm, "医保收费项目对码");
        }

        /// <summary>
        /// Reads the drug rows that pass the YP_SY flag and have a non-empty yp_ypbm. For each row
        /// it looks up GZ_YBXM where yka002 equals that code, and passes the first match together
        /// with the drug row to I3301.
        /// </summary>
        private static void Bby_Click(object sender, System.EventArgs e)
        {
            //获取药品信息表
            var dtYpxxb = _runsqlcommon.GetDataTableSql("select * from yp_ypxxb where  YP_SY =" + MySql.SqlBit(true) + " and yp_ypbm is not null and yp_ypbm<>''", "yp_ypxxb");
            // Declaring sum as decimal keeps value / sum fractional in the progress calculation.
            // With integer division, every step before the last would give 0.
            decimal sum = dtYpxxb.Rows.Count;
            // With no matching drug rows, a message is shown and the method returns before any
            // progress bar is created.
            if (sum == 0)
            {
                ZnGeneral.JbMess("未发现对码的记录");
                return;
            }
            var progressBar = new MyProgressBar();
            var value = 0;
            foreach (DataRow dr in dtYpxxb.Rows)
            {
                // Replace doubles each single quote in the code so that the value stays within the
                // quoted SQL literal.
                var dtYbxm = _runsqlcommon.GetDataTableSql("select * from GZ_YBXM where yka002='" + ZnGeneral.GetValueString(dr["yp_ypbm"]).Replace("'", "''") + "'", "GZ_YBXM");
                if (dtYbxm.Rows.Count > 0)
                {
                    var drgz = dtYbxm.Rows[0];
                    // Only the first GZ_YBXM row is used when several share the same yka002. Drug
                    // rows with no match are skipped, but they still advance the progress counter.
                    _hisClass.I3301(dr, drgz);
                }
                value++;
                // Worked example with 3 drug rows: after the first row, 1 / 3 * 100 = 33.33…,
                // which the cast truncates to 33. The second row gives 66, and the third gives
                // exactly 100.
                progressBar.PtValue((int)(value / sum * 100));
            }
            progressBar.PtValue(100);
            ZnGeneral.JbMess("上传成功");
        }
        #endregion

        #region 费用结算对总账(I5105)
        private void B费用结算对总账_Click(object sender, System.EventArgs e)
        {
            _hisClass.I5105();
        }
        #endregion

        #region 医保服务查询

        //医保服务查询
        private static void B医保服务查询_Click(object sender, System.EventArgs e)
        {
            // Supplies the query form with six Run delegates, one per model type (I1101, I5201,
            // I5206, I5202, I5205, I9001), in the order the constructor expects. The form's name
            // is used as the LoadDockForm key.
            LoadMenu.LoadDockForm(new Frm医保服务查询(Iguojia.MyClass.IguojiaPublic.Run<I1101Model>, Iguojia.MyClass.IguojiaPublic.Run<I5201Model>, Iguojia.MyClass.IguojiaPublic.Run<I5206Model>, Iguojia.MyClass.IguojiaPublic.Run<I5202Model>,
                Iguojia.MyClass.IguojiaPublic.Run<I5205Model>, Iguojia.MyClass.IguojiaPublic.Run<I9001Model>),"医保服务查询");
        }


        //医疗保障基金结算清单
        private void B医疗保障基金结算清单_Click(object sender, System.EventArgs e)
        {
            // The form is built with SXSJxcClass.Ylbzjjjsqd passed as a method group, and the key
            // is the form's class name.
            LoadMenu.LoadDockForm(new Frm医疗保障基金结算清单(SXSJxcClass.Ylbzjjjsqd),"Frm医疗保障基金结算清单");
        }
        #endregion

        #region 进销存上传

        private void B商品盘存_Click(object sender, System.EventArgs e)
        {
            // Each stock handler in this region pairs one FrmJxc form with its matching
            // SXSJxcClass method and uses the form's class name as the LoadDockForm key.
            LoadMenu.LoadDockForm(new FrmJxc商品盘存(SXSJxcClass.JxcSppc),"FrmJxc商品盘存");
        }

        private void B商品库存变更_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new FrmJxc商品库存信息(SXSJxcClass.JxcSpkc),"FrmJxc商品库存信息");
        }

        private void B商品采购_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new FrmJxc商品采购(SXSJxcClass.JxcSpcg),"FrmJxc商品采购");
        }

        private void B商品采购退货_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new FrmJxc商品采购退货(SXSJxcClass.JxcSpcgth),"FrmJxc商品采购退货");
        }

        private void B商品销售_Click(object sender, System.EventArgs e)
        {
            LoadMenu.LoadDockForm(new FrmJxc商品销售(SXSJxcClass.JxcSpXS),"FrmJxc商品销售");
        }
        #endregion

    }
}
