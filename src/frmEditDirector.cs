/*
 * Lets the user pick a time point (hour, minute, second, millisecond) and a camera number, bounded
 * by a caller-supplied maximum and minimum in milliseconds. The caller fills the public fields
 * before showing the form. Load splits m_nTime and m_nMaximum into parts and fills the hour,
 * minute, second and camera lists from them. On OK, btnOK_Click rebuilds a millisecond total and
 * rejects it if it falls outside m_nMinimum..m_nMaximum; otherwise it writes m_nTime and m_nCam
 * back and closes with DialogResult.OK. The combos and buttons are drawn by hand for a dark theme,
 * and flags set in Load steer the label colors in the Paint handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MViewWin
{
    public partial class frmEditDirector : Form
    {
        /// <summary>
        /// Gray given to a time-unit label once Load finds that unit unusable for the current
        /// maximum.
        /// </summary>
        Color m_clrDisabled = Color.FromArgb(128, 128, 128);
        /// <summary>
        /// Set true in Load when the maximum is under one minute; LblMinute_Paint reads it to gray
        /// the minute label.
        /// </summary>
        bool m_bMinDisabled = false;
        /// <summary>
        /// Set true in Load when the maximum is under one hour; LblHr_Paint reads it to gray the
        /// hour label.
        /// </summary>
        bool m_bHrDisabled = false;
        bool m_bSecDisabled = false;

        /// <summary>
        /// Maximum time in millisecond
        /// </summary>
        public Int64 m_nMaximum;
        /// <summary>
        /// Minimum time in millisecond
        /// </summary>
        public Int64 m_nMinimum;
        /// <summary>
        /// Time in millisecond
        /// </summary>
        public Int64 m_nTime;
        /// <summary>
        /// Camera id
        /// </summary>
        public int m_nCam;
        /// <summary>
        /// Max camera id
        /// </summary>
        public int m_nCamMax;

        /// <summary>
        /// True = edit, False = insert
        /// </summary>
        public bool m_bEdit = true;

        /// <summary>
        /// Switching the four combos to OwnerDrawFixed is what makes their DrawItem events fire, so
        /// DrawCombo paints every item. The label Paint hooks let the disabled flags recolor the
        /// hour, minute and second labels.
        /// </summary>
        public frmEditDirector()
        {
            InitializeComponent();
            comboHr.DrawMode = DrawMode.OwnerDrawFixed;
            comboMin.DrawMode = DrawMode.OwnerDrawFixed;
            comboSec.DrawMode = DrawMode.OwnerDrawFixed;
            comboCamera.DrawMode = DrawMode.OwnerDrawFixed;
            comboHr.DrawItem += ComboHr_DrawItem;
            comboMin.DrawItem += ComboMin_DrawItem;
            comboSec.DrawItem += ComboSec_DrawItem;
            comboCamera.DrawItem += ComboCamera_DrawItem;
            lblHr.Paint += LblHr_Paint;
            lblMinute.Paint += LblMinute_Paint;
            lblSecond.Paint += LblSecond_Paint;

            m_bMinDisabled = false;
            m_bHrDisabled = false;
            m_bSecDisabled = false;
            m_bEdit = true;
        }

        private void LblSecond_Paint(object sender, PaintEventArgs e)
        {
            // ForeColor is reassigned on every paint, so a flag changed in Load shows the next
            // time the label repaints; 220,220,220 is the normal text gray.
            lblSecond.ForeColor = m_bSecDisabled ? m_clrDisabled : Color.FromArgb(220, 220, 220);
        }

        private void LblHr_Paint(object sender, PaintEventArgs e)
        {
            lblHr.ForeColor = m_bHrDisabled ? m_clrDisabled : Color.FromArgb(220, 220, 220);
        }

        private void LblMinute_Paint(object sender, PaintEventArgs e)
        {
            lblMinute.ForeColor = m_bMinDisabled ? m_clrDisabled : Color.FromArgb(220, 220, 220);
        }

        /// <summary>
        /// Shared DrawItem body for all four combos. A selected row gets a CornflowerBlue fill and
        /// other rows the default background, then the item's ToString text is drawn in light gray,
        /// 2 pixels in from the left.
        /// </summary>
        void DrawCombo(object sender, DrawItemEventArgs e)
        {
            if (sender == null) return;
            ComboBox cb = (ComboBox)sender;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.CornflowerBlue, e.Bounds);
            }
            else
            {
                e.DrawBackground();
            }
            // Index is -1 when there is no item to draw, for example in an empty combo, so only
            // the background is painted.
            if (e.Index > -1)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(224, 224, 224)))
                    e.Graphics.DrawString(cb.Items[e.Index].ToString(), cb.Font, brush, e.Bounds.X + 2, e.Bounds.Y);
            }
        }

        private void ComboCamera_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(sender, e);
        }

        private void ComboSec_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(sender, e);
        }

        private void ComboMin_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(sender, e);
        }

        private void ComboHr_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawCombo(sender, e);
        }

        /// <summary>
        /// Reads the public fields, so the caller must set m_nTime, m_nMaximum, m_nCam and
        /// m_nCamMax before the form loads.
        /// </summary>
        private void frmEditDirector_Load(object sender, EventArgs e)
        {
            if (!m_bEdit)
            {
                Text = "Insert switch point";
            }
            int ntmpHr = 0;
            int ntmpMin = 0;
            int ntmpSec = 0;
            int ntmpMs = 0;
            // GetTimes fills the four ref values, which are used below as the hour, minute, second
            // and millisecond parts of the time being edited.
            MiscFunctions.GetTimes(m_nTime, ref ntmpHr, ref ntmpMin, ref ntmpSec, ref ntmpMs);
            int ntmpMaxHr = 0;
            int ntmpMaxMin = 0;
            int ntmpMaxSec = 0;
            int ntmpMaxMs = 0;
            MiscFunctions.GetTimes(m_nMaximum, ref ntmpMaxHr, ref ntmpMaxMin, ref ntmpMaxSec, ref ntmpMaxMs);

            lblMaximum.Text = string.Format("Video duration: {0}hr {1}min {2}sec {3}ms", ntmpMaxHr, ntmpMaxMin, ntmpMaxSec, ntmpMaxMs);
            lblMinimum.Text = string.Empty;

            // Set combox
            Int64 ntotalMin = m_nMaximum / 60000;
            // Whole minutes and whole seconds in the full duration; for example, 150000 ms gives 2
            // and 150.
            Int64 ntotalSec = m_nMaximum / 1000;
            
            // Populate camera combox
            for (int nx = 1; nx <= m_nCamMax; nx++)
            {
                comboCamera.Items.Add(nx);
            }
            // Items hold 1..m_nCamMax, so camera id N sits at index N-1, and m_nCam must lie in
            // that range for a camera to be selected.
            comboCamera.SelectedIndex = m_nCam - 1;    // camera id is start at member 1

            // Under one hour, the hour list is locked to a single 0. Under one minute, the minute
            // list is locked the same way, and under one second the second list gets only 0.
            if (ntmpMaxHr < 1)
            {
                m_bHrDisabled = true;
                comboHr.Enabled = false;
                comboHr.Items.Add("0");
                comboHr.SelectedIndex = 0;

                if (ntotalMin < 1)
                {
                    m_bMinDisabled = true;
                    comboMin.Enabled = false;
                    comboMin.Items.Add("0");
                    comboMin.SelectedIndex = 0;
                    if (ntotalSec < 1)
                    {
                        comboSec.Items.Add("0");
                        comboSec.SelectedIndex = 0;
                    }
                }
            }
            // The hour list runs from 0 to the maximum hour, so a 2 hr maximum offers 0, 1 and 2.
            if (ntmpMaxHr > 0)
            {
                for (int nx = 0; nx <= ntmpMaxHr; nx++)
                {
                    comboHr.Items.Add(nx);
                }
                if (ntmpHr <= comboHr.Items.Count)
                {
                    comboHr.SelectedIndex = ntmpHr;
                }
                else
                {
                    comboHr.SelectedIndex = 0;
                }
            }
            if (ntotalMin > 0)
            {
                // Minutes cap at 59 once the duration reaches an hour, because higher values are
                // covered by the hour list; with 150000 ms the list is 0..2.
                if (ntotalMin > 59)
                {
                    ntotalMin = 59;
                }
                for (int nx = 0; nx <= ntotalMin; nx++)
                {
                    comboMin.Items.Add(nx);
                }
                if (ntmpMin <= comboMin.Items.Count)
                {
                    comboMin.SelectedIndex = ntmpMin;
                }
                else
                {
                    comboMin.SelectedIndex = 0;
                }
            }
            if (ntotalSec > 0)
            {
                // With 150000 ms, ntotalSec is 150 and is capped to 59, giving 0..59; with 30000
                // ms the list is 0..30.
                if (ntotalSec > 59)
                {
                    ntotalSec = 59;
                }
                for (int nx = 0; nx <= ntotalSec; nx++)
                {
                    comboSec.Items.Add(nx);
                }
                if (ntmpSec <= comboSec.Items.Count)
                {
                    comboSec.SelectedIndex = ntmpSec;
                }
                else
                {
                    comboSec.SelectedIndex = 0;
                }
            }
            // The designer limits numMS to 0..999.
            numMS.Value = ntmpMs;
        }

        /// <summary>
        /// Pressing Enter also lands here, because btnOK is the form's AcceptButton. DialogResult
        /// is set only after both range checks pass, so a rejected time leaves the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int.TryParse(comboHr.Items[comboHr.SelectedIndex].ToString(), out int ntmpHr);
            int.TryParse(comboMin.Items[comboMin.SelectedIndex].ToString(), out int ntmpMin);
            int.TryParse(comboSec.Items[comboSec.SelectedIndex].ToString(), out int ntmpSec);
            int ntmpMs = (int)numMS.Value;
            // Rebuilds milliseconds from the parts: 1 hr 2 min 3 sec 4 ms gives
            // (3600+120+3)*1000+4 = 3723004.
            int ntmpTotal = ((ntmpHr * 3600) + (ntmpMin * 60) + ntmpSec) * 1000 + ntmpMs;

            if (ntmpTotal > m_nMaximum)
            {
                MiscFunctions.ShowMessage(this, "Info", "Selected time is over the video duration.", MessageBoxButtons.OK, null, false);
                return;
            }
            if (ntmpTotal < m_nMinimum)
            {
                MiscFunctions.ShowMessage(this, "Info", "Selected time is below minimum", MessageBoxButtons.OK, null, false);
                return;
            }

            // Camera items are ints, so parsing their text yields the chosen camera id.
            int.TryParse(comboCamera.Items[comboCamera.SelectedIndex].ToString(), out m_nCam);
            m_nTime = ntmpTotal;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Both buttons are flat with a zero border size, so this draws a 1-pixel light outline
        /// just inside the button's bounds.
        /// </summary>
        private void btnCancel_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }

        private void btnOK_Paint(object sender, PaintEventArgs e)
        {
            Button b = (Button)sender;
            Pen p = new Pen(Color.FromArgb(220, 220, 220));
            e.Graphics.DrawRectangle(p, 0, 0, b.Width - 1, b.Height - 1);
            p.Dispose();
        }
    }
}
