using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Collector
{
    /// <summary>
    /// An off-screen drawing layer: a bitmap with a device context the GDI calls draw on
    /// </summary>
    public class ChartLayer
    {
        private Bitmap bitmap;
        private Graphics graphics;
        private IntPtr layerDC;
        private Size size;

        /// <summary>
        /// Guards bitmap, graphics and layerDC. Size, Invalidate, DrawTo and Dispose release or
        /// replace the DC under this lock, so a handle read from LayerDC without it may stop being
        /// valid.
        /// </summary>
        public readonly object LayerDCLock = new object();

        /// <summary>
        /// The colour that stays see-through when this layer is drawn onto another one
        /// </summary>
        public Color TransparentColor = Color.White;

        /// <summary>
        /// True while nothing has been drawn on the layer since it was cleared
        /// </summary>
        public bool IsEmpty = true;

        public IntPtr Hwnd;

        public ChartLayer(IntPtr hwnd, Size size)
        {
            Hwnd = hwnd;
            // Goes through the Size setter, so the bitmap and DC are built here. A zero width or
            // height leaves LayerDC at IntPtr.Zero.
            Size = size;
        }

        /// <summary>
        /// The device context of the layer's bitmap (IntPtr.Zero while the layer has no size)
        /// </summary>
        public IntPtr LayerDC
        {
            get { return layerDC; }
        }

        /// <summary>
        /// Setting a new size creates a new, cleared bitmap
        /// </summary>
        public Size Size
        {
            get { return size; }
            set
            {
                lock (LayerDCLock)
                {
                    // Releases the old DC before its graphics and bitmap are disposed.
                    ReleaseBitmap();
                    size = value;
                    if (size.Width > 0 && size.Height > 0)
                    {
                        bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                        graphics = Graphics.FromImage(bitmap);
                        // The clear has to come before GetHdc, because Graphics methods cannot be
                        // used while that Graphics has its DC handed out.
                        graphics.Clear(TransparentColor);
                        layerDC = graphics.GetHdc();
                        // the graphics holds the DC for the layer's life: only DrawTo (for its copy) and Dispose release it
                        GC.SuppressFinalize(graphics);
                    }
                    IsEmpty = true;
                }
            }
        }

        /// <summary>
        /// Clears the layer to its transparent colour
        /// </summary>
        public virtual void Invalidate()
        {
            lock (LayerDCLock)
            {
                if (layerDC != IntPtr.Zero)
                {
                    // Uses a temporary Graphics on the DC because the layer's own graphics is
                    // blocked while it holds the DC.
                    using (Graphics g = Graphics.FromHdc(layerDC))
                        g.Clear(TransparentColor);
                }
                IsEmpty = true;
            }
        }

        /// <summary>
        /// Draws this layer onto another device context at the offset; with transparent set,
        /// the pixels of the transparent colour leave what is under them
        /// </summary>
        public void Refresher(IntPtr destDC, Point offset, bool transparent)
        {
            if (destDC == IntPtr.Zero)
                return;

            using (Graphics g = Graphics.FromHdc(destDC))
            {
                // The offset goes into the transform, so DrawTo can always draw at 0,0.
                g.TranslateTransform(offset.X, offset.Y);
                DrawTo(g, transparent);
            }
        }

        /// <summary>
        /// Draws the layer's bitmap at the origin of g's transform
        /// </summary>
        internal void DrawTo(Graphics g, bool transparent)
        {
            lock (LayerDCLock)
            {
                if (layerDC == IntPtr.Zero)
                    return;

                // what was drawn through the DC is in the bitmap once the DC is released
                graphics.ReleaseHdc(layerDC);
                // The clone is taken while the DC is released, and the DC is taken again before
                // the lock is left, so LayerDC stays usable for drawing. MakeTransparent acts only
                // on the copy, so the layer's own pixels are never changed.
                using (Bitmap copy = (Bitmap)bitmap.Clone())
                {
                    layerDC = graphics.GetHdc();
                    if (transparent)
                        copy.MakeTransparent(TransparentColor);
                    g.DrawImage(copy, 0, 0, copy.Width, copy.Height);
                }
            }
        }

        /// <summary>
        /// Marks the layer as holding a picture to show; there is no window to erase
        /// </summary>
        public void Refresh(bool erase)
        {
            IsEmpty = false;
        }

        public virtual void Resize(Size size)
        {
            Size = size;
        }

        public virtual void Dispose()
        {
            lock (LayerDCLock)
            {
                ReleaseBitmap();
                // The field is set directly rather than through the setter, so no new bitmap is
                // made.
                size = Size.Empty;
            }
        }

        private void ReleaseBitmap()
        {
            // graphics, bitmap and the DC are created together in the Size setter. A second call
            // finds graphics null and only resets the fields.
            if (graphics != null)
            {
                graphics.ReleaseHdc(layerDC);
                graphics.Dispose();
                bitmap.Dispose();
            }
            graphics = null;
            bitmap = null;
            layerDC = IntPtr.Zero;
        }
    }
}
