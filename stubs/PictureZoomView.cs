// Stand-in for the PictureZoomView control of the maker's own library (Jallerix.GUI.Controls),
// which is not to be had: written anew from its callers in frmMain. It shows a picture scaled by
// ZoomLevel at ImageLocation; the wheel zooms, a right-button drag pans, and a left press over the
// picture raises MouseDownPicture with the point in the picture's own pixels.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jallerix.GUI.Controls {
    public class PictureZoomView : Control {
        Image image = null;
        Point imageLocation = Point.Empty;
        float zoomLevel = 1F;
        Point lastDragPoint = Point.Empty;

        public event MouseEventHandler MouseDownPicture;

        public bool ResetLocationOnLoad { get; set; }

        public Image Image {
            get { return image; }
            set {
                image = value;
                if (ResetLocationOnLoad) imageLocation = Point.Empty;
                Invalidate();
            }
        }

        public Point ImageLocation {
            get { return imageLocation; }
            set {
                imageLocation = value;
                Invalidate();
            }
        }

        public float ZoomLevel {
            get { return zoomLevel; }
            set {
                zoomLevel = value;
                Invalidate();
            }
        }

        public PictureZoomView() {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (image == null) return;

            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.DrawImage(image, imageLocation.X, imageLocation.Y, image.Width * zoomLevel, image.Height * zoomLevel);
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            Focus();        //the wheel goes to the focused control
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            lastDragPoint = e.Location;
            if (e.Button != MouseButtons.Left || image == null) return;

            int x = (int)Math.Floor((e.X - imageLocation.X) / zoomLevel);
            int y = (int)Math.Floor((e.Y - imageLocation.Y) / zoomLevel);
            if (x < 0 || y < 0 || x >= image.Width || y >= image.Height) return;

            if (MouseDownPicture != null) MouseDownPicture(this, new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta));
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Right) return;

            ImageLocation = new Point(imageLocation.X + e.X - lastDragPoint.X, imageLocation.Y + e.Y - lastDragPoint.Y);
            lastDragPoint = e.Location;
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);
            float factor = e.Delta > 0 ? 1.25F : 0.8F;

            //Keep the picture's point under the mouse where it stands.
            imageLocation = new Point(e.X - (int)((e.X - imageLocation.X) * factor), e.Y - (int)((e.Y - imageLocation.Y) * factor));
            ZoomLevel = zoomLevel * factor;
        }
    }
}
