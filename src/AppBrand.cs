/*
 * Lazily builds the application's window icon and two images, and keeps each in a static field so
 * later reads return the same object. LogoImage and SideBanner are loaded from embedded resources
 * matched by the end of their names, and each has a fallback so neither getter returns null.
 * FormIcon tries three sources in order: the executable's associated icon, then a 32x32 conversion
 * of LogoImage, then the stock application icon. ApplyFormIcon hands that cached icon to any form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace QQFightClassLibrary
{
    public static class AppBrand
    {
        private static Icon _formIcon;
        private static Image _logoImage;
        private static Image _sideBanner;

        public static Icon FormIcon
        {
            get
            {
                // The icon is built only once, on the first read; every later read returns the
                // cached instance.
                if (_formIcon != null)
                {
                    return _formIcon;
                }

                try
                {
                    string appPath = Application.ExecutablePath;
                    // The associated icon is tried only when the executable path is non-empty and
                    // the file exists, and any exception is swallowed so the fallbacks below still
                    // run.
                    if (!string.IsNullOrEmpty(appPath) && File.Exists(appPath))
                    {
                        _formIcon = Icon.ExtractAssociatedIcon(appPath);
                    }
                }
                catch
                {
                }

                if (_formIcon == null)
                {
                    try
                    {
                        using (Bitmap bitmap = new Bitmap(LogoImage, 32, 32))
                        {
                            // The logo is scaled to a 32x32 bitmap before GetHicon; if anything in
                            // this chain throws, the stock SystemIcons.Application is used
                            // instead.
                            _formIcon = Icon.FromHandle(bitmap.GetHicon());
                        }
                    }
                    catch
                    {
                        _formIcon = SystemIcons.Application;
                    }
                }

                return _formIcon;
            }
        }

        public static Image LogoImage
        {
            get
            {
                if (_logoImage != null)
                {
                    return _logoImage;
                }

                // If no embedded resource ends with the suffix from ss.sv.A(), or decoding fails,
                // a blank 32x32 bitmap is cached instead, so this getter never yields null.
                _logoImage = LoadEmbeddedImage(ss.sv.A());
                if (_logoImage == null)
                {
                    _logoImage = new Bitmap(32, 32);
                }

                return _logoImage;
            }
        }

        public static Image SideBanner
        {
            get
            {
                if (_sideBanner != null)
                {
                    return _sideBanner;
                }

                // A missing banner resource falls back to LogoImage, which is itself never null.
                _sideBanner = LoadEmbeddedImage(ss.sv.a()) ?? LogoImage;
                return _sideBanner;
            }
        }

        public static void ApplyFormIcon(Form form)
        {
            // A null form is ignored, and any error from assigning the icon is swallowed.
            if (form == null)
            {
                return;
            }

            try
            {
                form.Icon = FormIcon;
            }
            catch
            {
            }
        }

        private static Image LoadEmbeddedImage(string resourceSuffix)
        {
            try
            {
                Assembly assembly = typeof(AppBrand).Assembly;
                string[] names = assembly.GetManifestResourceNames();
                Stream stream = null;

                // The first resource whose name ends with the suffix wins, compared
                // case-insensitively, so the order of GetManifestResourceNames settles any tie.
                foreach (string name in names)
                {
                    if (name.EndsWith(resourceSuffix, StringComparison.OrdinalIgnoreCase))
                    {
                        stream = assembly.GetManifestResourceStream(name);
                        break;
                    }
                }

                if (stream == null)
                {
                    return null;
                }

                using (stream)
                using (MemoryStream memory = new MemoryStream())
                {
                    // The bytes are copied into a second MemoryStream that is left open, because
                    // Image.FromStream needs its stream for the life of the image, while the
                    // manifest stream itself is closed here.
                    stream.CopyTo(memory);
                    return Image.FromStream(new MemoryStream(memory.ToArray()));
                }
            }
            catch
            {
                // Any failure returns null, and each caller then applies its own fallback.
                return null;
            }
        }
    }
}
