/*
 * Crops an image to the ellipse inscribed in its bounds and returns a new bitmap of the same size;
 * a square input gives a circle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace BRARITIA.MyUI
{
    public class MyDrawClass
    {
        public static Bitmap WaySOne(Image image)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            using (Graphics graphic = Graphics.FromImage(bitmap))
            {
                graphic.SmoothingMode = SmoothingMode.HighQuality;
                using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
                {
                    path.AddEllipse(0, 0, image.Width, image.Height);
                    // The texture brush tiles from the origin, so the image lines up pixel for
                    // pixel with the bitmap, and pixels outside the ellipse keep the new bitmap's
                    // transparent fill.
                    using (TextureBrush brush = new TextureBrush(image))
                        graphic.FillPath(brush, path);
                }
            }
            return bitmap;
        }
    }
}
