/*
 * Turns a loaded picture into a PNG or GIF in which one picked colour, and optionally colours near
 * it, become transparent, and shows the result over a chosen test background. bmpOriginal holds
 * the file as loaded, and bmpInput is its 32bpp ARGB copy or its GIF-quantised copy, depending on
 * TargetType. Clicking the input view sets pickedPoint, whose pixel in bmpInput is the colour to
 * remove. UpdateOnInputChange rebuilds bmpInput and then calls UpdateOnParametersChange, which
 * builds the encoded bytes and the decoded bmpResult, and then calls UpdatePreview. Tolerance
 * edits reach that rebuild through a delayed call on a background thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace _2008_10_01_Transparent_Gif_Convertor {
    public partial class frmMain : Form {
        /// <summary>
        /// Quiet time in milliseconds that a tolerance edit must be followed by before the rebuild
        /// runs.
        /// </summary>
        readonly int DelayMs = 750;
        /// <summary>
        /// Stamp of the most recent postponed call; only the thread holding this exact stamp runs
        /// its function.
        /// </summary>
        long LastTimeStamp = long.MinValue;

        Bitmap bmpOriginal = null;
        /// <summary>
        /// Working copy the colour is picked from, so a picked GIF colour is one that is actually
        /// in the quantised palette.
        /// </summary>
        Bitmap bmpInput = null;
        ImageFormat TargetType = ImageFormat.Png;
        int Tolerance = 0;
        Point pickedPoint = Point.Empty;
        /// <summary>
        /// Read from bmpInput at pickedPoint, so it follows both a new click and a change of output
        /// type; it is black while no image is loaded.
        /// </summary>
        Color pickedColor {
            get {
                if (bmpInput == null) return Color.Black;
                return bmpInput.GetPixel(pickedPoint.X, pickedPoint.Y);
            }
        }
        Bitmap bmpResult = null;
        /// <summary>
        /// The exact bytes the Save button writes, so the saved file matches what bmpResult was
        /// decoded from.
        /// </summary>
        byte[] bmpResultBytes = null;
        Color bgColor = Color.Black;

        private static byte[] SaveBitmapAs(Bitmap bmp, ImageFormat imgFormat) {
            //Bitmap bmp should have ARGB pixel format.
            MemoryStream memImage = new MemoryStream();
            bmp.Save(memImage, imgFormat);

            return memImage.ToArray();
        }

        /// <summary>
        /// Tolerance 0 means an exact match. Otherwise every pixel whose red, green and blue
        /// differences add up to at most Tolerance is overwritten with the picked colour, so one
        /// later exact-colour transparency step catches it.
        /// </summary>
        private static Bitmap FilterBitmap(Bitmap bmp, Color pickedColor, int Tolerance) {
            if (Tolerance == 0) return FilterBitmapExact(bmp, pickedColor);

            Bitmap edited = new Bitmap(bmp);
            //Use Lockbit, since GetPixel is insanely slow. compute the stride of the image and overwrite it.
            int width = edited.Width;
            int height = edited.Height;
            int trans = pickedColor.ToArgb();

            //Bitmap bmp should have ARGB pixel format. Otherwise use .ConvertToGif
            BitmapData sourceData = edited.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++) {
                    // The pixel offset is Stride times the row plus 4 bytes per pixel in the 32bpp
                    // layout requested from LockBits.
                    Color c = Color.FromArgb(Marshal.ReadInt32(sourceData.Scan0, sourceData.Stride * y + (x * 4)));
                    // Alpha is ignored. Example: picked (200,100,50) and pixel (205,98,50) give
                    // 5+2+0 = 7, which matches at tolerance 10. Any tolerance of 765 or more
                    // matches every pixel.
                    int Diff = Math.Abs(c.R - pickedColor.R) + Math.Abs(c.G - pickedColor.G) + Math.Abs(c.B - pickedColor.B);
                    if (Diff <= Tolerance) {
                        // Writes the picked colour, not a transparent one; the caller makes it
                        // transparent afterwards.
                        Marshal.WriteInt32(sourceData.Scan0, sourceData.Stride * y + (x * 4), trans);
                    }
                }
            }
            edited.UnlockBits(sourceData);

            return edited;
        }

        private static Bitmap FilterBitmapExact(Bitmap bmp, Color pickedColor) {
            Bitmap edited = new Bitmap(bmp);
            edited.MakeTransparent(pickedColor);
            return edited;
        }

        /// <summary>
        /// Re-encodes the bitmap as GIF and copies the stream byte by byte, marking the first
        /// palette entry equal to color as the transparent index in a Graphic Control Extension. It
        /// returns null if the data does not start with GIF or a sub-block is cut short.
        /// </summary>
        public Bitmap MakeTransparentGif(Bitmap bitmap, Color color) {
            // Find image's background index
            byte r = color.R;
            byte g = color.G;
            byte b = color.B;

            MemoryStream msBitmap = new MemoryStream();
            bitmap.Save(msBitmap, ImageFormat.Gif);

            MemoryStream msResult = new MemoryStream((int)msBitmap.Length);
            int num = 0;
            byte[] byRead = new byte[256];

            // Stays 0 if no palette entry matches the colour.
            byte backgroundIndex = 0;

            msBitmap.Seek(0L, SeekOrigin.Begin);
            num = msBitmap.Read(byRead, 0, 13);
            if (byRead[0] != 'G' || byRead[1] != 'I' || byRead[2] != 'F')
                return null;
            // Turns the version 87a into 89a, since only 89a defines the Graphic Control
            // Extension.
            byRead[4] = (byte)'9';      //GIF89a, for the Graphic Control Extension
            msResult.Write(byRead, 0, 13);

            // Byte 10 is the screen descriptor's packed field; bit 7 flags a global colour table
            // of 2^(n+1) entries, n being the low 3 bits. For example, low bits 7 give 256
            // entries.
            int colors = 0;
            if ((byRead[10] & 0x80) > 0)
                colors = (1 << ((byRead[10] & 0x07) + 1));
            int paletteSize = colors;

            bool bBackgroundFound = false;
            while (colors != 0) {
                msBitmap.Read(byRead, 0, 3);
                if (!bBackgroundFound && (byRead[0] == r) && (byRead[1] == g) && (byRead[2] == b)) {
                    // Entries already read give the index. With 256 entries and a match on the
                    // third read, colors is 254, so the index is 2.
                    backgroundIndex = (byte)(paletteSize - colors);
                    bBackgroundFound = true;
                }
                msResult.Write(byRead, 0, 3);
                colors--;
            }

            bool bGraphicControlExtension = false;

            for (; ; ) {
                msBitmap.Read(byRead, 0, 1);
                if (byRead[0] == 0x2c && !bGraphicControlExtension) {
                    //No Graphic Control Extension came before the image descriptor (libgdiplus writes none): add one.
                    msResult.Write(new byte[] { 0x21, 0xf9, 4, 0x01, 0, 0, backgroundIndex, 0 }, 0, 8);
                }
                msResult.Write(byRead, 0, 1);

                // 0x21 starts an extension. Its label byte and each length-prefixed sub-block are
                // copied until the zero-length terminator, and then the next block is read.
                if (byRead[0] == 0x21) {
					msBitmap.Read(byRead, 0, 1);
					msResult.Write(byRead, 0, 1);

                    bGraphicControlExtension = (byRead[0] == 0xf9);

                    for (; ; ) {
                        msBitmap.Read(byRead, 0, 1);
                        msResult.Write(byRead, 0, 1);

                        if (byRead[0] == 0x00)
                            break;

                        num = byRead[0];
                        if (msBitmap.Read(byRead, 0, num) != num)
                            return null;

                        // In the 4-byte Graphic Control block, bit 0 of the first byte is the
                        // transparency flag and the fourth byte is the transparent index.
                        if (bGraphicControlExtension && num == 4) {
                            byRead[0] |= 0x01;
                            byRead[3] = backgroundIndex;
                        }

                        msResult.Write(byRead, 0, num);
                    }
                    continue;
                }

                // num still holds a nonzero count here, so this copies the image descriptor and
                // everything after it until Read returns 0 at the end of the stream.
                while (num > 0) {
                    num = msBitmap.Read(byRead, 0, 1);
                    msResult.Write(byRead, 0, 1);
                }
                break;

            }

            msBitmap.Close();
            msResult.Flush();
            msResult.Seek(0L, SeekOrigin.Begin);

            // msResult stays open because a GDI+ Bitmap made from a stream reads that stream for
            // as long as the Bitmap lives.
            return new Bitmap(msResult);
        }

        /// <summary>
        /// Redraws any pixel format into a new 32bpp ARGB bitmap of the same pixel size. Passing w
        /// and h to DrawImage stops the source resolution from rescaling it.
        /// </summary>
        private static Bitmap CloneTo32bppArgb(Bitmap bmp) {
            if (bmp == null) return null;

            int w = bmp.Width;
            int h = bmp.Height;

            Bitmap clone = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            Graphics gfxClone = Graphics.FromImage(clone);
            gfxClone.PageUnit = GraphicsUnit.Pixel;
            gfxClone.DrawImage(bmp, 0, 0, w, h);
            gfxClone.Dispose();

            return clone;
        }

        /// <summary>
        /// A GIF round trip through GDI+ reduces the picture to an indexed palette; it is reloaded
        /// from a copy of the bytes.
        /// </summary>
        private static Bitmap ConvertToGif(Bitmap bmp) {
            if (bmp == null) return null;

            Bitmap clone = CloneTo32bppArgb(bmp);

            MemoryStream myStream = new MemoryStream();
            clone.Save(myStream, ImageFormat.Gif);
            return new Bitmap(new MemoryStream(myStream.ToArray()));
        }

        //Update callers
        private void UpdateOnInputChange() {
            // Runs with a null original at form load, which leaves bmpInput null and the views
            // empty.
            bmpInput = TargetType == ImageFormat.Png ? CloneTo32bppArgb(bmpOriginal) : ConvertToGif(bmpOriginal);
            pzvInput.Image = bmpInput;

            UpdateOnParametersChange();
        }

        private void UpdateOnParametersChange() {       //tolerance, pickedColor
            pnlShowInputColor.BackColor = pickedColor;

            if (bmpInput != null) {
                Bitmap img = null;
                // The GIF path filters in ARGB first so that nearby colours are snapped to the
                // picked colour before quantising, and then marks the transparent palette index.
                if (TargetType == ImageFormat.Gif) {
                    Bitmap cloned = CloneTo32bppArgb(bmpInput);
                    //At tolerance 0 the picked pixels keep their colour: MakeTransparentGif marks it.
                    Bitmap filtered = Tolerance == 0 ? cloned : FilterBitmap(cloned, pickedColor, Tolerance);
                    Bitmap gif = ConvertToGif(filtered);
                    img = MakeTransparentGif(gif, pickedColor);
                }
                else {
                    // With tolerance 0, FilterBitmap has already made the colour transparent, and
                    // this second call has nothing left to match.
                    img = FilterBitmap(bmpInput, pickedColor, Tolerance);
                    img.MakeTransparent(pickedColor);
                }
                // bmpResult is decoded from the encoded bytes, so the preview shows the saved
                // output rather than the in-memory image.
                bmpResultBytes = SaveBitmapAs(img, TargetType);
                bmpResult = new Bitmap(new MemoryStream(bmpResultBytes));
            }

            UpdatePreview();
        }

        private void UpdatePreview() {
            pnlBackground.BackColor = bgColor;
            if (bmpResult != null) {
                // The result is drawn over a solid bgColor fill, so transparent areas show the
                // test background.
                Bitmap bmpShow = new Bitmap(bmpResult.Width, bmpResult.Height);
                Graphics gShow = Graphics.FromImage(bmpShow);
                SolidBrush bgBrush = new SolidBrush(bgColor);
                gShow.FillRectangle(bgBrush, 0, 0, bmpResult.Width, bmpResult.Height);
                gShow.DrawImageUnscaled(bmpResult, 0, 0);
                gShow.Dispose();
                bgBrush.Dispose();

                pzvPreview.Image = bmpShow;
            }
        }

        private class PostponeCallDetails {
            public PostponedFuncDelegate function;
            public long TimeStamp;
        }

        private delegate void PostponedFuncDelegate();

        /// <summary>
        /// Runs on a background thread. After the delay it calls back through Invoke on the UI
        /// thread, and only if no newer PostponeCall has replaced its stamp.
        /// </summary>
        private void PostponeCallingThread(Object arguments) {
            PostponeCallDetails details = (PostponeCallDetails)arguments;
            Thread.Sleep(DelayMs);
            if (LastTimeStamp == details.TimeStamp) this.Invoke(details.function);
        }

        /// <summary>
        /// Debounces repeated calls. Example: edits at 0 ms (stamp n) and 300 ms (stamp n+1) wake
        /// at 750 ms, where n no longer matches, and at 1050 ms, where only n+1 runs.
        /// </summary>
        private void PostponeCall(PostponedFuncDelegate function) {
            PostponeCallDetails details = new PostponeCallDetails {
                function = function,
                TimeStamp = Interlocked.Increment(ref LastTimeStamp)
            };
            Thread t = new Thread(PostponeCallingThread);
            t.IsBackground = true;      //Closing the window ends the program without waiting for a postponed update.
            t.Start(details);
        }

        public frmMain() {
            InitializeComponent();
        }

        private void btChooseBgColor_Click(object sender, EventArgs e) {
            if (dlgColor.ShowDialog() == DialogResult.OK) {
                bgColor = dlgColor.Color;
                UpdatePreview();
            }
        }

        private void rbGif_CheckedChanged(object sender, EventArgs e) {
            // The guard skips the rebuild when this type is already active.
            if (TargetType != ImageFormat.Gif) {
                TargetType = ImageFormat.Gif;
                UpdateOnInputChange();
            }
        }

        private void rbPng_CheckedChanged(object sender, EventArgs e) {
            if (TargetType != ImageFormat.Png) {
                TargetType = ImageFormat.Png;
                UpdateOnInputChange();
            }
        }

        [FileIOPermission(SecurityAction.LinkDemand, AllFiles = FileIOPermissionAccess.AllAccess)]
        private void btLoadInput_Click(object sender, EventArgs e) {
            if (dlgOpen.ShowDialog() == DialogResult.OK) {
                Bitmap newlyLoadedImage = null;
                try {
                    newlyLoadedImage = new Bitmap(dlgOpen.FileName);
                }
                catch (Exception exc) {
                    MessageBox.Show("TECHNICAL MESSAGE:" + Environment.NewLine + exc.Message,
                        "Error opening picture", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (newlyLoadedImage != null) {
                    bmpOriginal = newlyLoadedImage;
                    // Resets the pick to the top-left pixel, a point that is always inside the new
                    // image.
                    pickedPoint = Point.Empty;
                    UpdateOnInputChange();

                    // After the rebuild, the radio button is set to match the file extension; if
                    // that changes the type, its handler rebuilds again.
                    string fileName = dlgOpen.FileName.ToLowerInvariant().TrimEnd();
                    if (fileName.EndsWith(".gif")) {
                        rbGif.Checked = true;
                    }
                    else {
                        rbPng.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// bmpResult is only null until a first image has been processed.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e) {
            if (bmpResult == null) {
                MessageBox.Show("Nothing to save", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The lower-cased name of the ImageFormat gives the default extension.
            dlgSave.DefaultExt = TargetType.ToString().ToLowerInvariant();
            if (TargetType == ImageFormat.Gif) {
                dlgSave.Filter = "Graphics Interchange Format|*.gif";
            }
            else {
                dlgSave.Filter = "W3C Portable Network Graphics|*.png";
            }
            if (dlgSave.ShowDialog() == DialogResult.OK) {
                try {
                    File.WriteAllBytes(dlgSave.FileName, bmpResultBytes);
                }
                catch (Exception exc) {
                    MessageBox.Show("TECHNICAL MESSAGE:" + Environment.NewLine + exc.Message,
                        "Error saving picture", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void pzvInput_MouseDownPicture(object sender, MouseEventArgs e) {
            // Clicks before any image is loaded are ignored, so pickedPoint only changes while a
            // picture exists.
            if (bmpInput == null) return;

            pickedPoint = e.Location;
            UpdateOnParametersChange();
        }

        private void frmMain_Load(object sender, EventArgs e) {
            UpdateOnInputChange();
        }

        private void nudTolerance_ValueChanged(object sender, EventArgs e) {
            Tolerance = (int)nudTolerance.Value;
            // Each rebuild reprocesses every pixel, so rapid spinner changes are merged into one
            // delayed update.
            PostponeCall(UpdateOnParametersChange);
        }
    }
}
