/*
 * Shows a dialog where the user picks which fields to save (serial number, email addresses, page
 * title, website URL) and whether to save in Unicode. Save, by click or by Enter on the Save
 * button, copies every checkbox into the public bool fields, sets DialogResult to OK and closes.
 * Cancel closes without touching those fields, so callers should read them only after an OK
 * result.
 */
using System;
using System.Windows.Forms;

namespace BribeNor
{
    public class SaveOptions : Form
    {
        /// <summary>
        /// These results are written only on a successful save; until then they stay false, or keep
        /// values from an earlier save on the same instance.
        /// </summary>
        public bool email;
        public bool title;
        public bool serial;
        public bool website;
        public bool isUnicode;

        private System.ComponentModel.IContainer components;
        private CheckBox checkBoxSaveEmails;
        private CheckBox checkBoxSaveWebsiteURL;
        private CheckBox checkBoxSaveSr;
        private GroupBox groupBoxSaveOptions;
        private Button buttonSaveEmails;
        private Button buttonCancelEmailOptions;
        private Panel panel1;
        private CheckBox checkBoxTitle;
        private CheckBox checkBoxUnicode;

        public SaveOptions()
        {
            InitializeComponent();
        }

        private void buttonSaveEmails_Click(object sender, EventArgs e)
        {
            // The Unicode box is not part of this test, so ticking only Unicode is refused.
            if (checkBoxTitle.Checked || checkBoxSaveEmails.Checked || checkBoxSaveSr.Checked || checkBoxSaveWebsiteURL.Checked)
            {
                email = checkBoxSaveEmails.Checked;
                website = checkBoxSaveWebsiteURL.Checked;
                serial = checkBoxSaveSr.Checked;
                title = checkBoxTitle.Checked;
                isUnicode = checkBoxUnicode.Checked;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The dialog stays open until a field is checked or Cancel is pressed.
                MessageBox.Show("Please select atleast one option.");
                return;
            }
            Close();
        }

        /// <summary>
        /// This fires for keys pressed while the Save button has focus; only Enter saves.
        /// </summary>
        private void buttonSaveEmails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // Same rule and copying as the Click handler.
            if (checkBoxTitle.Checked || checkBoxSaveEmails.Checked || checkBoxSaveSr.Checked || checkBoxSaveWebsiteURL.Checked)
            {
                email = checkBoxSaveEmails.Checked;
                website = checkBoxSaveWebsiteURL.Checked;
                serial = checkBoxSaveSr.Checked;
                title = checkBoxTitle.Checked;
                isUnicode = checkBoxUnicode.Checked;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Please select atleast one option.");
                return;
            }
            Close();
        }

        private void buttonCancelEmailOptions_Click(object sender, EventArgs e)
        {
            // No field is copied and this code sets no DialogResult.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The email box starts checked, so the dialog opens already passing the at-least-one
        /// check. The Unicode box sits outside the group box, below it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveOptions));
            this.checkBoxSaveEmails = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveWebsiteURL = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveSr = new System.Windows.Forms.CheckBox();
            this.groupBoxSaveOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxTitle = new System.Windows.Forms.CheckBox();
            this.buttonSaveEmails = new System.Windows.Forms.Button();
            this.buttonCancelEmailOptions = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxUnicode = new System.Windows.Forms.CheckBox();
            this.groupBoxSaveOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxSaveEmails
            // 
            this.checkBoxSaveEmails.AutoSize = true;
            this.checkBoxSaveEmails.Checked = true;
            this.checkBoxSaveEmails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSaveEmails.Location = new System.Drawing.Point(14, 55);
            this.checkBoxSaveEmails.Name = "checkBoxSaveEmails";
            this.checkBoxSaveEmails.Size = new System.Drawing.Size(131, 17);
            this.checkBoxSaveEmails.TabIndex = 0;
            this.checkBoxSaveEmails.Text = "Save Email Addresses";
            this.checkBoxSaveEmails.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveWebsiteURL
            // 
            this.checkBoxSaveWebsiteURL.AutoSize = true;
            this.checkBoxSaveWebsiteURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSaveWebsiteURL.Location = new System.Drawing.Point(14, 107);
            this.checkBoxSaveWebsiteURL.Name = "checkBoxSaveWebsiteURL";
            this.checkBoxSaveWebsiteURL.Size = new System.Drawing.Size(118, 17);
            this.checkBoxSaveWebsiteURL.TabIndex = 1;
            this.checkBoxSaveWebsiteURL.Text = "Save Website URL";
            this.checkBoxSaveWebsiteURL.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveSr
            // 
            this.checkBoxSaveSr.AutoSize = true;
            this.checkBoxSaveSr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSaveSr.Location = new System.Drawing.Point(14, 29);
            this.checkBoxSaveSr.Name = "checkBoxSaveSr";
            this.checkBoxSaveSr.Size = new System.Drawing.Size(92, 17);
            this.checkBoxSaveSr.TabIndex = 2;
            this.checkBoxSaveSr.Text = "Serial Number";
            this.checkBoxSaveSr.UseVisualStyleBackColor = true;
            // 
            // groupBoxSaveOptions
            // 
            this.groupBoxSaveOptions.BackColor = System.Drawing.Color.Azure;
            this.groupBoxSaveOptions.Controls.Add(this.checkBoxTitle);
            this.groupBoxSaveOptions.Controls.Add(this.checkBoxSaveWebsiteURL);
            this.groupBoxSaveOptions.Controls.Add(this.checkBoxSaveSr);
            this.groupBoxSaveOptions.Controls.Add(this.checkBoxSaveEmails);
            this.groupBoxSaveOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSaveOptions.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSaveOptions.Name = "groupBoxSaveOptions";
            this.groupBoxSaveOptions.Size = new System.Drawing.Size(239, 136);
            this.groupBoxSaveOptions.TabIndex = 3;
            this.groupBoxSaveOptions.TabStop = false;
            this.groupBoxSaveOptions.Text = "Save Options";
            // 
            // checkBoxTitle
            // 
            this.checkBoxTitle.AutoSize = true;
            this.checkBoxTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTitle.Location = new System.Drawing.Point(14, 81);
            this.checkBoxTitle.Name = "checkBoxTitle";
            this.checkBoxTitle.Size = new System.Drawing.Size(102, 17);
            this.checkBoxTitle.TabIndex = 3;
            this.checkBoxTitle.Text = "Save Page Title";
            this.checkBoxTitle.UseVisualStyleBackColor = true;
            // 
            // buttonSaveEmails
            // 
            this.buttonSaveEmails.Location = new System.Drawing.Point(12, 4);
            this.buttonSaveEmails.Name = "buttonSaveEmails";
            this.buttonSaveEmails.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveEmails.TabIndex = 4;
            this.buttonSaveEmails.Text = "Save Now";
            this.buttonSaveEmails.UseVisualStyleBackColor = true;
            this.buttonSaveEmails.Click += new System.EventHandler(this.buttonSaveEmails_Click);
            this.buttonSaveEmails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSaveEmails_KeyDown);
            // 
            // buttonCancelEmailOptions
            // 
            this.buttonCancelEmailOptions.Location = new System.Drawing.Point(160, 4);
            this.buttonCancelEmailOptions.Name = "buttonCancelEmailOptions";
            this.buttonCancelEmailOptions.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelEmailOptions.TabIndex = 5;
            this.buttonCancelEmailOptions.Text = "Cancel";
            this.buttonCancelEmailOptions.UseVisualStyleBackColor = true;
            this.buttonCancelEmailOptions.Click += new System.EventHandler(this.buttonCancelEmailOptions_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonCancelEmailOptions);
            this.panel1.Controls.Add(this.buttonSaveEmails);
            this.panel1.Location = new System.Drawing.Point(-2, 188);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(252, 28);
            this.panel1.TabIndex = 4;
            // 
            // checkBoxUnicode
            // 
            this.checkBoxUnicode.AutoSize = true;
            this.checkBoxUnicode.Location = new System.Drawing.Point(10, 158);
            this.checkBoxUnicode.Name = "checkBoxUnicode";
            this.checkBoxUnicode.Size = new System.Drawing.Size(226, 17);
            this.checkBoxUnicode.TabIndex = 5;
            this.checkBoxUnicode.Text = "Would you like to save the file in unicode?";
            this.checkBoxUnicode.UseVisualStyleBackColor = true;
            // 
            // SaveOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(245, 217);
            this.Controls.Add(this.checkBoxUnicode);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxSaveOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Options";
            this.groupBoxSaveOptions.ResumeLayout(false);
            this.groupBoxSaveOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
