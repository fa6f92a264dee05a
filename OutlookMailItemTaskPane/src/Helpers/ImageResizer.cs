/*
 * Scales an image to fit a fixed-size canvas without distortion, centering it on white, and
 * encodes images as raw bytes or Base64. FixedSize uses the smaller of the two scale factors so
 * the whole image fits, then splits the leftover space evenly on the other axis. Both encoders
 * save to a memory stream in the given format and return its contents.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace OutlookMailItemTaskPane.Helpers
{
	public static class ImageResizer
	{
		public static Image FixedSize(Image imgPhoto, int width, int height)
		{
			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;
			int sourceX = 0;
			int sourceY = 0;
			int destX = 0;
			int destY = 0;

			float scale = 0;
			float scaleX = 0;
			float scaleY = 0;

			scaleX = ((float)width / sourceWidth);
			scaleY = ((float)height / sourceHeight);

			// For example, 400x200 into 100x100 gives scaleX 0.25 and scaleY 0.5. The else branch
			// then uses 0.25, sets destY = (100 - 50) / 2 = 25 and draws at 100x50.
			if (scaleY < scaleX)
			{
				scale = scaleY;
				destX = Convert.ToInt16((width - (sourceWidth * scale)) / 2);
			}
			else
			{
				scale = scaleX;
				destY = Convert.ToInt16((height - (sourceHeight * scale)) / 2);
			}

			int destWidth = (int)(sourceWidth * scale);
			int destHeight = (int)(sourceHeight * scale);

			// The canvas is always the requested size and copies the source DPI.
			Bitmap bmPhoto = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			bmPhoto.SetResolution(
				imgPhoto.HorizontalResolution,
				imgPhoto.VerticalResolution);

			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.Clear(Color.White);
			grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
			grPhoto.DrawImage(imgPhoto,
				new Rectangle(destX, destY, destWidth, destHeight),
				new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
				GraphicsUnit.Pixel);

			// Only the Graphics is released; the caller owns the returned bitmap.
			grPhoto.Dispose();
			return bmPhoto;
		}

		public static string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				// Convert Image to byte[]
				image.Save(ms, format);
				byte[] imageBytes = ms.ToArray();

				// Convert byte[] to Base64 String
				return Convert.ToBase64String(imageBytes);
			}
		}

		public static byte[] ImageToBytes(Image image, System.Drawing.Imaging.ImageFormat format)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				// Convert Image to byte[]
				image.Save(ms, format);
				return ms.ToArray();
			}
		}
	}// end class ImageResizer
}
