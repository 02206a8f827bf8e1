// Does SharpFlash's part for this plug-in: hands the command on the command line to it, then prints its answer to the movie.
using System;
using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace SharpFlash{
    public class Program{
        [STAThread]
        public static void Main(string[] args){
            AxShockwaveFlash flashApp = new AxShockwaveFlash();
            // Command takes the packet first, so args[1] is the packet and args[0] the command.
            sfSystemMessageBox.Command(new Form(), flashApp, args[1], args[0]);
            Console.WriteLine(flashApp.GetVariable("$SFData"));
        }
    }
}
