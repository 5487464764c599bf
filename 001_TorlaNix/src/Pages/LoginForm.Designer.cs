using System;
using Newtonsoft.Json;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;
using System.Media;

namespace TorlaNix.Pages
{
    partial class LoginForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblPasswordDesc = new System.Windows.Forms.Label();
            this.cmbUsers = new System.Windows.Forms.ComboBox();
            this.lblUserDesc = new System.Windows.Forms.Label();
            this.lblBGroupDesc = new System.Windows.Forms.Label();
            this.cmbBGroups = new System.Windows.Forms.ComboBox();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.lblLangDesc = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // btnSettings
            // 
            this.btnSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnSettings.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnSettings.Location = new System.Drawing.Point(160, 217);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(126, 40);
            this.btnSettings.TabIndex = 22;
            this.btnSettings.Text = "Настройка";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnLogin.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnLogin.Location = new System.Drawing.Point(28, 217);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(126, 40);
            this.btnLogin.TabIndex = 21;
            this.btnLogin.Text = "Вход";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbPassword.Location = new System.Drawing.Point(28, 160);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(126, 26);
            this.tbPassword.TabIndex = 10;
            this.tbPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyDown);
            // 
            // lblPasswordDesc
            // 
            this.lblPasswordDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblPasswordDesc.Location = new System.Drawing.Point(28, 137);
            this.lblPasswordDesc.Name = "lblPasswordDesc";
            this.lblPasswordDesc.Size = new System.Drawing.Size(126, 20);
            this.lblPasswordDesc.Text = "Парола";
            // 
            // cmbUsers
            // 
            this.cmbUsers.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.cmbUsers.Location = new System.Drawing.Point(28, 102);
            this.cmbUsers.Name = "cmbUsers";
            this.cmbUsers.Size = new System.Drawing.Size(258, 26);
            this.cmbUsers.TabIndex = 19;
            this.cmbUsers.SelectedIndexChanged += new System.EventHandler(this.cmbUsers_SelectedIndexChanged);
            // 
            // lblUserDesc
            // 
            this.lblUserDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblUserDesc.Location = new System.Drawing.Point(28, 77);
            this.lblUserDesc.Name = "lblUserDesc";
            this.lblUserDesc.Size = new System.Drawing.Size(258, 21);
            this.lblUserDesc.Text = "Потребител";
            // 
            // lblBGroupDesc
            // 
            this.lblBGroupDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblBGroupDesc.Location = new System.Drawing.Point(28, 17);
            this.lblBGroupDesc.Name = "lblBGroupDesc";
            this.lblBGroupDesc.Size = new System.Drawing.Size(258, 21);
            this.lblBGroupDesc.Text = "Бизнес група";
            // 
            // cmbBGroups
            // 
            this.cmbBGroups.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.cmbBGroups.Location = new System.Drawing.Point(28, 41);
            this.cmbBGroups.Name = "cmbBGroups";
            this.cmbBGroups.Size = new System.Drawing.Size(258, 26);
            this.cmbBGroups.TabIndex = 18;
            this.cmbBGroups.SelectedIndexChanged += new System.EventHandler(this.cmbBGroups_SelectedIndexChanged);
            // 
            // cmbLang
            // 
            this.cmbLang.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.cmbLang.Location = new System.Drawing.Point(160, 160);
            this.cmbLang.Name = "cmbLang";
            this.cmbLang.Size = new System.Drawing.Size(126, 26);
            this.cmbLang.TabIndex = 27;
            this.cmbLang.SelectedIndexChanged += new System.EventHandler(this.cmbLang_SelectedIndexChanged);
            // 
            // lblLangDesc
            // 
            this.lblLangDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblLangDesc.Location = new System.Drawing.Point(160, 137);
            this.lblLangDesc.Name = "lblLangDesc";
            this.lblLangDesc.Size = new System.Drawing.Size(126, 20);
            this.lblLangDesc.Text = "Език";
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbLang);
            this.Controls.Add(this.lblLangDesc);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lblPasswordDesc);
            this.Controls.Add(this.cmbUsers);
            this.Controls.Add(this.lblUserDesc);
            this.Controls.Add(this.lblBGroupDesc);
            this.Controls.Add(this.cmbBGroups);
            this.Name = "LoginForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.Resize += new System.EventHandler(this.LoginForm_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        #region Class Forms

        public Button btnSettings;
        public Button btnLogin;
        public TextBox tbPassword;
        public Label lblPasswordDesc;
        public ComboBox cmbUsers;
        public Label lblUserDesc;
        public Label lblBGroupDesc;
        public ComboBox cmbBGroups;
        public ComboBox cmbLang;
        public Label lblLangDesc;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        #endregion

    }
}
