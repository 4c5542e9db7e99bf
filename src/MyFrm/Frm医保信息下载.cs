/*
 * Windows form that lists the rows of one local catalogue table matching a caller-given condition,
 * and reloads them after running a caller-given download. The download delegate has the shape of
 * the HisClass I13xx methods, taking a version string and returning a row count. It is called with
 * the version passed to the constructor. A negative count counts as a failure and leaves the grid
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;

namespace QuaroRo.MyFrm
{
    /// <summary>
    /// 医保目录下载：列出表中本类目录，下载后刷新
    /// </summary>
    public class Frm医保信息下载 : Form
    {
        private Panel panel1;
        private Button B下载;
        private DataGridView dataGridView1;
        private IContainer components = null;

        private readonly RunSqlCommon _runSqlCommon = new RunSqlCommon();//数据库操作接口
        private readonly string _table;
        /// <summary>
        /// Raw SQL condition text that LoadData places after where, so it must not be empty.
        /// </summary>
        private readonly string _where;
        private readonly Func<string, int> _download;
        private readonly string _ver;

        /// <summary>
        /// LoadData runs last because it reads _table and _where, which are set just before it.
        /// </summary>
        public Frm医保信息下载(string title, string table, string where, Func<string, int> download, string ver)
        {
            InitializeComponent();
            this.Text = title;
            _table = table;
            _where = where;
            _download = download;
            _ver = ver;
            LoadData();
        }

        /// <summary>
        /// 列出本类目录
        /// </summary>
        private void LoadData()
        {
            this.dataGridView1.DataSource = _runSqlCommon.GetDataTableSql("select * from " + _table + " where " + _where, _table);
        }

        private void B下载_Click(object sender, EventArgs e)
        {
            // A negative count is taken as a failed download: no message is shown and the grid is
            // not reloaded.
            var count = _download(_ver);
            if (count < 0)
                return;
            ZnGeneral.JbMess("下载完成，共 " + count + " 条");
            // The reload shows the rows the download just wrote.
            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.B下载 = new Button();
            this.dataGridView1 = new DataGridView();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.B下载);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 40);
            this.panel1.TabIndex = 0;
            // 
            // B下载
            // 
            this.B下载.Location = new Point(12, 9);
            this.B下载.Name = "B下载";
            this.B下载.Size = new Size(75, 23);
            this.B下载.TabIndex = 0;
            this.B下载.Text = "下载";
            this.B下载.UseVisualStyleBackColor = true;
            this.B下载.Click += new EventHandler(this.B下载_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new Size(800, 410);
            this.dataGridView1.TabIndex = 1;
            // 
            // Frm医保信息下载
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "Frm医保信息下载";
            this.Text = "Frm医保信息下载";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
