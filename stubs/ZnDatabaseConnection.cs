// Stand-in for the maker's ZnDatabaseConnection library: SQL bit value, progress bar (called members only).
using System.Windows.Forms;

namespace ZnDatabaseConnection
{
    public static class MySql
    {
        public static int SqlBit(bool value)
        {
            return value ? 1 : 0;
        }
    }
}

namespace ZnDatabaseConnection.ZnProgressBar
{
    public class MyProgressBar : Form
    {
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Fill };

        public MyProgressBar()
        {
            Text = "进度";
            ClientSize = new System.Drawing.Size(300, 30);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_progressBar);
        }

        public void PtValue(int value)
        {
            _progressBar.Value = value;
            if (value >= 100)
                Close();
            else if (!Visible)
                Show();
            Application.DoEvents();
        }
    }
}
