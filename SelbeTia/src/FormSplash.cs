/*
 * A borderless splash form, centred on the screen and kept out of the taskbar, whose only control
 * is a label that fills it with a loading text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeTia
{
    /// <summary>
    /// Der Startbildschirm, den FormMain während des Ladens zeigt.
    /// </summary>
    public class FormSplash : Form
    {
        public FormSplash()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label labelLoading;

        private void InitializeComponent()
        {
            this.labelLoading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelLoading
            // 
            this.labelLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Text = "X-Play™ wird geladen...";
            this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormSplash
            // 
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(320, 120);
            this.Controls.Add(this.labelLoading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "X-Play™";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
