/*
 * Drives the smart-audit test form through outpatient and inpatient runs and checks the analysis
 * messages for violations, a clean visit, an unknown visit number, no result yet and a platform
 * refusal.
 */
using System.Linq;
using System.Windows.Forms;
using QuaroRo;
using Xunit;

namespace Tests
{
    public class AuditTests
    {
        private readonly Frm智审测试 _form = new Frm智审测试();

        /// <summary>
        /// Searches the form's nested controls by control name; Single throws if the name is
        /// missing or repeated.
        /// </summary>
        private TextBox Box(string name)
        {
            return Ui.All(_form).OfType<TextBox>().Single(textBox => textBox.Name == name);
        }

        [Fact]
        public void 门诊测试与分析结果()
        {
            _form.Show();
            Box("textBox1").Text = "MZ002";
            Ui.Click(_form, "门诊测试");
            Assert.Contains("\"hilist_code\":\"XJ01DDA0001\"", Box("Tpara").Text);
            // The first amount is the excess over the limit times the unit price, (12 − 10) ×
            // price = 2.4; the second drug has no limit, so on an outpatient visit its whole cnt ×
            // pric of 15 is charged.
            Assert.Equal(new[] { "规则：超最大用量，内容：阿莫西林胶囊 数量 12 超过上限 10，金额：2.4\r\n规则：限住院使用，内容：注射用头孢曲松钠 限住院使用，门诊不予支付，金额：15" }, Ui.Click(_form, "分析结果"));
            Box("textBox1").Text = "MZ001";
            Ui.Click(_form, "门诊测试");
            Assert.Equal(new[] { "审核通过" }, Ui.Click(_form, "分析结果"));
            Box("textBox1").Text = "MZ999";
            Assert.Equal(new[] { "没有找到门诊号 MZ999 的明细" }, Ui.Click(_form, "门诊测试"));
            // An unknown visit number leaves both the request and the answer boxes empty, so the
            // analysis that follows has nothing to read.
            Assert.Equal("", Box("Tpara").Text + Box("Tout").Text);
            Assert.Equal(new[] { "没有可分析的审核结果" }, Ui.Click(_form, "分析结果"));
            Box("Tout").Text = "{\"infcode\":-1,\"err_msg\":\"请先签到\"}";
            Assert.Equal(new[] { "平台拒绝：请先签到" }, Ui.Click(_form, "分析结果"));
            _form.Close();
        }

        [Fact]
        public void 住院测试()
        {
            _form.Show();
            Box("textBox2").Text = "ZY001";
            Ui.Click(_form, "住院测试");
            Assert.Equal(new[] { "规则：超最大用量，内容：床位费 数量 2 超过上限 1，金额：30" }, Ui.Click(_form, "分析结果"));
            _form.Close();
        }
    }
}
