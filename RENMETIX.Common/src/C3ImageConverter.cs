using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;




namespace RENMETIX.Common
{
	/// <summary>
	/// 
	/// Summary description for C3ImageConverter.
	/// 
	/// </summary>
	public class C3ImageConverter
	{
		/// <summary>
		/// 
		/// This method will convert an Image object to a byte array.
		/// 
		/// </summary>
		/// <param name="image">Image object.</param>
		/// <returns>byte[] array</returns>
		public static byte[] ImageToByteArray(Image image)
		{
			MemoryStream ms = new MemoryStream();
			image.Save(ms, ImageFormat.Gif);
			return ms.ToArray();
		}

		/// <summary>
		/// 
		/// This method will convert a byte array to an image object.
		/// 
		/// </summary>
		/// <param name="bytes">Byte array.</param>
		/// <returns>System.Drawing.Image</returns>
		public Image byteArrayToImage(byte[] bytes)
		{
			MemoryStream ms = new MemoryStream(bytes);
			return Image.FromStream(ms);
		}
		

		/// <summary>
		/// 
		/// This method will convert a color name into it's Hexidecimal equivalent if
		/// possible.
		/// 
		/// </summary>
		/// <param name="colorName">System.String</param>
		/// <returns>System.String</returns>
		public static string ConvertColorNameToHex( string colorName )
		{
			if (colorName == null)
			{
				return null;
			}
			if (colorName.StartsWith("#"))
			{
				return colorName;
			}
			Color nameColor = Color.FromName(colorName);
			if (nameColor.ToArgb() != 0)
			{
				return System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(nameColor.A, nameColor.R, nameColor.G, nameColor.B));
			}
			return null;
		}
	

	}
}
