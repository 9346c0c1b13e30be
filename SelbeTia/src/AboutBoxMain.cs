using System;
using System.Reflection;
using System.Windows.Forms;

namespace SelbeTia
{
    /// <summary>
    /// Zeigt Name, Version und Copyright aus den Attributen der Assembly.
    /// </summary>
    public class AboutBoxMain : Form
    {
        public AboutBoxMain()
        {
            InitializeComponent();
            Assembly oAssembly = Assembly.GetExecutingAssembly();
            this.labelProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(oAssembly, typeof(AssemblyProductAttribute))).Product;
            this.labelVersion.Text = "Version " + oAssembly.GetName().Version.ToString();
            this.labelCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(oAssembly, typeof(AssemblyCopyrightAttribute))).Copyright;
            this.Text = "About " + this.labelProductName.Text;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        /// <summary>
        /// Its DialogResult of OK and its role as AcceptButton let both the button and the Enter
        /// key close the dialog when it is shown with ShowDialog.
        /// </summary>
        private System.Windows.Forms.Button okButton;

        private void InitializeComponent()
        {
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(260, 20);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(260, 20);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(12, 60);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(260, 20);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(197, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "&OK";
            // 
            // AboutBoxMain
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(284, 125);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
