/*
 * A small fixed window holding one progress bar, Teplomer, which is public so that code outside
 * the form can set its value.
 */
using System.Windows.Forms;

namespace Poslani
{
    /// <summary>
    /// Okno s průběhem odesílání
    /// </summary>
    public class FBavic : System.Windows.Forms.Form
    {
        public System.Windows.Forms.ProgressBar Teplomer;

        public FBavic()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Teplomer = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // Teplomer
            // 
            this.Teplomer.Location = new System.Drawing.Point(12, 12);
            this.Teplomer.Name = "Teplomer";
            this.Teplomer.Size = new System.Drawing.Size(300, 23);
            this.Teplomer.TabIndex = 0;
            // 
            // FBavic
            // 
            this.ClientSize = new System.Drawing.Size(324, 47);
            this.Controls.Add(this.Teplomer);
            this.Name = "FBavic";
            this.ShowInTaskbar = false;
            this.Text = "Odesílání";
            this.ResumeLayout(false);
        }
    }
}
