/*
 * Fixed-size About dialog showing the running assembly's name and version. Its one OK button
 * answers both Enter and Escape.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BribeNor
{
    /// <summary>
    /// About box: the program's assembly name and version.
    /// </summary>
    public class About : Form
    {
        private Label labelNameVersion;
        private Button buttonOK;

        public About()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the label written below.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            labelNameVersion.Text = name.Name + Environment.NewLine + "Version " + name.Version;
            Text = "About " + name.Name;
        }

        private void InitializeComponent()
        {
            this.labelNameVersion = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelNameVersion
            // 
            this.labelNameVersion.Location = new System.Drawing.Point(12, 12);
            this.labelNameVersion.Name = "labelNameVersion";
            this.labelNameVersion.Size = new System.Drawing.Size(260, 40);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(197, 60);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelNameVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
