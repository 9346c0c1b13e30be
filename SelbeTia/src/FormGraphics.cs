using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeTia
{
    /// <summary>
    /// Zeichnet die übergebenen Samples (-1..1) als Linie über die Breite des Fensters.
    /// </summary>
    public class FormGraphics : Form
    {
        private float[] fData = new float[0];

        public FormGraphics()
        {
            this.BackColor = Color.Black;
            this.ClientSize = new Size(500, 200);
            this.DoubleBuffered = true;
            this.Text = "X-Play™    -    Spectrum";
        }

        /// <summary>
        /// Übernimmt die Daten und zeichnet das Fenster neu; die Zahl der Kanäle ändert die Linie nicht.
        /// </summary>
        public void SetGraphData(float[] data, int channels)
        {
            fData = data;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (fData.Length < 2)
            {
                return;
            }
            float fMid = this.ClientSize.Height / 2f;
            PointF[] oPoints = new PointF[fData.Length];
            for (int i = 0; i < fData.Length; i++)
            {
                oPoints[i] = new PointF(i * (this.ClientSize.Width - 1) / (float)(fData.Length - 1), fMid - fData[i] * fMid);
            }
            e.Graphics.DrawLines(Pens.Orange, oPoints);
        }
    }
}
