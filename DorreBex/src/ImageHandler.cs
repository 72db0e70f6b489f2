using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DorreBex
{
    public static class ImageHandler
    {
        /// <summary>
        /// The stream stays open: GDI+ reads the image from it while the image lives.
        /// </summary>
        public static Image ByteArrayToImage(byte[] data)
        {
            return Image.FromStream(new MemoryStream(data));
        }

        public static byte[] ImageToByteArray(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Scales image to width x height and encodes it as JPEG of the given quality (0 to 100).
        /// </summary>
        public static Image ResizeImage(Image image, int width, int height, int quality)
        {
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
            ImageCodecInfo jpeg = System.Array.Find(ImageCodecInfo.GetImageEncoders(), codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            MemoryStream stream = new MemoryStream();
            using (Bitmap bitmap = new Bitmap(image, width, height))
                bitmap.Save(stream, jpeg, parameters);
            return Image.FromStream(stream);
        }
    }
}
