using System.IO;
using System.Linq;
using System.Web.UI.WebControls;

namespace cyroVio
{
    // Whether the file chosen in an admin page's upload box may be saved into the site's public folders:
    // only an image, under a bare file name.
    public class resimDosyasi
    {
        static readonly string[] uzantilar = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };

        public static bool uygun(FileUpload dosya)
        {
            return dosya.HasFile && dosya.FileName.IndexOfAny(new[] { '/', '\\' }) < 0
                && uzantilar.Contains(Path.GetExtension(dosya.FileName).ToLowerInvariant());
        }
    }
}
