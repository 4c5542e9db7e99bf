/*
 * Demo host that runs a Windows Forms main window for the insurance plugin. CreateMainForm lays a
 * DockPanel under a tool strip that holds an empty 医保接口 drop-down and three buttons. It then
 * passes the drop-down and the strip to MenuClass.Add and AddMainTools, each with the form's
 * MdiChildren and the DockPanel. Main only runs the form that CreateMainForm returns.
 */
using System;
using System.Windows.Forms;
using QuaroRo;
using QuaroRo.MyClass;
using WeifenLuo.WinFormsUI.Docking;

namespace Host
{
    /// <summary>
    /// 示例宿主：扮演 HIS 主窗口，加载医保插件的菜单和工具栏
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, for example for its
        /// common dialogs and the clipboard.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// HIS 主窗口：工具栏上的“医保接口”下拉菜单和插件工具，另有住院结算、医保测试、智审测试三个按钮
        /// </summary>
        public static Form CreateMainForm()
        {
            var form = new Form { Text = "HIS 主窗口（示例宿主）", Width = 1000, Height = 600 };
            var dockPanel = new DockPanel { Dock = DockStyle.Fill };
            var toolStrip = new ToolStrip();
            var tsddb = new ToolStripDropDownButton("医保接口");
            toolStrip.Items.Add(tsddb);
            toolStrip.Items.Add(new ToolStripButton("住院医保结算管理", null, (s, e) => MenuClass.InZy()));
            toolStrip.Items.Add(new ToolStripButton("医保测试", null, (s, e) => new Frm医保测试().Show()));
            toolStrip.Items.Add(new ToolStripButton("智审测试", null, (s, e) => new Frm智审测试().Show()));
            // The fill-docked DockPanel is added before the tool strip, so the strip, later in the
            // control collection, docks first at the top and the DockPanel takes only the space
            // left below it; reversing the order puts the strip over the panel's top edge.
            form.Controls.Add(dockPanel);
            form.Controls.Add(toolStrip);
            var menuClass = new MenuClass();
            menuClass.Add(tsddb, form.MdiChildren, dockPanel);
            menuClass.AddMainTools(toolStrip, form.MdiChildren, dockPanel);
            return form;
        }
    }
}
