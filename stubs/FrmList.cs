// Part of the stand-ins: the list form (grid and a row of buttons) the stand-in screens share.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;

namespace Stubs
{
    public class FrmList : Form
    {
        protected readonly RunSqlCommon _runSqlCommon = new RunSqlCommon();
        protected readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        protected readonly FlowLayoutPanel _tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };

        public FrmList(string title, string sql)
        {
            Text = title;
            Size = new System.Drawing.Size(900, 500);
            Controls.Add(_grid);
            Controls.Add(_tools);
            if (sql != null)
                _grid.DataSource = _runSqlCommon.GetDataTableSql(sql, title);
        }

        protected Button AddButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            _tools.Controls.Add(button);
            return button;
        }

        protected IEnumerable<DataRow> ChosenRows()
        {
            return _grid.SelectedRows.Cast<DataGridViewRow>().Select(row => ((DataRowView)row.DataBoundItem).Row).ToList();
        }
    }

    public class FrmUpload : FrmList
    {
        public FrmUpload(string title, string mainTable, string detailTable, string link, Func<DataRow, DataRow, bool> upload)
            : base(title, "select * from " + mainTable)
        {
            AddButton("上传", (s, e) =>
            {
                int ok = 0, failed = 0;
                foreach (var main in ChosenRows())
                {
                    var details = detailTable == null ? new[] { main } : _runSqlCommon.GetDataTableSql("select * from " + detailTable + " where " + link + "=@p0", detailTable, main["ID"]).Select();
                    foreach (var mx in details)
                    {
                        if (upload(main, mx))
                            ok++;
                        else
                            failed++;
                    }
                }
                ZnGeneral.JbMess("上传完成：成功 " + ok + " 条，失败 " + failed + " 条");
            });
        }
    }
}
