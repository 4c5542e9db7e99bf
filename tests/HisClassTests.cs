/*
 * Runs HIS menu commands against the database and checks their messages: insured-person lookup,
 * catalogue downloads into local tables, charge-code matching upload and daily reconciliation.
 */
using System.Linq;
using QuaroRo.MyFrm;
using Xunit;
using ZnybInterface.MainFrm;

namespace Tests
{
    public class HisClassTests
    {
        [Fact]
        public void 参保人员信息查询()
        {
            Assert.Equal(new[] { "姓名：张三\r\n人员编号：P001\r\n险种：310  余额：1250.5" }, Ui.Menu("参保人员信息查询", "110101198001010011"));
            Assert.Equal(new[] { "1101：查无此人" }, Ui.Menu("参保人员信息查询", "110101190001010000"));
            Assert.Empty(Ui.Menu("参保人员信息查询", ""));
        }

        [Fact]
        public void 医疗服务项目目录下载后列出且不重复()
        {
            Ui.Menu("医疗服务项目目录下载");
            var form = Ui.Open<Frm医保信息下载>();
            Assert.Equal(new[] { "下载完成，共 1 条" }, Ui.Click(form, "下载"));
            // A second download must replace rather than append, so the grid still holds a single
            // row.
            Ui.Click(form, "下载");
            Assert.Equal("床位费", Ui.Grid(form).Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single().Cells["YKA003"].Value);
            form.Close();
        }

        [Fact]
        public void 同表两类目录互不覆盖()
        {
            Ui.Menu("疾病与诊断目录下载");
            Ui.Click(Ui.Open<Frm医保信息下载>(), "下载");
            Ui.Open<Frm医保信息下载>().Close();
            Ui.Menu("手术操作目录下载");
            Ui.Click(Ui.Open<Frm医保信息下载>(), "下载");
            Ui.Open<Frm医保信息下载>().Close();
            // Both catalogues share GZ_YBICD10 and are grouped by AAE013; counts 2 and 1 show the
            // second download kept the first's rows.
            Assert.Equal(new[] { "2", "1" }, Ui.Sql("select count(*) from GZ_YBICD10 group by AAE013 order by AAE013").Rows.Cast<System.Data.DataRow>().Select(dr => dr[0].ToString()));
        }

        [Fact]
        public void 医保收费项目对码全部上传()
        {
            Ui.Menu("医保收费项目对码");
            var form = Ui.Open<FrmYbsfxmdm>();
            Assert.True(form.Bby.Visible);
            // One code is unknown to the insurance catalogue, so its 3301 fails while the rest
            // upload; YP_SY is reset to 1 afterwards for later tests.
            Assert.Equal(new[] { "3301：医保目录中没有编码 C99", "上传成功" }, Ui.Click(form, "全部对码上传"));
            Ui.Sql("update yp_ypxxb set YP_SY=0");
            Assert.Equal(new[] { "未发现对码的记录" }, Ui.Click(form, "全部对码上传"));
            Ui.Sql("update yp_ypxxb set YP_SY=1");
            form.Close();
        }

        [Fact]
        public void 费用结算对总账()
        {
            Assert.Equal(new[] { "险种 310：对账平衡\r\n险种 390：对账平衡" }, Ui.Menu("费用结算对总账", "2026-12-01"));
            // Each difference is the HIS total minus the platform's for that day, so 1 and 260
            // mean the HIS side has one more settlement, worth 260, than the platform holds.
            Assert.Equal(new[] { "险种 310：对账不平：笔数差 1，医疗费总额差 260，基金支付差 200，个人账户支付差 20" }, Ui.Menu("费用结算对总账", "2026-12-02"));
            Assert.Equal(new[] { "2000-01-01 没有医保结算记录" }, Ui.Menu("费用结算对总账", "2000-01-01"));
            Assert.Empty(Ui.Menu("费用结算对总账", ""));
        }
    }
}
