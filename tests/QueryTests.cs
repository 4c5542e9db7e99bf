/*
 * Checks the five lookups of the insurance service query screen for person P001 and the upload of
 * the fund settlement list.
 */
using System.Linq;
using System.Windows.Forms;
using Iguojia.MyForm;
using Iguojia.YlbzjjJsqd;
using QuaroRo.MyClass;
using Xunit;

namespace Tests
{
    public class QueryTests
    {
        [Fact]
        public void 医保服务查询()
        {
            var sale = Ui.Sql("select * from yp_cf c join yp_cfmx m on m.CF_ID=c.ID where m.ID=1").Rows[0];
            // A sale is uploaded first so the medication-record lookup further down has a row to
            // show.
            Assert.True(SXSJxcClass.JxcSpXS(sale, sale));
            Ui.Menu("医保服务查询");
            var form = Ui.Open<Frm医保服务查询>();
            Assert.Equal(new[] { "请输入人员编号" }, Ui.Click(form, "人员信息"));
            Ui.All(form).OfType<TextBox>().Single().Text = "P001";
            var grid = Ui.Grid(form);
            Ui.Click(form, "人员信息");
            Assert.Equal("张三", grid.Rows[0].Cells["psn_name"].Value);
            Ui.Click(form, "就诊信息");
            Assert.Equal("S001", grid.Rows[0].Cells["setl_id"].Value);
            Ui.Click(form, "诊断信息");
            Assert.Equal("J18.900", grid.Rows[0].Cells["diag_code"].Value);
            Ui.Click(form, "累计信息");
            Assert.Equal("950", grid.Rows[0].Cells["fund_pay_sumamt"].Value);
            Ui.Click(form, "慢特病用药记录");
            Assert.Equal("阿莫西林胶囊", grid.Rows[0].Cells["fixmedins_hilist_name"].Value);
            form.Close();
        }

        [Fact]
        public void 医疗保障基金结算清单上传()
        {
            Ui.Menu("医疗保障基金结算清单");
            var form = Ui.Open<Frm医疗保障基金结算清单>();
            Ui.Grid(form).SelectAll();
            // Sorting makes the check independent of upload order; S003 is unknown to the platform
            // and S004 belongs to another person.
            Assert.Equal(new[] { "4101：没有结算 S003", "4101：结算 S004 的人员编号不符", "上传完成：成功 2 条，失败 2 条" }, Ui.Click(form, "上传").OrderBy(message => message));
            form.Close();
        }
    }
}
