using System;
using System.IO;
using System.Windows.Forms;

namespace DOCXMigrator
{
    public partial class MainWindow : Form
    {
        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Starts from the temp path, which ends with a separator, so the folder name is
            // appended without one; if a later step throws, the field keeps whichever partial path
            // it had reached.
            ce2dc0f95b279eb679e7079e7c99b145c = Path.GetTempPath();
            try {
                var dateString = DateTime.Now.ToString("dd-MMM-yyyy HH-mm-ss");
                ce2dc0f95b279eb679e7079e7c99b145c = ce2dc0f95b279eb679e7079e7c99b145c + "MigratorTransform " + dateString;
                try {
                    if (!Directory.Exists(ce2dc0f95b279eb679e7079e7c99b145c)) {
                        var dir = Directory.CreateDirectory(ce2dc0f95b279eb679e7079e7c99b145c);
                    } else {
                        // Deleting recursively first guarantees an empty folder when the name
                        // collides within the same second.
                        Directory.Delete(ce2dc0f95b279eb679e7079e7c99b145c, true);
                        var dir = Directory.CreateDirectory(ce2dc0f95b279eb679e7079e7c99b145c);
                    }
                } catch {}
                // Trailing backslash lets later code append file names directly.
                ce2dc0f95b279eb679e7079e7c99b145c = ce2dc0f95b279eb679e7079e7c99b145c + "\\";
            } catch {}
            bool isLicensed = ValidateLicense();
            ValidateReference();
        }
    }
}
