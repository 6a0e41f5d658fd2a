/*
 * A small modal Windows Forms dialog for viewing and changing the numeric password held in a
 * ColorExpressPassInfo object that the caller passes in. On load it copies the stored string into
 * the text box, and the key filter accepts only digits and control keys. When the dialog closes
 * with OK and the text differs, it writes the new text back into that same object. The caller
 * therefore reads the result from the instance it supplied, not from a return value.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
    public class ColorExpressSecurityDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The caller's object, shared by reference: it is read when the form loads and overwritten
        /// in OnClosing, so the caller sees edits without any copy-back.
        /// </summary>
        private ColorExpressPassInfo _passInfo;

        public ColorExpressSecurityDlg(ColorExpressPassInfo passInfo)
        {
            InitializeComponent();
            _passInfo = passInfo;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(16, 16);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(120, 16);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(160, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.Text = "";
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(160, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // ColorExpressSecurityDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 77);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnCancel,
                                                                          this.btnOK,
                                                                          this.txtPassword,
                                                                          this.lblPassword});
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorExpressSecurityDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Security";
            this.Load += new System.EventHandler(this.ColorExpressSecurityDlg_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void ColorExpressSecurityDlg_Load(object sender, System.EventArgs e)
        {
            // Load runs after the constructor, so _passInfo is already set here; a null passInfo
            // passed to the constructor fails at this line.
            txtPassword.Text = _passInfo.PassStr;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing with Cancel, Escape or the title-bar close gives a result other than OK, so
            // PassStr keeps its old value; a handler that already cancelled the close is also left
            // alone.
            if (e.Cancel == false && this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // check password
                if (_passInfo.PassStr != txtPassword.Text)
                {
                    // new password
                    if (_passInfo.bStarting == false)
                    {
                        MessageBox.Show(this, "Please re-start the application to enable the password.",
                            Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    _passInfo.PassStr = txtPassword.Text;

                }
            }
            base.OnClosing(e);
        }

        private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            // Setting Handled suppresses the keystroke, so a letter such as 'a' never reaches the
            // box while Backspace and other control characters still pass through.
            e.Handled = !(char.IsDigit(ch) || char.IsControl(ch));
        }



    }
}
