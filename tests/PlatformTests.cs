/*
 * Checks sign-in numbers, the designated-institution query and the department upload.
 */
using System.Linq;
using Iguojia.Model;
using Iguojia.MyClass;
using QuaroRo;
using Xunit;

namespace Tests
{
    public class PlatformTests
    {
        [Fact]
        public void 签到号由平台签发_未签发的号被拒绝()
        {
            var form = new Frm医保测试();
            form.Show();
            // The sign number must have the Guid "N" form, 32 lowercase hex digits.
            Assert.Matches("^[0-9a-f]{32}$", Ui.Click(form, "签到").Single());
            form.Close();
            Assert.Equal(new[] { "1101：请先签到" }, Ui.Run(() => IguojiaPublic.Run<I1101Model>("1101", "0", new { psn_no = "P001" })));
        }

        [Fact]
        public void 定点医药机构查询()
        {
            Assert.Equal(new[] { "H11010100001  示例市第一人民医院\r\nH11010100002  示例市中医医院" }, Ui.Menu("定点医药机构查询"));
            var interfaceMethod = new InterfaceMethod(IguojiaPublic.Run<I9001Model>);
            Assert.Equal(new[] { "没有类别为 9 的定点医药机构" }, Ui.Run(() => interfaceMethod.I1201("9", IguojiaPublic.Run<I1201Model>)));
        }

        [Fact]
        public void 科室信息上传()
        {
            Assert.Equal(new[] { "3401：科室编码和名称不能为空", "科室上传完成：成功 1 条，失败 1 条" }, Ui.Menu("科室信息上传"));
            // With zd_ks emptied there is nothing to upload; the last line restores the two
            // departments, one with an empty name, that make the first upload fail once.
            Ui.Sql("delete from zd_ks");
            Assert.Equal(new[] { "没有需要上传的科室" }, Ui.Menu("科室信息上传"));
            Ui.Sql("insert into zd_ks values ('01', '内科'), ('02', '')");
        }
    }
}
