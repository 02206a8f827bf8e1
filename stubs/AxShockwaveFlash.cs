// Stand-in for the Flash Player ActiveX control (AxShockwaveFlash), which can't be had here:
// it plays no movie, it only keeps the variables set in it so that a host or a test can read them.
using System.Collections;

namespace AxShockwaveFlashObjects{
    public class AxShockwaveFlash{
        private Hashtable variables = new Hashtable();

        public void SetVariable(string name, string value){
            variables[name] = value;
        }

        public string GetVariable(string name){
            return (string)variables[name];
        }
    }
}
