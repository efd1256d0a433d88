// Stand-in for TwainDotNet, which drives a scanner through the Windows TWAIN DLL. It holds only the
// members ScanForm uses. The scanner behind it is the folder named by the environment variable
// SCANNER_PAGES: each image file in it, in name order, is one scanned page.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using TwainDotNet.WinFroms;

namespace TwainDotNet
{
    public enum ColourSetting { BlackAndWhite, GreyScale, Colour }

    public class ResolutionSettings
    {
        public ColourSetting ColourSetting;
    }

    public class ScanSettings
    {
        public ResolutionSettings Resolution;
    }

    public class TwainException : Exception
    {
        public TwainException(string message) : base(message) { }
    }

    public class TransferImageEventArgs : EventArgs
    {
        public Bitmap Image;
    }

    public class ScanningCompleteEventArgs : EventArgs
    {
    }

    public class Twain
    {
        public event EventHandler<TransferImageEventArgs> TransferImage;
        public event EventHandler<ScanningCompleteEventArgs> ScanningComplete;

        // With SCANNER_PAGES unset no scanner is installed, and setting TWAIN up fails.
        public Twain(WinFormsWindowMessageHook messageHook)
        {
            if (Environment.GetEnvironmentVariable("SCANNER_PAGES") == null)
                throw new TwainException("No scanner installed: SCANNER_PAGES is not set");
        }

        public void StartScanning(ScanSettings settings)
        {
            string folder = Environment.GetEnvironmentVariable("SCANNER_PAGES");
            if (!Directory.Exists(folder))
                throw new TwainException("Scanner not reachable: SCANNER_PAGES names no folder");
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
                TransferImage?.Invoke(this, new TransferImageEventArgs { Image = new Bitmap(file) });
            ScanningComplete?.Invoke(this, new ScanningCompleteEventArgs());
        }
    }
}

namespace TwainDotNet.WinFroms
{
    public class WinFormsWindowMessageHook
    {
        public WinFormsWindowMessageHook(System.Windows.Forms.Form window)
        {
        }
    }
}
