namespace PortUsageAnalyzer_CUC
{
    partial class RemoteLoginForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelServerName = new System.Windows.Forms.Label();
            this.labelLoginName = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.textBoxLoginName = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonSignIn = new System.Windows.Forms.Button();
            this.buttonLoadFromBackup = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.Location = new System.Drawing.Point(12, 20);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(70, 13);
            this.labelServerName.TabIndex = 0;
            this.labelServerName.Text = "Server name:";
            // 
            // labelLoginName
            // 
            this.labelLoginName.AutoSize = true;
            this.labelLoginName.Location = new System.Drawing.Point(12, 53);
            this.labelLoginName.Name = "labelLoginName";
            this.labelLoginName.Size = new System.Drawing.Size(65, 13);
            this.labelLoginName.TabIndex = 2;
            this.labelLoginName.Text = "Login name:";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 86);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Password:";
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(100, 17);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(248, 20);
            this.textBoxServerName.TabIndex = 1;
            // 
            // textBoxLoginName
            // 
            this.textBoxLoginName.Location = new System.Drawing.Point(100, 50);
            this.textBoxLoginName.Name = "textBoxLoginName";
            this.textBoxLoginName.Size = new System.Drawing.Size(248, 20);
            this.textBoxLoginName.TabIndex = 3;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(100, 83);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(248, 20);
            this.textBoxPassword.TabIndex = 5;
            // 
            // buttonSignIn
            // 
            this.buttonSignIn.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.ok_24;
            this.buttonSignIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSignIn.Location = new System.Drawing.Point(12, 122);
            this.buttonSignIn.Name = "buttonSignIn";
            this.buttonSignIn.Size = new System.Drawing.Size(101, 36);
            this.buttonSignIn.TabIndex = 6;
            this.buttonSignIn.Text = "&Sign in";
            this.buttonSignIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSignIn.UseVisualStyleBackColor = true;
            this.buttonSignIn.Click += new System.EventHandler(this.ButtonSignIn_Click);
            // 
            // buttonLoadFromBackup
            // 
            this.buttonLoadFromBackup.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.database_down_24;
            this.buttonLoadFromBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLoadFromBackup.Location = new System.Drawing.Point(119, 122);
            this.buttonLoadFromBackup.Name = "buttonLoadFromBackup";
            this.buttonLoadFromBackup.Size = new System.Drawing.Size(122, 36);
            this.buttonLoadFromBackup.TabIndex = 7;
            this.buttonLoadFromBackup.Text = "Load data from &backup";
            this.buttonLoadFromBackup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLoadFromBackup.UseVisualStyleBackColor = true;
            this.buttonLoadFromBackup.Click += new System.EventHandler(this.ButtonLoadFromBackup_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Image = global::PortUsageAnalyzer_CUC.Properties.Resources.door_back_24;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(247, 122);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(101, 36);
            this.buttonExit.TabIndex = 8;
            this.buttonExit.Text = "E&xit       ";
            this.buttonExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // RemoteLoginForm
            // 
            this.AcceptButton = this.buttonSignIn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 172);
            this.Controls.Add(this.labelServerName);
            this.Controls.Add(this.textBoxServerName);
            this.Controls.Add(this.labelLoginName);
            this.Controls.Add(this.textBoxLoginName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonSignIn);
            this.Controls.Add(this.buttonLoadFromBackup);
            this.Controls.Add(this.buttonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteLoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sign in to Connection server";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Label labelLoginName;
        private System.Windows.Forms.Label labelPassword;
        internal System.Windows.Forms.TextBox textBoxServerName;
        internal System.Windows.Forms.TextBox textBoxLoginName;
        internal System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonSignIn;
        private System.Windows.Forms.Button buttonLoadFromBackup;
        private System.Windows.Forms.Button buttonExit;
    }
}
