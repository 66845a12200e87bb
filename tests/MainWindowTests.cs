/*
 * Drives MainWindow end to end through its controls, against Excel workbooks that each test writes
 * with NPOI under its own temp root. The constructor shows the window and makes dest, Book makes
 * src as needed, and Dispose deletes the whole root, so tests share no files. Read and Convert
 * press buttons, then pump the message loop until the background worker or the convert thread
 * ends, capped at 3000 rounds of 10 ms. Open and Describe read outputs back through NPOI to check
 * format, values, number formats, formulas and shapes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace DOCXMigrator.Tests
{
    // Each test drives a shown MainWindow through its controls, on workbooks written with NPOI into a temp folder.
    public class MainWindowTests : IDisposable
    {
        private static readonly char Sep = Path.DirectorySeparatorChar;
        /// <summary>
        /// A fresh Guid per instance keeps each test's root apart from other tests and from
        /// leftovers of earlier runs.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "DOCXMigratorTests" + Guid.NewGuid().ToString("N"));
        private readonly string src, dest;
        private readonly MainWindow window = new MainWindow();

        public MainWindowTests()
        {
            src = Path.Combine(root, "src");
            dest = Path.Combine(root, "dest");
            // Only dest is made here; src exists once the first Book call creates its directory,
            // so a test that writes no book has no src.
            Directory.CreateDirectory(dest);
            // Shown so that PerformClick works, since WinForms buttons ignore it while they cannot
            // be selected, which includes not being visible.
            window.Show();
        }

        public void Dispose()
        {
            window.Dispose();
            // Recursive delete; root always exists because the constructor made dest under it.
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Writes two sheets, One and Two, each with a string, 42.5, a date styled yyyy-mm-dd and
        /// the formula B1*2 in row 0: the values Describe expects to see after conversion.
        /// </summary>
        private string Book(string relativePath)
        {
            string path = Path.Combine(src, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The extension picks the format: "a.xls" gives an HSSF (97-2003) book, while "b.xlsx"
            // does not end in ".xls" and gives XSSF.
            IWorkbook book = path.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ICellStyle date = book.CreateCellStyle();
            // Describe checks that this exact format string survives conversion, so a lost cell
            // style shows up as a failed compare.
            date.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd");
            foreach (string name in new[] { "One", "Two" })
            {
                IRow row = book.CreateSheet(name).CreateRow(0);
                row.CreateCell(0).SetCellValue("text " + name);
                row.CreateCell(1).SetCellValue(42.5);
                row.CreateCell(2).SetCellValue(new DateTime(2024, 1, 5));
                row.GetCell(2).CellStyle = date;
                row.CreateCell(3).SetCellFormula("B1*2");
            }
            using (FileStream stream = File.Create(path))
                book.Write(stream);
            return path;
        }

        private static IWorkbook Open(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return WorkbookFactory.Create(stream);
        }

        /// <summary>
        /// Pumps every 10 ms while busy holds and gives up after 3000 rounds, about 30 seconds plus
        /// event time; on time-out it returns silently and the asserts that follow fail instead.
        /// </summary>
        private static void Pump(Func<bool> busy)
        {
            for (int i = 0; busy() && i < 3000; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void Read(string folder)
        {
            window.inFolderBrow.Text = folder;
            window.btnRead.PerformClick();
            // Keeping this UI thread pumping lets anything the worker posts back run before the
            // tree is read.
            Pump(() => window.backgroundWorker1.IsBusy);
        }

        /// <summary>
        /// Flattens the tree depth first, each node before its children, so the tests' expected
        /// arrays read as a pre-order walk starting at the top node.
        /// </summary>
        private List<string> TreeTexts()
        {
            var texts = new List<string>();
            // Declared null first so the lambda can call itself through the variable.
            Action<TreeNodeCollection> walk = null;
            walk = nodes => { foreach (TreeNode node in nodes) { texts.Add(node.Text); walk(node.Nodes); } };
            walk(window.treeViewX1.Nodes);
            return texts;
        }

        // Runs the Convert button's thread to its end, closing each message box it opens; returns their texts.
        // While the thread's own forms are up the window is not pumped: under Mono, painting on two threads
        // at once can crash libgdiplus.
        private List<string> Convert()
        {
            var messages = new List<string>();
            var closed = new HashSet<Form>();
            // Setting Text from code works even though the box is read-only to the user.
            window.txtDestination.Text = dest;
            window.btnConvert.PerformClick();
            // The loop ends when the convert thread finishes or after 3000 rounds.
            for (int i = 0; window.finalWorker.IsAlive && i < 3000; i++)
            {
                Form[] others = Application.OpenForms.Cast<Form>().Where(form => form != window).ToArray();
                foreach (Form form in others)
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible && closed.Add(form))
                    {
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        // BeginInvoke runs Close on the thread that owns the box, not on this one.
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                if (others.Length == 0)
                    Application.DoEvents();
                Thread.Sleep(10);
            }
            return messages;
        }

        /// <summary>
        /// Yields the book's class name, then "sheet:text,number,date format,formula" per sheet, so
        /// one string compare checks the output format (HSSFWorkbook for .xls, XSSFWorkbook for
        /// .xlsx) along with the values, date style and formula.
        /// </summary>
        private static string Describe(string path)
        {
            IWorkbook book = Open(path);
            var text = new List<string> { book.GetType().Name };
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                IRow row = book.GetSheetAt(i).GetRow(0);
                text.Add(book.GetSheetName(i) + ":" + row.GetCell(0).StringCellValue + "," + row.GetCell(1).NumericCellValue + ","
                    + row.GetCell(2).DateCellValue.Value.ToString("yyyy-MM-dd") + " " + row.GetCell(2).CellStyle.GetDataFormatString() + "," + row.GetCell(3).CellFormula);
            }
            return string.Join(" ", text);
        }

        [Fact]
        public void ReadingAFolderListsJustTheExcelFilesAndTheFoldersHoldingThem()
        {
            Book("top.xls");
            Book(Path.Combine("Sales", "a.xlsx"));
            Book(Path.Combine("Sales", "Q1", "b.xls"));
            File.WriteAllText(Path.Combine(src, "notes.txt"), "x");
            File.WriteAllText(Path.Combine(src, "Sales", "macro.xlsm"), "x");
            Directory.CreateDirectory(Path.Combine(src, "Empty"));
            File.WriteAllText(Path.Combine(src, "Empty", "notes.txt"), "x");

            Read(src);

            // Empty holds only a .txt and is left out, as are notes.txt and macro.xlsm; a folder
            // appears only when an .xls or .xlsx lies somewhere below it.
            Assert.Equal(new[] { Environment.MachineName, src, "Sales", "a.xlsx", "Q1", "b.xls", "top.xls" }, TreeTexts());
        }

        [Fact]
        public void BrowseThenReadListsJustThePickedFiles()
        {
            string[] picked = { Book("a.xls"), Book("b.xlsx") };
            Book("c.xls");
            // Types the folder, then the two names, into the dialog's file name box and presses Open each time.
            var pick = new System.Windows.Forms.Timer { Interval = 200 };
            pick.Tick += (sender, e) =>
            {
                pick.Stop();
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // fileNameComboBox and openSaveButton are private fields of Mono's FileDialog; the
                // timer ticks on the UI thread once ShowDialog's modal loop runs.
                var box = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(window.folderBDialog);
                var open = (Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(window.folderBDialog);
                // The first Open with a folder path moves into that folder; the second selects
                // both quoted names in it.
                box.Text = src;
                open.PerformClick();
                box.Text = "\"a.xls\" \"b.xlsx\"";
                open.PerformClick();
            };
            pick.Start();
            // Blocks in the dialog until the timer's second Open closes it.
            window.btnBrowse.PerformClick();

            Read(window.inFolderBrow.Text);

            Assert.Equal(src, window.inFolderBrow.Text);
            Assert.Equal(new[] { Environment.MachineName, src, "a.xls", "b.xlsx" }, TreeTexts());
            // c.xls was written but not picked, so it must stay out of both the tree and
            // srcExcelFiles.
            Assert.Equal(picked, window.srcExcelFiles);
        }

        [Fact]
        public void ConvertSwapsTheFormatsUnderTheMirroredFolders()
        {
            Book("top.xls");
            Book(Path.Combine("Sales", "Q1", "b.xlsx"));
            Read(src + Sep); // typed with a trailing separator

            Convert();

            string expected = " One:text One,42.5,2024-01-05 yyyy-mm-dd,B1*2 Two:text Two,42.5,2024-01-05 yyyy-mm-dd,B1*2";
            // Outputs go under dest/src, named after the source folder despite the trailing
            // separator, with subfolders mirrored and extensions swapped: top.xls becomes top.xlsx
            // and Sales/Q1/b.xlsx becomes b.xls.
            Assert.Equal("XSSFWorkbook" + expected, Describe(Path.Combine(dest, "src", "top.xlsx")));
            Assert.Equal("HSSFWorkbook" + expected, Describe(Path.Combine(dest, "src", "Sales", "Q1", "b.xls")));
        }

        [Fact]
        public void WatermarkPutsTheTextOnEverySheetOfTheOutput()
        {
            Book("a.xls");
            Book("b.xlsx");
            Read(src);
            window.cheWatermark.Checked = true;
            window.txtWatermark.Text = "DRAFT";

            List<string> messages = Convert();

            // The message is compared exactly, spaces and line breaks included.
            Assert.Contains("\n WaterMark converted on XLS V 2003 \n", messages);
            foreach (string output in new[] { "a.xlsx", "b.xls" })
            {
                IWorkbook book = Open(Path.Combine(dest, "src", output));
                for (int i = 0; i < book.NumberOfSheets; i++)
                {
                    // Single demands exactly one shape per sheet, read as an HSSF text box in .xls
                    // output and as an XSSF shape in .xlsx output.
                    IDrawing drawing = book.GetSheetAt(i).DrawingPatriarch;
                    string text = drawing is HSSFPatriarch patriarch
                        ? ((HSSFSimpleShape)patriarch.Children.Single()).String.String
                        : ((XSSFSimpleShape)((XSSFDrawing)drawing).GetShapes().Single()).Text;
                    Assert.Equal("DRAFT", text);
                }
            }
        }

        [Fact]
        public void DefaultDestinationIsTheSourceParentElseATimedDesktopFolder()
        {
            Book("a.xls");
            Read(src);
            // With the default box checked, the destination is root, the parent of src, and cannot
            // be browsed.
            Assert.Equal(root, window.txtDestination.Text);
            Assert.False(window.btnDestination.Enabled);

            window.cheDesDefault.Checked = false;

            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Unchecking it expects the desktop path, a separator, ConvertedFiles_ and then four
            // digits followed by five dash-separated pairs of digits.
            Assert.Matches("^" + System.Text.RegularExpressions.Regex.Escape(desktop + Sep + "ConvertedFiles_") + @"\d{4}(-\d\d){5}$", window.txtDestination.Text);
            Assert.True(window.btnDestination.Enabled);
        }

        [Fact]
        public void TheCopyRunsUnregistered()
        {
            Assert.False(window.ValidateLicense());
        }

        [Fact]
        public void StopDuringARunEndsItAfterTheCurrentFile()
        {
            Book("a.xls");
            Book("b.xls");
            Book("c.xls");
            Read(src);
            // Every status text change presses Stop, so the run is stopped at the label's first
            // change; the asserts then expect one converted file and an abort message.
            window.toolStripStatusLabel1.TextChanged += (sender, e) => window.btnStop.PerformClick();

            List<string> messages = Convert();

            Assert.Single(Directory.GetFiles(Path.Combine(dest, "src")));
            // Only the last message starting with Operation is checked, so other boxes before it
            // don't matter.
            Assert.StartsWith("Operation successfully aborted", messages.Last(message => message.StartsWith("Operation")));
        }

        // The rules the conversion rests on.
        [Fact]
        public void ANameWithSeveralDotsKeepsAllButTheLastExtension()
        {
            // Called directly, with no Read or Convert; only the last dot counts, so Book.v2.xls
            // must become Book.v2.xlsx, not Book.xlsx.
            window.ConvertWorkbook(1, 0, dest, Book("Book.v2.xls"), "");

            Assert.True(File.Exists(Path.Combine(dest, "Book.v2.xlsx")));
        }

        [Fact]
        public void WithNoSourcePathChosenEachFileMirrorsItsWholePath()
        {
            string file = Book(Path.Combine("Sales", "a.xls"));
            // No Read happens, so no source folder is set, and the file is put into srcExcelFiles
            // by hand.
            window.srcExcelFiles.Add(file);

            Convert();

            // The expected path is dest followed directly by the file's full absolute path with
            // .xlsx, built by plain concatenation.
            Assert.True(File.Exists(dest + Path.ChangeExtension(file, ".xlsx")));
        }
    }
}
