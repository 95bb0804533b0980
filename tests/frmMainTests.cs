/*
 * Drives the converter form through its private members by reflection, on a 4x4 picture whose
 * columns sit at known RGB distances from pure red. OpenWith loads the picture as the form's load
 * handler would, PressLeft picks a colour through the input view, and SetTolerance changes the
 * tolerance and pumps messages until the result bytes change. AssertResult then decodes those
 * bytes and checks every pixel against the picked colour by summed RGB distance, so each test
 * loads and picks before it asserts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using _2008_10_01_Transparent_Gif_Convertor;
using Jallerix.GUI.Controls;
using Xunit;

namespace TransparentGifConvertor.Tests {
    public class frmMainTests {
        //Columns: black, red, a red 5 away, a red 15 away; the last row is blue.
        static readonly Color[] Columns = { Color.FromArgb(0, 0, 0), Color.FromArgb(255, 0, 0), Color.FromArgb(250, 0, 0), Color.FromArgb(240, 0, 0) };

        /// <summary>
        /// The blue bottom row is 510 or more away from black and every red, so it stays opaque at
        /// the tolerances these tests use.
        /// </summary>
        static Bitmap MakePicture() {
            Bitmap picture = new Bitmap(4, 4, PixelFormat.Format32bppArgb);
            for (int y = 0; y < 4; y++) {
                for (int x = 0; x < 4; x++) {
                    picture.SetPixel(x, y, y == 3 ? Color.FromArgb(0, 0, 255) : Columns[x]);
                }
            }
            return picture;
        }

        /// <summary>
        /// Only instance non-public methods are found, which reaches protected handlers such as
        /// OnMouseDown and the form's private updates; a wrong name makes GetMethod return null, so
        /// Invoke throws a NullReferenceException.
        /// </summary>
        static object Call(object target, string method, params object[] args) {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        static FieldInfo Field(string name) {
            return typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Nested children are searched too; a wrong name gives an empty array, and indexing it
        /// throws.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control {
            return (T)form.Controls.Find(name, true)[0];
        }

        //Opens the form with the picture loaded, as btLoadInput_Click does after its dialog.
        static frmMain OpenWith(Bitmap picture) {
            frmMain form = new frmMain();
            form.Show();
            Field("bmpOriginal").SetValue(form, picture);
            // Point.Empty stands for pixel 0,0, so the black column is the picked colour until a
            // press picks another.
            Field("pickedPoint").SetValue(form, Point.Empty);
            Call(form, "UpdateOnInputChange");
            return form;
        }

        static void PressLeft(PictureZoomView view, int x, int y) {
            // The coordinates are view pixels; the view maps them through its zoom and location
            // before raising MouseDownPicture.
            Call(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        //Sets the tolerance box and waits for the postponed update to come through.
        static void SetTolerance(frmMain form, int tolerance) {
            // The result is compared by reference, so the loop ends once the form stores a new
            // byte array, or after ten seconds; DoEvents lets the postponed update run on this
            // thread.
            object before = Field("bmpResultBytes").GetValue(form);
            Find<NumericUpDown>(form, "nudTolerance").Value = tolerance;
            DateTime end = DateTime.Now.AddSeconds(10);
            while (Field("bmpResultBytes").GetValue(form) == before && DateTime.Now < end) {
                Application.DoEvents();
            }
        }

        static void AssertResult(frmMain form, ImageFormat format, int pickedColumn, int tolerance) {
            byte[] bytes = (byte[])Field("bmpResultBytes").GetValue(form);
            Bitmap result = new Bitmap(new MemoryStream(bytes));
            Assert.Equal(format.Guid, result.RawFormat.Guid);

            //The form's input: for Gif, the picture as the GIF encoder keeps it.
            Bitmap picture = (Bitmap)Field("bmpInput").GetValue(form);
            Color picked = picture.GetPixel(pickedColumn, 0);
            for (int y = 0; y < 4; y++) {
                for (int x = 0; x < 4; x++) {
                    Color c = picture.GetPixel(x, y);
                    Color r = result.GetPixel(x, y);
                    // With red picked at tolerance 10, 250,0,0 is 5 away and must turn
                    // transparent, while 240,0,0 is 15 away and must be kept.
                    bool near = Math.Abs(c.R - picked.R) + Math.Abs(c.G - picked.G) + Math.Abs(c.B - picked.B) <= tolerance;
                    string at = string.Format("pixel {0},{1} with column {2} picked at tolerance {3}", x, y, pickedColumn, tolerance);
                    // Near pixels need only alpha 0; every other pixel must keep the input's exact
                    // ARGB.
                    Assert.True(near ? r.A == 0 : r.ToArgb() == c.ToArgb(), at + " is " + r);
                }
            }
        }

        [Fact]
        public void ProgramStartsWithBothPictureViews() {
            using (frmMain form = new frmMain()) {
                form.Show();
                Assert.True(form.Visible);
                Assert.True(Find<PictureZoomView>(form, "pzvInput").Visible);
                Assert.True(Find<PictureZoomView>(form, "pzvPreview").Visible);
            }
        }

        [Fact]
        public void LeftPressOnZoomedMovedPicturePicksThatPixel() {
            using (frmMain form = OpenWith(MakePicture())) {
                PictureZoomView pzvInput = Find<PictureZoomView>(form, "pzvInput");
                Panel pnlShowInputColor = Find<Panel>(form, "pnlShowInputColor");
                pzvInput.ZoomLevel = 3F;
                pzvInput.ImageLocation = new Point(5, 7);

                // At zoom 3 from 5,7, the view point 10,17 gives floor(5/3)=1 and floor(10/3)=3,
                // which is pixel 1,3.
                PressLeft(pzvInput, 5 + 1 * 3 + 2, 7 + 3 * 3 + 1);      //pixel 1,3: blue
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), pnlShowInputColor.BackColor.ToArgb());

                // x 18 gives floor(13/3)=4, equal to the width, and x 3 gives floor(-2/3)=-1; both
                // presses are dropped, so the panel keeps blue. Truncating instead of flooring
                // would turn -2/3 into 0 and pick black.
                PressLeft(pzvInput, 5 + 4 * 3 + 1, 8);      //right of the picture
                PressLeft(pzvInput, 3, 8);                  //left of it, within one zoomed pixel
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), pnlShowInputColor.BackColor.ToArgb());
            }
        }

        [Fact]
        public void PngResultMakesColorsWithinToleranceTransparent() {
            using (frmMain form = OpenWith(MakePicture())) {
                PressLeft(Find<PictureZoomView>(form, "pzvInput"), 1, 0);
                SetTolerance(form, 10);
                AssertResult(form, ImageFormat.Png, 1, 10);
            }
        }

        [Fact]
        public void GifResultMakesPickedColorTransparent() {
            using (frmMain form = OpenWith(MakePicture())) {
                Find<RadioButton>(form, "rbGif").Checked = true;
                // Tolerance 0 is checked without touching the box, so the test relies on its
                // starting value being 0; at 10, picking black still clears only column 0, because
                // red is 255 away.
                foreach (int tolerance in new[] { 0, 10 }) {
                    if (tolerance > 0) SetTolerance(form, tolerance);
                    foreach (int column in new[] { 0, 1 }) {
                        PressLeft(Find<PictureZoomView>(form, "pzvInput"), column, 0);
                        AssertResult(form, ImageFormat.Gif, column, tolerance);
                    }
                }
                //A 32bpp picture of four colours gets a four-entry palette: black is entry 0.
                Assert.Equal(0, form.MakeTransparentGif(MakePicture(), Color.Black).GetPixel(0, 0).A);
            }
        }

        [Fact]
        public void PreviewShowsResultOverTestingBackground() {
            using (frmMain form = OpenWith(MakePicture())) {
                // The background is set directly and the preview rebuilt; with pixel 0,0 still
                // picked, the black corner shows green while the red at 1,0 stays.
                Field("bgColor").SetValue(form, Color.FromArgb(0, 255, 0));
                Call(form, "UpdatePreview");

                Bitmap preview = (Bitmap)Find<PictureZoomView>(form, "pzvPreview").Image;
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), preview.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), preview.GetPixel(1, 0).ToArgb());
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), Find<Panel>(form, "pnlBackground").BackColor.ToArgb());
            }
        }
    }
}
