/*
 * A fixed, always-on-top window without a control box or taskbar entry, showing bold centered text
 * in one label that fills it.
 */
using System.Windows.Forms;

namespace ByeNow_Csharp
{
    /// <summary>
    /// 実行直前のお知らせ Form
    /// </summary>
    public class Form_Message : Form
    {
        /// <summary>
        /// Public so the code that shows the window can set its text directly.
        /// </summary>
        public System.Windows.Forms.Label label_message;

        private void InitializeComponent()
        {
            this.label_message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_message
            // 
            this.label_message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_message.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_message.Location = new System.Drawing.Point(0, 0);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(334, 81);
            this.label_message.TabIndex = 0;
            this.label_message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form_Message
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 81);
            this.ControlBox = false;
            this.Controls.Add(this.label_message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_Message";
            this.ShowInTaskbar = false;
            this.Text = "ByeNow";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Form_Message()
        {
            InitializeComponent();
        }
    }
}
