/*
 * A form that shows the DataTable passed to SetTable in a grid docked over the whole client area;
 * the grid is read-only and lets the user neither add nor delete rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelbeTia
{
    /// <summary>
    /// Zeigt die Song-Datenbank als Tabelle an (Settings > Show Table).
    /// </summary>
    public class FormTableView : Form
    {
        public FormTableView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zeigt das übergebene DataTable im Grid an.
        /// </summary>
        /// <param name="oTable">Die anzuzeigende Tabelle.</param>
        public void SetTable(DataTable oTable)
        {
            // Binding replaces whatever table was shown before, and the grid builds its columns
            // from the table's columns.
            dataGridViewTable.DataSource = oTable;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridViewTable;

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
            this.dataGridViewTable = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTable)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTable
            // 
            this.dataGridViewTable.AllowUserToAddRows = false;
            this.dataGridViewTable.AllowUserToDeleteRows = false;
            this.dataGridViewTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTable.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTable.Name = "dataGridViewTable";
            this.dataGridViewTable.ReadOnly = true;
            this.dataGridViewTable.Size = new System.Drawing.Size(784, 462);
            this.dataGridViewTable.TabIndex = 0;
            // 
            // FormTableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.dataGridViewTable);
            this.Name = "FormTableView";
            this.Text = "X-Play™    -    Table View";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTable)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
