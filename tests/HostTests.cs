/*
 * Checks the host's main window: the order of the insurance drop-down with its separators, the
 * toolbar entries after it, a 9102 reply parsed without messages, and reopening the inpatient
 * settlement screen.
 */
using System.Linq;
using System.Windows.Forms;
using QuaroRo;
using QuaroRo.MyClass;
using Xunit;
using ZnybInterface.MainFrm;

namespace Tests
{
    public class HostTests
    {
        [Fact]
        public void 主窗口显示医保接口菜单和工具栏()
        {
            var toolStrip = Host.Program.CreateMainForm().Controls.OfType<ToolStrip>().Single();
            // Separators are mapped to "-" so the whole menu layout, separators included, compares
            // as one list.
            var texts = ((ToolStripDropDownButton)toolStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(item => item is ToolStripSeparator ? "-" : item.Text);
            Assert.Equal(new[]
            {
                "参保人员信息查询", "定点医药机构查询", "-", "西药中成药目录下载", "中药饮片目录下载", "医疗机构制剂目录下载", "医疗服务项目目录下载", "医用耗材目录下载", "-", "-",
                "疾病与诊断目录下载", "手术操作目录下载", "门诊慢特病种目录下载", "按病种付费病种目录下载", "日间手术治疗病种目录下载", "-", "医保编码字典下载", "-", "科室信息上传", "-",
                "医保收费项目对码", "-", "费用结算对总账", "-", "医保服务查询"
            }, texts);
            Assert.IsType<ToolStripSeparator>(toolStrip.Items[4]);
            Assert.Equal("医疗保障基金结算清单", toolStrip.Items[5].Text);
            Assert.Equal(5, ((ToolStripDropDownButton)toolStrip.Items[6]).DropDownItems.Count);
        }

        [Fact]
        public void 解析9102结果()
        {
            var form = new Frm医保测试();
            form.Show();
            Ui.All(form).OfType<TextBox>().Single().Text = "{\"infcode\":0,\"output\":{\"file_qury_no\":\"F001\",\"filename\":\"1301.zip\"}}";
            Assert.Empty(Ui.Click(form, "解析结果"));
            form.Close();
        }

        [Fact]
        public void 住院医保结算管理再次打开时提到前面()
        {
            MenuClass.InZy();
            var form = Ui.Open<Frm5_1住院医保结算管理>();
            Assert.Equal(4, Ui.Grid(form).Rows.Count);
            MenuClass.InZy();
            // The second InZy must bring the open window forward instead of opening another, so
            // exactly one instance remains.
            Assert.Single(Application.OpenForms.OfType<Frm5_1住院医保结算管理>());
            form.Close();
        }
    }
}
