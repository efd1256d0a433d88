/*
 * Parses the colour mode from the first argument, shows a ScanForm dialog built from it and the
 * second argument, then prints the dialog result and the form's outcome.
 */
using System;
using TwainDotNet;

namespace ScanForm.Example
{
    static class Program
    {
        // Example.exe BlackAndWhite|GreyScale|Colour pdfPath
        [STAThread]
        static void Main(string[] args)
        {
            // Enum.Parse matches case-sensitively here and throws ArgumentException for an unknown
            // name.
            var colourSetting = (ColourSetting)Enum.Parse(typeof(ColourSetting), args[0]);
            var settings = new ScanSettings { Resolution = new ResolutionSettings { ColourSetting = colourSetting } };
            var form = new ScanForm(settings, args[1]);
            Console.WriteLine("DialogResult " + form.ShowDialog());
            Console.WriteLine("ScanSucessful " + form.ScanSucessful);
            Console.WriteLine("ScanError " + form.ScanError);
        }
    }
}
