/*
 * Custom-painted viewer for a text file that may keep growing. Setting Filename resets the line
 * index. RefreshTotalLines scans the bytes from indexedLength to the end of the file, recording
 * the offset after each newline byte in lineOffsets, then resizes the scroll bar. OnPaint reopens
 * the file and reads each visible line's bytes between consecutive offsets. The scroll bar's Value
 * is the index of the first line drawn; wheel, resize and scroll-bar handling only move that index
 * and repaint. Nothing is drawn until a caller has run RefreshTotalLines after setting Filename,
 * and callers must run it again whenever the file may have grown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Shows the lines of a text file without loading it whole: RefreshTotalLines indexes where
    /// each line starts, reading only what was appended since the last call, and painting reads
    /// just the visible lines. The file is opened shared, so a writer may keep it open.
    /// </summary>
    public class VirtualTextFileViewer : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.VScrollBar vScrollBar;

        private string filename;
        /// <summary>
        /// Byte offset of the start of each line; the last entry is where the next line begins.
        /// </summary>
        private List<long> lineOffsets = new List<long>();
        /// <summary>
        /// Number of bytes already scanned; the next RefreshTotalLines resumes reading at this
        /// offset.
        /// </summary>
        private long indexedLength;
        /// <summary>
        /// Line count from the last RefreshTotalLines; stays 0 until that runs.
        /// </summary>
        private long totalLines;

        public VirtualTextFileViewer()
        {
            InitializeComponent();
            // All drawing is done in OnPaint with double buffering; ResizeRedraw repaints the
            // whole control on resize, because the number of visible lines changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// The file shown; null shows nothing. Lines are counted by RefreshTotalLines.
        /// </summary>
        public string Filename
        {
            get { return this.filename; }
            set
            {
                this.filename = value;
                this.lineOffsets.Clear();
                // Seeds the index with offset 0, the start of the first line, which
                // RefreshTotalLines and OnPaint rely on being present.
                this.lineOffsets.Add(0);
                this.indexedLength = 0;
                this.totalLines = 0;
                this.UpdateScrollBar();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Indexes the lines appended since the last call and returns the number of lines; a last
        /// line without a line break counts. A file that shrank is indexed again from its start.
        /// </summary>
        public long RefreshTotalLines()
        {
            if (this.filename == null)
            {
                return 0;
            }

            // Opened with ReadWrite and Delete sharing, so another process may go on writing to
            // the file, or delete it, meanwhile; a missing file throws here.
            using (FileStream fs = new FileStream(this.filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                // A file shorter than what was already scanned has been truncated or replaced, so
                // the old offsets no longer fit and scanning restarts from byte 0.
                if (fs.Length < this.indexedLength)
                {
                    this.lineOffsets.Clear();
                    this.lineOffsets.Add(0);
                    this.indexedLength = 0;
                }

                fs.Seek(this.indexedLength, SeekOrigin.Begin);
                byte[] buffer = new byte[65536];
                int read;
                // Only '\n' bytes end lines, so LF and CRLF files split the same way; a '\r' alone
                // ends nothing.
                while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < read; i++)
                    {
                        if (buffer[i] == '\n')
                        {
                            // Records the byte just after the newline; e.g. a '\n' at index 9 of a
                            // chunk that starts at byte 65536 records 65546.
                            this.lineOffsets.Add(this.indexedLength + i + 1);
                        }
                    }
                    this.indexedLength += read;
                }
            }

            long lastStart = this.lineOffsets[this.lineOffsets.Count - 1];
            // If the last offset equals the scanned length, the file ends with a newline or is
            // empty, and that entry starts no line. E.g. "a\nb\n" gives offsets 0, 2, 4 and length
            // 4, so 2 lines; "a\nb" gives 0, 2 and length 3, also 2 lines; an empty file gives 0
            // lines.
            this.totalLines = this.lineOffsets.Count - ((lastStart < this.indexedLength) ? 0 : 1);
            this.UpdateScrollBar();
            this.Invalidate();
            return this.totalLines;
        }

        /// <summary>
        /// Scrolls so that the last line is at the bottom of the view.
        /// </summary>
        public void ScrollToEnd()
        {
            this.vScrollBar.Value = Math.Max(this.vScrollBar.Minimum, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1);
            this.Invalidate();
        }

        private int VisibleLines
        {
            // Counts whole lines that fit in the client height, never fewer than 1; e.g. 200 px
            // with a 15 px font gives 13.
            get { return Math.Max(1, this.ClientSize.Height / this.Font.Height); }
        }

        private void UpdateScrollBar()
        {
            // Capped below int.MaxValue because the scroll bar works in int.
            int total = (int)Math.Min(this.totalLines, int.MaxValue - 1);
            this.vScrollBar.LargeChange = this.VisibleLines;
            // Maximum is the last line index, so Value ranges over line indices; 100 lines give
            // 99, and no lines give 0.
            this.vScrollBar.Maximum = Math.Max(0, total - 1);
            this.vScrollBar.Enabled = total > this.VisibleLines;
            // After a shrink or resize, Value can lie beyond the last full page; snapping to the
            // end keeps the bottom line in view.
            if (this.vScrollBar.Value > Math.Max(0, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1))
            {
                this.ScrollToEnd();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The scroll bar is null until InitializeComponent creates it, so a resize before then
            // is ignored.
            if (this.vScrollBar != null)
            {
                this.UpdateScrollBar();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int max = Math.Max(0, this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1);
            // A standard wheel notch has a Delta of 120 and moves 3 lines, and wheeling up
            // (positive Delta) lowers Value; e.g. Value 10 with Delta 120 becomes 7. Integer
            // division turns a partial notch of 60 into 0.
            int value = this.vScrollBar.Value - e.Delta / 120 * 3;
            this.vScrollBar.Value = Math.Max(0, Math.Min(max, value));
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nothing is drawn before lines have been counted, or once the file is gone.
            if (this.filename == null || this.totalLines == 0 || !File.Exists(this.filename))
            {
                return;
            }

            int first = this.vScrollBar.Value;
            int last = (int)Math.Min(this.totalLines, first + this.VisibleLines + 1);
            using (FileStream fs = new FileStream(this.filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                for (int line = first; line < last; line++)
                {
                    long start = this.lineOffsets[line];
                    // The next offset ends this line; a last line without a trailing newline ends
                    // at the scanned length.
                    long end = (line + 1 < this.lineOffsets.Count) ? this.lineOffsets[line + 1] : this.indexedLength;
                    // At most 4096 bytes are read per line, so a longer line is drawn cut short.
                    byte[] bytes = new byte[Math.Max(0, Math.Min(end - start, 4096))];
                    fs.Seek(start, SeekOrigin.Begin);
                    int read = fs.Read(bytes, 0, bytes.Length);
                    // Bytes are decoded with Encoding.Default; the line break is trimmed and each
                    // tab becomes four spaces before the text is drawn at row (line - first) times
                    // the font height.
                    string text = Encoding.Default.GetString(bytes, 0, read).TrimEnd('\r', '\n').Replace("\t", "    ");
                    e.Graphics.DrawString(text, this.Font, brush, 2, (line - first) * this.Font.Height);
                }
            }
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #region component designer generated code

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
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Maximum = 0;
            this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
            // 
            // VirtualTextFileViewer
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.vScrollBar);
            this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.Name = "VirtualTextFileViewer";
            this.Size = new System.Drawing.Size(300, 200);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
