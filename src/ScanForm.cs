/*
 * Scans pages through TWAIN and collects them into one PDF that is written to a given path. The
 * constructor picks a bit depth from the colour setting and sets up TWAIN. Loading the form starts
 * the scan. Each transferred image is converted to PNG at that depth and placed on its own A4
 * page. When scanning completes, the PDF is saved only if at least one page arrived, and the form
 * closes. Connection failures go through a Yes/No retry loop, which either reconnects or sets
 * ScanError and closes the form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TwainDotNet;
using TwainDotNet.WinFroms;
using ScanForm.QuickPDFDLL0816;
using System.Reflection;

namespace ScanForm
{
    public partial class ScanForm : Form
    {
        private Twain _twain;
        private static string QuickPDFDLL = "QuickPDFDLL0816.dll";
        public ScanSettings Settings;
        public int BitDepth;
        public Boolean ScanSucessful;
        public Boolean ScanError;
        private PDFLibrary _pdfLib;
        /// <summary>
        /// True until the first image has been added. AddToPdf uses it to put that image on the
        /// document's existing page instead of creating a new one. ScanningComplete uses it to skip
        /// saving when no page arrived.
        /// </summary>
        private Boolean _isFirstPage;
        private string _pdfPath;
        public ScanForm(ScanSettings settings=null, string pdfPath = "")
        {
            // With no settings the constructor returns before InitializeComponent, so no TWAIN or
            // PDF library is set up and the Load handler is never attached.
            if (settings == null)
                return;

            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = true;
            Load += new System.EventHandler(this.Form1_Load);            
            string exeDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _pdfLib = new PDFLibrary(exeDirectoryPath+"\\"+QuickPDFDLL);
            _pdfLib.UnlockKey("YOUR-QUICKPDF-LICENSE-KEY");
            _isFirstPage = true;
            _pdfPath = pdfPath;
            Settings = settings;
            // Black and white maps to 1, greyscale to 8 and colour to 16. Any other value leaves
            // BitDepth at 0, which ConvertToPng treats the same as 16.
            if (Settings.Resolution.ColourSetting == ColourSetting.BlackAndWhite){
                BitDepth = 1;
            } else if (Settings.Resolution.ColourSetting == ColourSetting.GreyScale) {
                BitDepth = 8;
            } else if (Settings.Resolution.ColourSetting == ColourSetting.Colour)
            {
                BitDepth = 16;
            }
            try{
                InitTwain();
            }catch (TwainException ex){
                AskToRetry(ex,false);
            }
        }
        

        private void Form1_Load(object sender, EventArgs e){
            // Shrinking the form to zero size keeps it out of sight while the TWAIN source runs.
            Size = new Size(0,0);
            StartScanning();
        }

        public void StartScanning(){
            try{
            _twain?.StartScanning(Settings);
            }catch (TwainException ex) {
                AskToRetry(ex,true);
            }
        }


        private void InitTwain() {
            _twain = new Twain(new WinFormsWindowMessageHook(this));
            _twain.TransferImage += delegate(object sender, TransferImageEventArgs args){
                if (args.Image != null){
                    // AddToPdf runs before the flag is cleared, so it still sees true for the
                    // first image and reuses the existing page.
                    AddToPdf(ConvertToPng(args.Image,BitDepth));
                    _isFirstPage = false;
                    args.Image.Dispose();
                }
            };
            _twain.ScanningComplete += delegate(object sender, ScanningCompleteEventArgs args){
                Enabled = true;
                DialogResult = DialogResult.OK;
                // ScanSucessful stays false when no image was transferred, yet DialogResult is
                // still OK.
                if (!_isFirstPage){
                    ScanSucessful = SaveToPdf();
                }
                Close();
            };
        }

        private void AskToRetry(TwainException ex, Boolean startScan)
        {
            Boolean connected;
            do{
                connected = true;
                // Answering No gives up; answering Yes rebuilds the TWAIN object, and any
                // exception from that sets connected to false and shows the prompt again.
                if (MessageBox.Show("Povezava z optičnim čitalnikom ni vzpostavljena.\nResetirajte napravo in pokusite znova. Nadaljujem?", ex.Message , MessageBoxButtons.YesNo) == DialogResult.No){
                    ScanError = true;
                    if (startScan){
                        // From the constructor the form is not shown yet, so the close is deferred
                        // to the Load event instead.
                        Close();
                    }else{
                        Load += delegate (object s, EventArgs e){
                            Close();
                        };
                    }
                    break;
                }
                else{
                    try{
                        // Each retry creates a new Twain instance with its own handlers, replacing
                        // the one held in _twain.
                        InitTwain();
                        if (startScan){
                            _twain.StartScanning(Settings);
                        }
                    }catch{
                        connected = false;
                    }
                }
            } while (!connected);
        }

        private byte[] ConvertToPng(Bitmap bitmap, int bitDepth)
            {
                Bitmap returnImage;
                var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

                if (bitDepth == 1){
                    // The clone in the chosen pixel format is the image that gets encoded. It is
                    // disposed here, while the caller disposes the original bitmap.
                    returnImage = bitmap.Clone(rect, PixelFormat.Format1bppIndexed);
                }else if (bitDepth == 8){
                    returnImage = bitmap.Clone(rect, PixelFormat.Format8bppIndexed);
                } else{
                    returnImage = bitmap.Clone(rect, PixelFormat.Format16bppArgb1555);
                }
                
                
            using (var ms = new MemoryStream())
                {
                    var codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(o => o.FormatID == ImageFormat.Png.Guid);

                    var parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (byte)100);

                    returnImage.Save(ms, codec, parameters);
                    returnImage.Dispose();

                    return ms.ToArray();
                }
        }

        private void AddToPdf(Byte[] image){
            if (!_isFirstPage){
                _pdfLib.SelectPage(_pdfLib.NewPage());
            }
            // The image lands on whichever page is currently selected, and that page is then set
            // to A4. The image is fitted using the page's own width and height as the box size,
            // with the top at the page height.
            _pdfLib.AddImageFromString(image, 0);
            _pdfLib.SetPageSize("A4");
            double width = _pdfLib.PageWidth();
            double height = _pdfLib.PageHeight();
            _pdfLib.FitImage(0, height, width, height,1,1,0);
        }

        public Boolean SaveToPdf(){
            // A return of 0 is treated as a failed save. The folder is then built from the path up
            // to the last backslash, when there is one, and the save is tried once more. For example,
            // "C:\a\b\x.pdf" creates "C:\a\b". Returns whether the file was saved.
            if (_pdfLib.SaveToFile(_pdfPath) == 0)
            {
                string[] strs = _pdfPath.Split('\\');
                string folder = string.Join("\\", strs.Take(strs.Count() - 1));
                if (folder != "")
                    Directory.CreateDirectory(folder);
                return _pdfLib.SaveToFile(_pdfPath) != 0;
            }
            return true;
        }

        private void label1_Click(object sender, EventArgs e){
        }
    }
}
