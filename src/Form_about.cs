/*
 * The version-information dialog shows the application's product name and version, filled in after
 * the controls exist. Its OK button returns DialogResult.OK and is the AcceptButton, so a click or
 * Enter closes a modal showing.
 */
using System.Windows.Forms;

namespace ByeNow_Csharp
{
    /// <summary>
    /// バージョン情報 Form
    /// </summary>
    public class Form_about : Form
    {
        private System.Windows.Forms.Label label_product;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Button button_ok;

        private void InitializeComponent()
        {
            this.label_product = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_product
            // 
            this.label_product.AutoSize = true;
            this.label_product.Location = new System.Drawing.Point(20, 20);
            this.label_product.Name = "label_product";
            this.label_product.TabIndex = 0;
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Location = new System.Drawing.Point(20, 45);
            this.label_version.Name = "label_version";
            this.label_version.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_ok.Location = new System.Drawing.Point(95, 80);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            // 
            // Form_about
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 116);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label_product);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_about";
            this.ShowInTaskbar = false;
            this.Text = "ByeNowについて";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Form_about()
        {
            InitializeComponent();

            // AutoSize lets each label widen to fit these texts.
            this.label_product.Text = Application.ProductName;
            this.label_version.Text = "Version " + Application.ProductVersion;
        }
    }
}
