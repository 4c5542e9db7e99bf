// Stand-in for the HIS insurance library ZnybInterface: form loading, main toolbar, charge-code matching and inpatient settlement screens.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Stubs;
using ZnybInterface.MainFrm;

namespace ZnybInterface.MainClass
{
    public static class LoadMenu
    {
        private static readonly Dictionary<string, Form> _forms = new Dictionary<string, Form>();

        public static void LoadDockForm(Form form, string key)
        {
            Form open;
            if (_forms.TryGetValue(key, out open) && !open.IsDisposed)
            {
                form.Dispose();
                open.Activate();
                return;
            }
            _forms[key] = form;
            form.Show();
        }
    }

    public static class LoadTools
    {
        public static void InsertMainTool(ToolStrip toolStrip)
        {
            toolStrip.Items.Add(new ToolStripSeparator());
        }

        public static void AddMainTool(ToolStrip toolStrip, string text, EventHandler click)
        {
            toolStrip.Items.Add(new ToolStripButton(text, null, click));
        }

        public static ToolStripDropDownButton AddMainToolStripDropDownButton(ToolStrip toolStrip, string text)
        {
            var tsddb = new ToolStripDropDownButton(text);
            toolStrip.Items.Add(tsddb);
            return tsddb;
        }
    }

    public static class LoadFrmYbsfxmdm
    {
        public static FrmYbsfxmdm NewForm()
        {
            return new FrmYbsfxmdm();
        }
    }
}

namespace ZnybInterface.MainFrm
{
    public class FrmYbsfxmdm : FrmList
    {
        public Button Bby;

        public FrmYbsfxmdm()
            : base("医保收费项目对码", "select y.YP_XMBM, y.YP_MC, y.YP_YPBM, x.YKA003 from yp_ypxxb y left join GZ_YBXM x on x.YKA002=y.YP_YPBM")
        {
            Bby = AddButton("备用", null);
            Bby.Visible = false;
        }
    }

    public class Frm5_1住院医保结算管理 : FrmList
    {
        public Frm5_1住院医保结算管理()
            : base("住院医保结算管理", "select * from GZ_BMAINL")
        {
        }
    }
}
