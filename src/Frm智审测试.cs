/*
 * A test form for `InterfaceVerify`. Each test button takes the number typed beside it and calls
 * `MzSh` or `ZySh`, which returns request and response text through out parameters. That text is
 * shown in the left and right panes of a split container. A third button passes the response
 * pane's text back to `Returninfo`. The two panes are the only state the handlers share, and each
 * run overwrites what the previous one left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaroRo.MyClass;

namespace QuaroRo
{
    public class Frm智审测试 : Form
    {
        private Button B门诊测试;
        private TextBox textBox1;
        private Label label1;
        private Label label2;
        private TextBox textBox2;
        private Button B住院测试;
        private SplitContainer splitContainer1;
        private Panel panel1;
        /// <summary>
        /// `Tpara` holds the request text and `Tout` the response. Both buttons write to these same
        /// two panes.
        /// </summary>
        private TextBox Tpara;
        private TextBox Tout;
        private Button B分析结果;
        private IContainer components = null;

        public Frm智审测试()
        {
            InitializeComponent();
        }

        private void Frm智审测试_Load(object sender, EventArgs e)
        {
           
        }

        private void B门诊测试_Click(object sender, EventArgs e)
        {
            // Cleared first so that, if the call throws, the previous request and response are not
            // left on screen.
            Tpara.Text = "";
            Tout.Text = "";
            string para, output;
            // The trimmed text means stray spaces from typing or pasting are not passed to `MzSh`.
            InterfaceVerify.MzSh(textBox1.Text.Trim(), out para, out output);
            Tpara.Text = para;
            Tout.Text = output;
        }

        /// <summary>
        /// Follows the same clear-call-show steps as the outpatient handler, but reads `textBox2`
        /// and calls `ZySh`. Its output replaces any outpatient result still on screen.
        /// </summary>
        private void B住院测试_Click(object sender, EventArgs e)
        {
            Tpara.Text = "";
            Tout.Text = "";
            string para, output;
            InterfaceVerify.ZySh(textBox2.Text.Trim(), out para, out output);
            Tpara.Text = para;
            Tout.Text = output;
        }

        private void B分析结果_Click(object sender, EventArgs e)
        {
            // Analyses whatever the response pane holds, so a pasted or edited response can be
            // checked without sending a new request.
            InterfaceVerify.Returninfo(Tout.Text.Trim(),true);
        }

        /// <summary>
        /// `components` stays null here because `InitializeComponent` never creates a container, so
        /// `base.Dispose` disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 is added after splitContainer1 so it docks first and the filled split gets only
        /// the area below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.B门诊测试 = new Button();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox2 = new TextBox();
            this.B住院测试 = new Button();
            this.splitContainer1 = new SplitContainer();
            this.panel1 = new Panel();
            this.Tpara = new TextBox();
            this.Tout = new TextBox();
            this.B分析结果 = new Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // B门诊测试
            // 
            this.B门诊测试.Location = new Point(207, 12);
            this.B门诊测试.Name = "B门诊测试";
            this.B门诊测试.Size = new Size(106, 23);
            this.B门诊测试.TabIndex = 0;
            this.B门诊测试.Text = "门诊测试";
            this.B门诊测试.UseVisualStyleBackColor = true;
            this.B门诊测试.Click += new EventHandler(this.B门诊测试_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(65, 13);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(136, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "门诊号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(439, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "住院号";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(486, 13);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(136, 21);
            this.textBox2.TabIndex = 4;
            // 
            // B住院测试
            // 
            this.B住院测试.Location = new Point(628, 12);
            this.B住院测试.Name = "B住院测试";
            this.B住院测试.Size = new Size(106, 23);
            this.B住院测试.TabIndex = 3;
            this.B住院测试.Text = "住院测试";
            this.B住院测试.UseVisualStyleBackColor = true;
            this.B住院测试.Click += new EventHandler(this.B住院测试_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 46);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.Tpara);
            this.splitContainer1.Panel2.Controls.Add(this.Tout);
            this.splitContainer1.Size = new Size(909, 530);
            this.splitContainer1.SplitterDistance = 443;
            this.splitContainer1.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.B分析结果);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.B门诊测试);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.B住院测试);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(909, 46);
            this.panel1.TabIndex = 7;
            // 
            // Tpara
            // 
            this.Tpara.Dock = DockStyle.Fill;
            this.Tpara.Location = new Point(0, 0);
            this.Tpara.Multiline = true;
            this.Tpara.Name = "Tpara";
            this.Tpara.ScrollBars = ScrollBars.Both;
            this.Tpara.Size = new Size(443, 530);
            this.Tpara.TabIndex = 0;
            // 
            // Tout
            // 
            this.Tout.Dock = DockStyle.Fill;
            this.Tout.Location = new Point(0, 0);
            this.Tout.Multiline = true;
            this.Tout.Name = "Tout";
            this.Tout.ScrollBars = ScrollBars.Both;
            this.Tout.Size = new Size(462, 530);
            this.Tout.TabIndex = 1;
            // 
            // B分析结果
            // 
            this.B分析结果.Location = new Point(791, 11);
            this.B分析结果.Name = "B分析结果";
            this.B分析结果.Size = new Size(106, 23);
            this.B分析结果.TabIndex = 6;
            this.B分析结果.Text = "分析结果";
            this.B分析结果.UseVisualStyleBackColor = true;
            this.B分析结果.Click += new EventHandler(this.B分析结果_Click);
            // 
            // Frm智审测试
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(909, 576);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "Frm智审测试";
            this.Text = "Frm智审测试";
            this.Load += new EventHandler(this.Frm智审测试_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
