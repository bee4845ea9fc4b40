using System.Drawing;

namespace TALRARA.Properties
{
    /// <summary>
    /// The images the prints draw, embedded in the assembly.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The logo at the top of each print (a blank placeholder).
        /// </summary>
        internal static Image Veltario_Sig_H_RGB_OB
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("TALRARA.Properties.Veltario_Sig_H_RGB_OB.png")); }
        }
    }
}
