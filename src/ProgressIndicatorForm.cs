/*
 * Shows a resizable tool window with a three-column list, where each reported step becomes one row
 * of name, update type and message. Callers add rows through UpdateStatus and empty the list
 * through Clear. Rows are never edited once added, so the list reads in the order the steps were
 * reported.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers;

namespace SelraNia.Server.ConfigurationManager
{
    /// <summary>
    /// Lists each step of an apply: the panels' Apply, Finish or Error, then the restarts.
    /// </summary>
    public class ProgressIndicatorForm : Form
    {
        private IContainer components;
        private ListView listView1;
        private ColumnHeader colName;
        private ColumnHeader colType;
        private ColumnHeader colMessage;

        public ProgressIndicatorForm()
        {
            InitializeComponent();
        }

        public void UpdateStatus(string name, UpdateType type, string message)
        {
            // A null message becomes an empty cell, so every row always has all three columns
            // filled.
            listView1.Items.Add(new ListViewItem(new string[] { name, type.ToString(), message ?? string.Empty }));
        }

        public void Clear()
        {
            listView1.Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView1 = new ListView();
            this.colName = new ColumnHeader();
            this.colType = new ColumnHeader();
            this.colMessage = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.colName,
            this.colType,
            this.colMessage});
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(484, 211);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 150;
            // 
            // colType
            // 
            this.colType.Text = "Status";
            this.colType.Width = 70;
            // 
            // colMessage
            // 
            this.colMessage.Text = "Message";
            this.colMessage.Width = 240;
            // 
            // ProgressIndicatorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 211);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ProgressIndicatorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Applying Changes";
            this.ResumeLayout(false);
        }
    }
}
