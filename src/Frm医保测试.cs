/*
 * A test form with three buttons. One shows the `_sign_no` value kept by the shared
 * `InterfaceMethod`. One calls `QueryRyxx` on a `HisClass`. One parses JSON pasted into the text
 * box. Both helper objects are created with the form and live as long as it does, so repeated
 * clicks reuse them.
 */
using Iguojia.Model;
using Iguojia.MyClass;
using Ipublic.Iclass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZnCommon.ZnClass;
using QuaroRo.MyClass;

namespace QuaroRo
{
    public class Frm医保测试 : Form
    {
        private Button B签到;
        private Button B查询个人信息;
        private TextBox textBox1;
        private Button B解析结果;
        private IContainer components = null;

        /// <summary>
        /// Built once with the form, so every button on this screen works through the same
        /// instance.
        /// </summary>
        readonly InterfaceMethod _interfaceMethod = new InterfaceMethod(IguojiaPublic.Run<I9001Model>);
        /// <summary>
        /// Lives for the form's lifetime, so each click of the query button calls `QueryRyxx` on
        /// this same object.
        /// </summary>
        readonly HisClass _hisClass = new HisClass();
        public Frm医保测试()
        {
            InitializeComponent();
        }

        private void B签到_Click(object sender, EventArgs e)
        {
            // Only displays the value held by the shared instance.
            ZnGeneral.JbMess(this._interfaceMethod._sign_no);
        }

        private void B查询个人信息_Click(object sender, EventArgs e)
        {
            // The call returns nothing to this handler, and the form itself is not updated here.
            this._hisClass.QueryRyxx();
        }

        private void B解析结果_Click(object sender, EventArgs e)
        {

            // The text box is parsed as typed, without trimming, so it has to hold an `OutData`
            // JSON object.
            OutData model = Json.ToModel<OutData>(this.textBox1.Text);
            // The output member is serialised back to JSON and parsed again so its loosely typed
            // content can be read as I9102Model.
            I9102Model i9102Model = Json.ToModel<I9102Model>(Json.ToJson(model.output));
        }

        protected override void Dispose(bool disposing)
        {
            // `components` is never assigned in this form, so this branch is skipped and
            // `base.Dispose` disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.B签到 = new Button();
            this.B查询个人信息 = new Button();
            this.textBox1 = new TextBox();
            this.B解析结果 = new Button();
            this.SuspendLayout();
            // 
            // B签到
            // 
            this.B签到.Location = new Point(26, 27);
            this.B签到.Name = "B签到";
            this.B签到.Size = new Size(74, 29);
            this.B签到.TabIndex = 0;
            this.B签到.Text = "签到";
            this.B签到.UseVisualStyleBackColor = true;
            this.B签到.Click += new EventHandler(this.B签到_Click);
            // 
            // B查询个人信息
            // 
            this.B查询个人信息.Location = new Point(118, 27);
            this.B查询个人信息.Name = "B查询个人信息";
            this.B查询个人信息.Size = new Size(98, 29);
            this.B查询个人信息.TabIndex = 1;
            this.B查询个人信息.Text = "查询个人信息";
            this.B查询个人信息.UseVisualStyleBackColor = true;
            this.B查询个人信息.Click += new EventHandler(this.B查询个人信息_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(37, 92);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.Size = new Size(414, 224);
            this.textBox1.TabIndex = 2;
            // 
            // B解析结果
            // 
            this.B解析结果.Location = new Point(239, 27);
            this.B解析结果.Name = "B解析结果";
            this.B解析结果.Size = new Size(98, 29);
            this.B解析结果.TabIndex = 3;
            this.B解析结果.Text = "解析结果";
            this.B解析结果.UseVisualStyleBackColor = true;
            this.B解析结果.Click += new EventHandler(this.B解析结果_Click);
            // 
            // Frm医保测试
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(516, 351);
            this.Controls.Add(this.B解析结果);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.B查询个人信息);
            this.Controls.Add(this.B签到);
            this.Name = "Frm医保测试";
            this.Text = "Frm医保测试";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
