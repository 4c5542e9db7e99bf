/*
 * Opens each purchase, sale and stock menu, selects every grid row, uploads and compares the
 * messages expected for that menu.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class JxcTests
    {
        [Theory]
        [InlineData("商品盘存", "3501：布洛芬片 没有医保目录编码", "上传完成：成功 1 条，失败 1 条")]
        [InlineData("商品库存变更", "上传完成：成功 2 条，失败 0 条", null)]
        [InlineData("商品采购", "3503：布洛芬片 没有医保目录编码", "上传完成：成功 1 条，失败 1 条")]
        [InlineData("商品采购退货", "3504：布洛芬片 没有医保目录编码", "上传完成：成功 1 条，失败 1 条")]
        [InlineData("商品销售", "3505：布洛芬片 没有医保目录编码", "上传完成：成功 3 条，失败 1 条")]
        public void 进销存上传选中记录的明细(string menu, params string[] messages)
        {
            Ui.Menu(menu);
            var form = Application.OpenForms.Cast<Form>().Last();
            Ui.Grid(form).SelectAll();
            // A null in the inline data stands for no second message and is dropped before
            // comparing.
            Assert.Equal(messages.Where(message => message != null), Ui.Click(form, "上传"));
            form.Close();
        }
    }
}
