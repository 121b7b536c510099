using System;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace RENMETIX.Common
{
	/// <summary>
	/// Helper class for loading icon/bitmap resources. 
	/// Make sure that you the Build Action of the icon 
	/// (.ico) or bitmap (.bmp) is set to Build or Embedded Resource!
	/// </summary>
    public class C3Resources
    {
        #region Constants

        public const string RESOURCE_NOT_FOUND = "Resource not found!";

        #endregion

        #region Resource File Methods

        /// <summary>
        /// This method reads a bitmap resource file.  It returns the bitmap as a Bitmap object.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceHolder">this the full baseName of the resource file</param>
        /// <param name="imageName">this is the bitmap object name in the resource file</param>
        /// <returns>the Bitmap Object that was loaded from the resource file (Bitmap can be null)</returns>
        public static Bitmap LoadBitmapResource(Type assemblyType, string resourceHolder, string imageName)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            ResourceManager oRM = new ResourceManager(resourceHolder, oAssembly);
            return (Bitmap)oRM.GetObject(imageName);
        }

        /// <summary>
        /// This method reads an image resource file.  It returns the image as a Image object.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceHolder">this the full baseName of the resource file</param>
        /// <param name="imageName">this is the image object name in the resource file</param>
        /// <returns>the Image Object that was loaded from the resource file (Image can be null)</returns>
        public static Image LoadImageResource(Type assemblyType, string resourceHolder, string imageName)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            ResourceManager oRM = new ResourceManager(resourceHolder, oAssembly);
            return (Image)oRM.GetObject(imageName);
        }

        /// <summary>
        /// This method reads an icon resource file.  It returns the image as a icon object.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceHolder">this the full baseName of the resource file</param>
        /// <param name="imageName">this is the icon object name in the resource file</param>
        /// <returns>the icon Object that was loaded from the resource file (icon can be null)</returns>
        public static Icon LoadIconResource(Type assemblyType, string resourceHolder, string imageName)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            ResourceManager oRM = new ResourceManager(resourceHolder, oAssembly);
            return (Icon)oRM.GetObject(imageName);
        }

        /// <summary>
        /// This method reads a string resource file. It returns the string contents as a string value.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceName">this is the fully qualified name of the resource (name+extension)</param>
        /// <returns>a string value containing the contents that was loaded from the resource file</returns>
        public static string LoadStringResource(Type assemblyType, string resourceName)
        {
            string result = string.Empty;
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            Stream stream = oAssembly.GetManifestResourceStream(resourceName);
            if (stream != null && stream.Length > 0)
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, Convert.ToInt32(stream.Length));
                result = Encoding.Default.GetString(bytes);
            }
            if (stream != null)
                stream.Close();
            return result;
        }

        /// <summary>
        /// This method reads an image list resource file.  It returns the image list image as a ImageList object.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceHolder">this the full baseName of the resource file</param>
        /// <param name="imageName">this is the image list object name in the resource file</param>
        /// <param name="imageSize">this is the imagelist icon size</param>
        /// <param name="transpColor">this is the imagelist icon transparent color</param>
        /// <returns>the ImageList Object that was loaded from the resource file (ImageList can be null)</returns>
        public static ImageList LoadImageListResource(Type assemblyType, string resourceHolder, string imageName, Size imageSize, Color transpColor)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            ResourceManager oRM = new ResourceManager(resourceHolder, oAssembly);
            Bitmap oImage = (Bitmap)oRM.GetObject(imageName);
            ImageList oImageList = new ImageList();
            oImageList.ColorDepth = ColorDepth.Depth24Bit;
            oImageList.ImageSize = imageSize;
            oImageList.Images.AddStrip(oImage);
            if (transpColor.ToArgb() != Color.Empty.ToArgb())
            {
                oImageList.TransparentColor = transpColor;
            }
            return oImageList;
        }

        #endregion

        #region Image/Bitmap Stream Methods

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create a bitmap object with specified transparent color
        /// and returns the bitmap.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="imageName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <returns>a Bitmap Object</returns>
        public static Bitmap LoadBitmapStream(Type assemblyType, string imageName)
        {
            Point defPoint = new Point(0, 0);
            return LoadBitmapStream(assemblyType, imageName, false, defPoint);
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create a bitmap object with specified transparent color
        /// and returns the bitmap.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="imageName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <param name="transparentPixel">this is the pixel coordinate of the transparent color of the bitmap</param>
        /// <returns>a Bitmap Object</returns>
        public static Bitmap LoadBitmapStream(Type assemblyType, string imageName, Point transparentPixel)
        {
            return LoadBitmapStream(assemblyType, imageName, true, transparentPixel);
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create a bitmap object with specified transparent color
        /// and returns the bitmap.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="assemblyType">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="imageName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <param name="makeTransparent">this is the flag indicating whether to make this image transparent?</param>
        /// <param name="transparentPixel">this is the pixel coordinate of the transparent color of the bitmap</param>
        /// <returns>a Bitmap Object</returns>
        protected static Bitmap LoadBitmapStream(Type assemblyType, string imageName, bool makeTransparent, Point transparentPixel)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            Bitmap oImage = new Bitmap(oAssembly.GetManifestResourceStream(imageName));
            if (makeTransparent)
            {
                Color oTransparent = oImage.GetPixel(transparentPixel.X, transparentPixel.Y);
                oImage.MakeTransparent(oTransparent);
            }
            return oImage;
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create a icon object with original icon size
        /// and returns the icon.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="context">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="iconName">this is the fully qualified name of the icon resource (name+extension)</param>
        /// <returns>a Icon Object</returns>
        public static Icon LoadIconStream(Type assemblyType, string iconName)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            // The icon reads all of its data when it is made, so the stream can be closed.
            using (Stream oStream = oAssembly.GetManifestResourceStream(iconName))
                return new Icon(oStream);
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create a icon object with original icon size
        /// and returns the icon.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="context">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="iconName">this is the fully qualified name of the icon resource (name+extension)</param>
        /// <param name="iconSize">this is the requested icon size</param>
        /// <returns>a Icon Object</returns>
        public static Icon LoadIconStream(Type assemblyType, string iconName, Size iconSize)
        {
            using (Icon oIcon = LoadIconStream(assemblyType, iconName))
                return new Icon(oIcon, iconSize);
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create an image list object with specified transparent color
        /// and returns the image list.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="context">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <param name="imageSize">this is the icon size in the image</param>
        /// <param name="transpColor">this is the image transparent color</param>
        /// <returns>an image list Object</returns>
        public static ImageList LoadImageListStream(Type assemblyType, string imageName, Size imageSize)
        {
            Point defPoint = new Point(0, 0);
            return LoadImageListStream(assemblyType, imageName, imageSize, false, defPoint);
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create an image list object with specified transparent color
        /// and returns the image list.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="context">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="imageName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <param name="imageSize">this is the icon size in the image</param>
        /// <param name="transparentPixel">this is the pixel coordinate of the transparent color of the image</param>
        /// <returns>an image list Object</returns>
        public static ImageList LoadImageListStream(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
        {
            return LoadImageListStream(assemblyType, imageName, imageSize, true, transparentPixel);
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to create an image list object with specified transparent color
        /// and returns the image list.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="context">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="resourceName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <param name="imageSize">this is the icon size in the image</param>
        /// <param name="makeTransparent">this is the flag indicating whether to make this image transparent?</param>
        /// <param name="transparentPixel">this is the pixel coordinate of the transparent color of the image</param>
        /// <returns>an image list Object</returns>
        public static ImageList LoadImageListStream(Type assemblyType, string imageName, Size imageSize, bool makeTransparent, Point transparentPixel)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            Bitmap oImage = new Bitmap(oAssembly.GetManifestResourceStream(imageName));
            if (makeTransparent)
            {
                Color oTransparent = oImage.GetPixel(transparentPixel.X, transparentPixel.Y);
                oImage.MakeTransparent(oTransparent);
            }
            ImageList oImageList = new ImageList();
            oImageList.ImageSize = imageSize;
            oImageList.Images.AddStrip(oImage);
            return oImageList;
        }

        /// <summary>
        /// This method opens an embedded resource image stream, uses it to stream the resource
        /// to the caller.  This method uses the currently executing assembly that is linked to the current context to locate the resource file.
        /// </summary>
        /// <param name="context">this is the type to obtain the correct assembly instance to search its resources</param>
        /// <param name="imageName">this is the fully qualified name of the image resource (name+extension)</param>
        /// <returns>a Stream object reference</returns>
        public static Stream LoadResourceStream(Type assemblyType, string resourceName)
        {
            Assembly oAssembly = Assembly.GetAssembly(assemblyType);
            return oAssembly.GetManifestResourceStream(resourceName);
        }
        #endregion

        #region ResourceManager Methods

        /// <summary>
        /// This method gets a string name value for a resource by translating the C# name value 
        /// to a string.
        /// </summary>
        /// <param name="ResourceMessageID"></param>
        /// <returns>a String Value</returns>
        public static string GetResourceName(object ResourceMessageID)
        {
            string sName = "";
            if (ResourceMessageID.GetType().IsEnum)
            {
                Type enm = ResourceMessageID.GetType();
                sName = Enum.Format(enm, ResourceMessageID, "D");
            }
            else
            {
                sName = Convert.ToString(ResourceMessageID);
            }
            return sName;
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// If a parameter value passed is not used (one less than nine passed) then is replaced in the message.
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <param name="parm4">this is the value of the strings placeholder %4 inside the message (can be null to exclude)</param>
        /// <param name="parm5">this is the value of the strings placeholder %5 inside the message (can be null to exclude)</param>
        /// <param name="parm6">this is the value of the strings placeholder %6 inside the message (can be null to exclude)</param>
        /// <param name="parm7">this is the value of the strings placeholder %7 inside the message (can be null to exclude)</param>
        /// <param name="parm8">this is the value of the strings placeholder %8 inside the message (can be null to exclude)</param>
        /// <param name="parm9">this is the value of the strings placeholder %9 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8, string parm9)
        {
            string str;
            string sFile = "UNKNOWN";
            string sName = "UNKNOWN";
            try
            {
                sName = GetResourceName(resName);
                if (resManager != null)
                {
                    sFile = resManager.BaseName;
                }
                str = resManager.GetString(sName) ?? string.Empty;
                if (parm1 != null)
                {
                    str = str.Replace("%1", parm1);
                }
                if (parm2 != null)
                {
                    str = str.Replace("%2", parm2);
                }
                if (parm3 != null)
                {
                    str = str.Replace("%3", parm3);
                }
                if (parm4 != null)
                {
                    str = str.Replace("%4", parm4);
                }
                if (parm5 != null)
                {
                    str = str.Replace("%5", parm5);
                }
                if (parm6 != null)
                {
                    str = str.Replace("%6", parm6);
                }
                if (parm7 != null)
                {
                    str = str.Replace("%7", parm7);
                }
                if (parm8 != null)
                {
                    str = str.Replace("%8", parm8);
                }
                if (parm9 != null)
                {
                    str = str.Replace("%9", parm9);
                }
                if (str.Length == 0)
                {
                    str = "Resource not found! Could not find resource name in resource file!  " + "Resource Name=\"" + sName + "\", Resource BaseName=" + sFile;
                }
            }
            catch (Exception ex)
            {
                str = "Resource not found! Could not read resource file!  " + "Resource Name=\"" + sName + "\", " + "Resource BaseName=" + sFile + ", Error=" + ex.Message;
            }
            return str;
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <param name="parm4">this is the value of the strings placeholder %4 inside the message (can be null to exclude)</param>
        /// <param name="parm5">this is the value of the strings placeholder %5 inside the message (can be null to exclude)</param>
        /// <param name="parm6">this is the value of the strings placeholder %6 inside the message (can be null to exclude)</param>
        /// <param name="parm7">this is the value of the strings placeholder %7 inside the message (can be null to exclude)</param>
        /// <param name="parm8">this is the value of the strings placeholder %8 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8)
        {
            return ReadString(resManager, resName, parm1, parm2, parm3, parm4, parm5, parm6, parm7, parm8, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <param name="parm4">this is the value of the strings placeholder %4 inside the message (can be null to exclude)</param>
        /// <param name="parm5">this is the value of the strings placeholder %5 inside the message (can be null to exclude)</param>
        /// <param name="parm6">this is the value of the strings placeholder %6 inside the message (can be null to exclude)</param>
        /// <param name="parm7">this is the value of the strings placeholder %7 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7)
        {
            return ReadString(resManager, resName, parm1, parm2, parm3, parm4, parm5, parm6, parm7, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <param name="parm4">this is the value of the strings placeholder %4 inside the message (can be null to exclude)</param>
        /// <param name="parm5">this is the value of the strings placeholder %5 inside the message (can be null to exclude)</param>
        /// <param name="parm6">this is the value of the strings placeholder %6 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3, string parm4, string parm5, string parm6)
        {
            return ReadString(resManager, resName, parm1, parm2, parm3, parm4, parm5, parm6, null, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <param name="parm4">this is the value of the strings placeholder %4 inside the message (can be null to exclude)</param>
        /// <param name="parm5">this is the value of the strings placeholder %5 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3, string parm4, string parm5)
        {
            return ReadString(resManager, resName, parm1, parm2, parm3, parm4, parm5, null, null, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <param name="parm4">this is the value of the strings placeholder %4 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3, string parm4)
        {
            return ReadString(resManager, resName, parm1, parm2, parm3, parm4, null, null, null, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <param name="parm3">this is the value of the strings placeholder %3 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2, string parm3)
        {
            return ReadString(resManager, resName, parm1, parm2, parm3, null, null, null, null, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <param name="parm2">this is the value of the strings placeholder %2 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1, string parm2)
        {
            return ReadString(resManager, resName, parm1, parm2, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <param name="parm1">this is the value of the strings placeholder %1 inside the message (can be null to exclude)</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName, string parm1)
        {
            return ReadString(resManager, resName, parm1, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// This method reads a text message from a resource file whose name is specified through the specified ResourceManager object.
        /// The object is used to obtain the correct assembly context for the message.  The values use the standard convention of %p
        /// to denote where in the message the parameter should be inserted, p means the parameter position 1 through 9 (max).
        /// The display is resilient to missing strings and will also return the name of the artifact that should have been found.
        /// </summary>
        /// <param name="resManager">this is the ResourceManager object</param
        /// <param name="resName">this is the resource string name or C# resource language object</param>
        /// <returns></returns>
        public static string ReadString(ResourceManager resManager, object resName)
        {
            return ReadString(resManager, resName, null, null, null, null, null, null, null, null, null);
        }

        #endregion
    }
}
