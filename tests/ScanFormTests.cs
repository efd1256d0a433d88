/*
 * Each test gets its own temporary folder, points SCANNER_PAGES at a "pages" folder inside it,
 * writes blank PNGs there as the scanned pages, then runs a ScanForm dialog and checks its flags
 * and whether the output folder was made. Answer closes any prompt the form opens, so the dialogs
 * run without a user. Dispose deletes the whole folder tree.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TwainDotNet;
using Xunit;

namespace ScanForm.Tests
{
    // One class, so the tests that set SCANNER_PAGES never run side by side.
    public class ScanFormTests : IDisposable
    {
        /// <summary>
        /// A random name keeps one test's pages and output apart from any other run's.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private string Pages => Path.Combine(_dir, "pages");
        private string PdfFolder => Path.Combine(_dir, "out");

        public ScanFormTests()
        {
            Directory.CreateDirectory(_dir);
            // The pages folder does not exist until MakePages runs, so a scan started before then
            // finds no folder and fails as unreachable.
            Environment.SetEnvironmentVariable("SCANNER_PAGES", Pages);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private ScanForm NewForm(ColourSetting colour = ColourSetting.Colour, string pdfPath = null)
        {
            var settings = new ScanSettings { Resolution = new ResolutionSettings { ColourSetting = colour } };
            return new ScanForm(settings, pdfPath ?? PdfFolder + "\\scan.pdf");
        }

        private ScanForm Scan(string pdfPath = null)
        {
            var form = NewForm(pdfPath: pdfPath);
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            return form;
        }

        private void MakePages(int count)
        {
            Directory.CreateDirectory(Pages);
            // Files are named 0.png, 1.png and so on and read in ordinal order, so with more than
            // ten pages "10.png" comes before "2.png".
            for (int i = 0; i < count; i++)
                using (var page = new Bitmap(20, 30))
                    page.Save(Path.Combine(Pages, i + ".png"));
        }

        // Answers the prompt the first time it is open; before answering, ready() may run.
        private static Timer Answer(DialogResult answer, Action ready = null)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate {
                // Every 100 ms the timer looks for an open form that is not a ScanForm, and does
                // nothing until one appears.
                var prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is ScanForm));
                if (prompt == null)
                    return;
                // Stopping first means the prompt is answered only once; setting DialogResult
                // closes the modal prompt.
                timer.Stop();
                ready?.Invoke();
                prompt.DialogResult = answer;
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ScanToPdfMakesTheFolder()
        {
            MakePages(2);
            var form = Scan();
            // The locked library writes no file, so the scan is not reported as saved.
            Assert.False(form.ScanSucessful);
            Assert.False(form.ScanError);
            Assert.True(Directory.Exists(PdfFolder));

            // A path with no folder in it: the retry makes no folder and the dialog still closes.
            Scan("scan.pdf");
        }

        [Fact]
        public void NothingScannedSavesNothing()
        {
            MakePages(0);
            var form = Scan();
            Assert.False(form.ScanSucessful);
            Assert.False(Directory.Exists(PdfFolder));
        }

        [Fact]
        public void UnreachableScannerAsksAgain()
        {
            var form = NewForm();
            using (Answer(DialogResult.No))
                form.ShowDialog();
            Assert.True(form.ScanError);
            Assert.False(form.ScanSucessful);

            form = NewForm();
            // ready creates the pages folder before Yes is given, so the second try finds one
            // page.
            using (Answer(DialogResult.Yes, () => MakePages(1)))
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.True(Directory.Exists(PdfFolder));

            // No scanner installed: the prompt comes while TWAIN is set up, and No closes the dialog.
            Environment.SetEnvironmentVariable("SCANNER_PAGES", null);
            // Without SCANNER_PAGES the failure and its prompt come inside the constructor, so
            // Answer must wrap the construction.
            using (Answer(DialogResult.No))
                form = NewForm();
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            Assert.True(form.ScanError);
        }

        [Fact]
        public void BitDepthFollowsColourSetting()
        {
            // The expected depths are 1 bit for black and white, 8 for grey scale and 16 for
            // colour.
            Assert.Equal(1, NewForm(ColourSetting.BlackAndWhite).BitDepth);
            Assert.Equal(8, NewForm(ColourSetting.GreyScale).BitDepth);
            Assert.Equal(16, NewForm(ColourSetting.Colour).BitDepth);
        }
    }
}
