/*
 * Collects email substrings in a modal dialog; after ShowDialog returns OK, the caller reads them
 * through RunTimeFilters. Because the box accepts Return, Enter adds a new line while the box has
 * focus instead of pressing OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BribeNor
{
    /// <summary>
    /// Dialog where the user types substrings, one per line. ShowDialog returns OK on OK; grid rows
    /// whose email contains any of them are then removed by the caller.
    /// </summary>
    public class EmailFilters : Form
    {
        private TextBox textBoxFilters;
        private Label labelFilters;
        private Button buttonOK;
        private Button buttonCancel;

        public EmailFilters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The typed lines, trimmed, lowercased (the caller lowercases emails) and without empties.
        /// </summary>
        public List<string> RunTimeFilters()
        {
            // Lines that are only whitespace are dropped after trimming, so the lines " Spam.com "
            // and " " yield just "spam.com".
            return textBoxFilters.Lines.Select(s => s.Trim().ToLower()).Where(s => s != "").ToList();
        }

        private void InitializeComponent()
        {
            this.textBoxFilters = new System.Windows.Forms.TextBox();
            this.labelFilters = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFilters
            // 
            this.labelFilters.AutoSize = true;
            this.labelFilters.Location = new System.Drawing.Point(12, 9);
            this.labelFilters.Name = "labelFilters";
            this.labelFilters.Text = "Remove emails containing (one per line):";
            // 
            // textBoxFilters
            // 
            this.textBoxFilters.AcceptsReturn = true;
            this.textBoxFilters.Location = new System.Drawing.Point(12, 28);
            this.textBoxFilters.Multiline = true;
            this.textBoxFilters.Name = "textBoxFilters";
            this.textBoxFilters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxFilters.Size = new System.Drawing.Size(260, 150);
            this.textBoxFilters.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(116, 188);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(197, 188);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EmailFilters
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 223);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxFilters);
            this.Controls.Add(this.labelFilters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailFilters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Filters";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
