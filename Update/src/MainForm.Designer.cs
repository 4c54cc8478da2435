public partial class MainForm
{
    private void InitializeComponent()
    {
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.statusLabel = new System.Windows.Forms.Label();
        this.updateButton = new System.Windows.Forms.Button();
        this.updateWorker = new System.ComponentModel.BackgroundWorker();
        this.SuspendLayout();
        // 
        // progressBar
        // 
        this.progressBar.Location = new System.Drawing.Point(12, 12);
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new System.Drawing.Size(360, 23);
        this.progressBar.TabIndex = 0;
        // 
        // statusLabel
        // 
        this.statusLabel.Location = new System.Drawing.Point(12, 44);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new System.Drawing.Size(360, 17);
        this.statusLabel.TabIndex = 1;
        // 
        // updateButton
        // 
        this.updateButton.Location = new System.Drawing.Point(297, 70);
        this.updateButton.Name = "updateButton";
        this.updateButton.Size = new System.Drawing.Size(75, 23);
        this.updateButton.TabIndex = 2;
        this.updateButton.Text = "button1";
        this.updateButton.UseVisualStyleBackColor = true;
        this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
        // 
        // updateWorker
        // 
        this.updateWorker.WorkerReportsProgress = true;
        this.updateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.updateWorker_DoWork);
        this.updateWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.updateWorker_ProgressChanged);
        this.updateWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.updateWorker_RunWorkerCompleted);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(384, 105);
        this.Controls.Add(this.updateButton);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.progressBar);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.ResumeLayout(false);
    }
}
