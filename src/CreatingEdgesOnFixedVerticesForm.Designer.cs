using System.Drawing;
using System.Windows.Forms;

namespace AddingEdgesWithFixedVertices
{
    partial class CreatingEdgesOnFixedVerticesForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 600);
            this.Name = "CreatingEdgesOnFixedVerticesForm";
            this.Text = "CreatingEdges";
            this.ResumeLayout(false);
        }
    }
}
