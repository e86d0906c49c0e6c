// Stand-in for Microsoft.Ink (the Tablet PC pen device): an InkOverlay collects strokes from the
// mouse on the control it is attached to and draws them there; Ink keeps the strokes and saves them
// as bytes. Ink.Load keeps bytes it cannot read (ink saved by the real pen device) and Save hands
// them back unchanged, so stored ink round-trips; ink drawn here is saved in this stand-in's own
// format (a header, then each stroke's points).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    public enum CollectionMode { InkOnly = 0, GestureOnly = 1, InkAndGesture = 2 }
    public enum PersistenceFormat { InkSerializedFormat = 0 }
    public enum CompressionMode { Default = 0, Maximum = 1, NoCompression = 2 }

    public class Stroke
    {
        internal Stroke(Point[] points) { Points = points; }

        internal Point[] Points { get; private set; }

        public Point[] GetPoints() { return (Point[])Points.Clone(); }
    }

    public class Strokes : IEnumerable
    {
        internal readonly List<Stroke> List = new List<Stroke>();

        public int Count { get { return List.Count; } }
        public Stroke this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class Ink
    {
        private static readonly byte[] Header = { (byte)'R', (byte)'I', (byte)'N', (byte)'K', 1 };
        private readonly Strokes strokes = new Strokes();
        private byte[] unreadData;

        internal event EventHandler StrokesDeleted;

        public Strokes Strokes { get { return strokes; } }

        internal void AddStroke(Point[] points)
        {
            unreadData = null;
            strokes.List.Add(new Stroke(points));
        }

        public void DeleteStrokes()
        {
            unreadData = null;
            strokes.List.Clear();
            if (StrokesDeleted != null) StrokesDeleted(this, EventArgs.Empty);
        }

        public byte[] Save(PersistenceFormat p, CompressionMode c)
        {
            if (unreadData != null) return (byte[])unreadData.Clone();
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write(Header);
                w.Write(strokes.Count);
                foreach (Stroke s in strokes.List)
                {
                    w.Write(s.Points.Length);
                    foreach (Point pt in s.Points) { w.Write(pt.X); w.Write(pt.Y); }
                }
                w.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>Loads saved ink into this (empty) ink object.</summary>
        public void Load(byte[] inkdata)
        {
            if (strokes.Count > 0 || unreadData != null)
                throw new InvalidOperationException("Ink can only be loaded into an empty ink object.");
            if (inkdata == null || inkdata.Length < Header.Length || !HasHeader(inkdata))
            {
                unreadData = inkdata == null ? null : (byte[])inkdata.Clone();
                return;
            }
            using (BinaryReader r = new BinaryReader(new MemoryStream(inkdata, Header.Length, inkdata.Length - Header.Length)))
            {
                int n = r.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    Point[] pts = new Point[r.ReadInt32()];
                    for (int k = 0; k < pts.Length; k++) pts[k] = new Point(r.ReadInt32(), r.ReadInt32());
                    strokes.List.Add(new Stroke(pts));
                }
            }
        }

        private static bool HasHeader(byte[] data)
        {
            for (int i = 0; i < Header.Length; i++)
                if (data[i] != Header[i]) return false;
            return true;
        }
    }

    /// <summary>Draws strokes on a Graphics through its view transform and scale.</summary>
    public class Renderer
    {
        private Matrix view = new Matrix();

        public void SetViewTransform(Matrix viewTransform) { view = viewTransform.Clone(); }

        public void Scale(float scaleX, float scaleY) { view.Scale(scaleX, scaleY, MatrixOrder.Append); }

        internal Matrix ViewMatrix() { return view.Clone(); }

        public void Draw(Graphics g, Strokes strokes)
        {
            // Every stroke is drawn with one fixed black pen two pixels wide, whereas
            // Microsoft.Ink draws each stroke with that stroke's own drawing attributes.
            using (Pen pen = new Pen(Color.Black, 2f))
                foreach (Stroke s in strokes)
                {
                    if (s.Points.Length == 0) continue;
                    Point[] pts = (Point[])s.Points.Clone();
                    view.TransformPoints(pts);
                    if (pts.Length == 1) g.FillRectangle(Brushes.Black, pts[0].X, pts[0].Y, 2, 2);
                    else g.DrawLines(pen, pts);
                }
        }
    }

    public class InkCollectorStrokeEventArgs : EventArgs
    {
        public InkCollectorStrokeEventArgs(Stroke stroke) { Stroke = stroke; }

        public Stroke Stroke { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);
    public delegate void InkOverlayStrokesDeletedEventHandler(object sender, EventArgs e);

    /// <summary>Collects ink from the mouse over the attached control while enabled, and draws the
    /// ink on top of the control. While it collects, the mouse's buttons go to the ink and not to
    /// the control, as a pen's do.</summary>
    public class InkOverlay : IDisposable, IMessageFilter
    {
        private readonly Control attachedControl;
        private readonly Renderer renderer = new Renderer();
        private Ink ink;
        private List<Point> current;

        /// <summary>
        /// useMouseForInput is ignored and the mouse always collects ink here, whereas
        /// Microsoft.Ink takes mouse input only when it is true.
        /// </summary>
        public InkOverlay(Control attachedControl, bool useMouseForInput)
        {
            this.attachedControl = attachedControl;
            Ink = new Ink();
            attachedControl.MouseDown += OnMouseDown;
            attachedControl.MouseMove += OnMouseMove;
            attachedControl.MouseUp += OnMouseUp;
            attachedControl.Paint += OnPaint;
            Application.AddMessageFilter(this);
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;
            if (!Enabled || CollectionMode == CollectionMode.GestureOnly || m.Msg < WM_MOUSEMOVE || m.Msg > WM_LBUTTONUP
                || !attachedControl.IsHandleCreated || m.HWnd != attachedControl.Handle || (m.Msg == WM_MOUSEMOVE && current == null))
                return false;
            long at = m.LParam.ToInt64();
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (short)(at & 0xffff), (short)((at >> 16) & 0xffff), 0);
            if (m.Msg == WM_LBUTTONDOWN) OnMouseDown(attachedControl, e);
            else if (m.Msg == WM_MOUSEMOVE) OnMouseMove(attachedControl, e);
            else OnMouseUp(attachedControl, e);
            return true;
        }

        public event InkCollectorStrokeEventHandler Stroke;
        public event InkOverlayStrokesDeletedEventHandler StrokesDeleted;

        public CollectionMode CollectionMode { get; set; }
        public bool Enabled { get; set; }
        public Control AttachedControl { get { return attachedControl; } }
        public Renderer Renderer { get { return renderer; } }

        public Ink Ink
        {
            get { return ink; }
            set
            {
                if (Enabled) throw new InvalidOperationException("The ink can't be replaced while the overlay is enabled.");
                if (ink != null) ink.StrokesDeleted -= OnInkStrokesDeleted;
                ink = value;
                ink.StrokesDeleted += OnInkStrokesDeleted;
                attachedControl.Invalidate();
            }
        }

        private void OnInkStrokesDeleted(object sender, EventArgs e)
        {
            attachedControl.Invalidate();
            if (StrokesDeleted != null) StrokesDeleted(this, EventArgs.Empty);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (Enabled && CollectionMode != CollectionMode.GestureOnly && e.Button == MouseButtons.Left)
                current = new List<Point> { e.Location };
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (current == null) return;
            current.Add(e.Location);
            attachedControl.Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (current == null) return;
            Point[] pts = current.ToArray();
            current = null;
            // Strokes are kept in ink space: the renderer's transform is taken back off.
            using (Matrix inverse = renderer.ViewMatrix())
            {
                // Ink space here is the control's pixels with the view transform undone, whereas
                // Microsoft.Ink measures ink space in HIMETRIC units (0.01 mm), so stored points
                // differ in scale from real ink.
                if (inverse.IsInvertible) { inverse.Invert(); inverse.TransformPoints(pts); }
            }
            ink.AddStroke(pts);
            InkCollectorStrokeEventArgs args = new InkCollectorStrokeEventArgs(ink.Strokes[ink.Strokes.Count - 1]);
            if (Stroke != null) Stroke(this, args);
            if (args.Cancel) ink.Strokes.List.RemoveAt(ink.Strokes.Count - 1);
            attachedControl.Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            renderer.Draw(e.Graphics, ink.Strokes);
            if (current != null && current.Count > 1)
                e.Graphics.DrawLines(Pens.Black, current.ToArray());
        }

        public void Dispose()
        {
            attachedControl.MouseDown -= OnMouseDown;
            attachedControl.MouseMove -= OnMouseMove;
            attachedControl.MouseUp -= OnMouseUp;
            attachedControl.Paint -= OnPaint;
            Application.RemoveMessageFilter(this);
        }
    }
}
