/*
 * Static font and image helpers. InitFont loads one TrueType file from the font folder under the
 * application's startup path into a shared PrivateFontCollection, and SetFont then builds fonts of
 * a given size from its first family. ScaleByPercent returns a resized copy of an image. The
 * collection, UseFont and disposed are static, so every instance and caller shares them, and
 * Dispose on any instance releases the collection for all of them.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HMI
{
    class Class_Component : IDisposable
    {
        /// <summary>
        /// 自訂字體集合
        /// </summary>
        public static PrivateFontCollection FontCollects;

        /// <summary>
        /// 是否採用字型
        /// </summary>
        public static bool UseFont = false;
        protected static bool disposed;

        /// <summary>
        /// 初始化字型
        /// </summary>
        /// <returns></returns>
        public static bool InitFont()
        {
            // Flags are cleared and any earlier collection is disposed before reloading, so a
            // failed load leaves UseFont false; disposed becomes false once the new collection
            // exists, even if the file then fails to load.
            UseFont = false;
            disposed = true;
            if (FontCollects != null)
                FontCollects.Dispose();

            try
            {
                FontCollects = new PrivateFontCollection();
                disposed = false;
                FontCollects.AddFontFile(Application.StartupPath + "\\font\\Segoe UI Semibold.ttf");
                UseFont = true;
                return true;
            }
            catch
            {
                // Any exception, such as a missing font file, yields false instead of propagating.
                return false;
            }
        }
        /// <summary>
        /// 從外部的ttf檔案設定字型
        /// </summary>
        /// <param name="emSize">設定字型大小</param>
        /// <returns></returns>
        public static Font SetFont(float emSize)
        {
            // Needs a prior successful InitFont; otherwise FontCollects may be null or hold no
            // family, and this throws.
            return new Font(FontCollects.Families[0].Name, emSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }
        public static Image ScaleByPercent(Image imgPhoto, float percent)
        {
            // percent is on a 0-100 scale: a 200x100 image at 50 gives 100x50; sizes are
            // truncated, and a result of 0 in either dimension makes the Bitmap constructor throw.
            float nPercent = percent / 100;//縮放比例。

            //原圖的寬和高。

            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;

            int sourceX = 0;
            int sourceY = 0;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            int destX = 0;
            int destY = 0;

            // A 24bpp RGB bitmap has no alpha, so transparency is not kept; the caller owns the
            // returned bitmap.
            Bitmap bmPhoto = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }
        protected virtual void Dispose(bool disposing)
        {
            // disposed is static and shared, so after one Dispose, later calls return early until
            // InitFont sets it false again.
            lock (this)
            {
                if (disposed)
                {
                    return;
                }
                if (disposing)
                {
                    if (FontCollects != null)
                        FontCollects.Dispose();
                    FontCollects = null;
                    UseFont = false;
                }
                disposed = true;
            }
        }
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
