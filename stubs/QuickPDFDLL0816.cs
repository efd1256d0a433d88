// Stand-in for Quick PDF Library 8.16 (QuickPDFDLL0816.dll), a commercial native Windows library. It
// loads no native file and keeps one document in memory. The licence check stays in force: it
// accepts no key, so the library stays locked and saves nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ScanForm.QuickPDFDLL0816
{
    partial class DLL
    {
        private List<int> shutDownList = new List<int>();
    }

    public class PDFLibrary
    {
        private class Page
        {
            public double Width = 595, Height = 842;
            public List<RectangleF> ImagePlaces = new List<RectangleF>();
        }

        private static readonly DLL dll = new DLL();
        private static int lastInstanceID;
        private readonly List<Page> pages = new List<Page> { new Page() };
        private readonly List<Image> images = new List<Image>();
        private int selectedPage = 1;
        private int selectedImage;

        public PDFLibrary(string dllFileName)
        {
            dll.RegisterForShutdown(++lastInstanceID);
        }

        // The licence check: this stand-in accepts no key.
        public int UnlockKey(string licenseKey)
        {
            return 0;
        }

        public int NewPage()
        {
            pages.Add(new Page());
            return pages.Count;
        }

        public int SelectPage(int pageNumber)
        {
            selectedPage = pageNumber;
            return 1;
        }

        public int AddImageFromString(byte[] imageData, int options)
        {
            try
            {
                images.Add(Image.FromStream(new MemoryStream(imageData)));
            }
            catch (ArgumentException)
            {
                return 0;
            }
            return selectedImage = images.Count;
        }

        public int SetPageSize(string paperName)
        {
            if (paperName != "A4")
                return 0;
            pages[selectedPage - 1].Width = 595;
            pages[selectedPage - 1].Height = 842;
            return 1;
        }

        public double PageWidth()
        {
            return pages[selectedPage - 1].Width;
        }

        public double PageHeight()
        {
            return pages[selectedPage - 1].Height;
        }

        // Scales the selected image into the box with its proportions kept; an alignment of 0, 1
        // or 2 puts it at the box's left/top, centre or right/bottom. Top is measured from the
        // page's foot, as in PDF.
        public int FitImage(double left, double top, double width, double height, int hAlign, int vAlign, int rotate)
        {
            if (selectedImage == 0)
                return 0;
            Image image = images[selectedImage - 1];
            double scale = Math.Min(width / image.Width, height / image.Height);
            double w = image.Width * scale, h = image.Height * scale;
            double x = left + (width - w) * hAlign / 2, y = top - height + (height - h) * (2 - vAlign) / 2;
            pages[selectedPage - 1].ImagePlaces.Add(new RectangleF((float)x, (float)y, (float)w, (float)h));
            return 1;
        }

        // A locked library writes nothing and returns 0, and no key unlocks this one.
        public int SaveToFile(string fileName)
        {
            return 0;
        }
    }
}
