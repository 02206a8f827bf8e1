/*
 * Runs sfSystemMessageBox.Command with the "messageBox" command and a WDDX packet, then compares
 * the $SFData variable left on the Flash control with the expected callback document. The first
 * test polls with a WinForms timer for the open dialog, records its caption and text, then clicks
 * its focused button; the theory feeds numbers out of range and expects false plus an error.
 */
using System.Reflection;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using Mueller.Wddx;
using Xunit;

namespace SharpFlash{
    public class sfSystemMessageBoxTests{
        private static WddxSerializer wddxSerializer = new WddxSerializer();

        /// <summary>
        /// The text is escaped as &amp;amp; in XML, so the dialog should show "Save &amp; quit?".
        /// </summary>
        private static string packet(int buttons, int icon, int defaultButton){
            return "<wddxPacket version='1.0'><header/><data><struct><var name='text'><string>Save &amp; quit?</string></var>"
                +"<var name='caption'><string>Editor</string></var><var name='buttons'><number>"+buttons+"</number></var>"
                +"<var name='icon'><number>"+icon+"</number></var><var name='defaultButton'><number>"+defaultButton+"</number></var>"
                +"<var name='callback_id'><string>7</string></var></struct></data></wddxPacket>";
        }

        /// <summary>
        /// Id 7 matches the callback_id sent in the packet.
        /// </summary>
        private static string callback(string args){
            return "<sf><callback><id>7</id><args>"+args+"</args></callback></sf>";
        }

        [Fact]
        public void messageBoxAnswersWithPressedButton(){
            AxShockwaveFlash flashApp = new AxShockwaveFlash();
            string text = null, caption = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            // Returns until a form is open, then stops first so the button is clicked only once.
            timer.Tick += (sender, e) => {
                if(Application.OpenForms.Count == 0) return;
                timer.Stop();
                Form dialog = Application.OpenForms[0];
                caption = dialog.Text;
                // The message text is read through reflection from the private msgbox_text field.
                text = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                ((Button)dialog.ActiveControl).PerformClick();
            };
            timer.Start();
            // With buttons 5, icon 7 and default button 2, clicking the focused button should
            // answer "No".
            sfSystemMessageBox.Command(new Form(), flashApp, packet(5, 7, 2), "messageBox");
            Assert.Equal("Save & quit?", text);
            Assert.Equal("Editor", caption);
            Assert.Equal(callback("<arg>"+wddxSerializer.Serialize("No")+"</arg>"), flashApp.GetVariable("$SFData"));
        }

        /// <summary>
        /// Each row puts one value out of range (buttons 7, icon 10, default button 4), and the
        /// reply is false followed by that error message.
        /// </summary>
        [Theory]
        [InlineData(7, 7, 2, "Invalid button type")]
        [InlineData(5, 10, 2, "Invalid icon type")]
        [InlineData(5, 7, 4, "Invalid default button type")]
        public void messageBoxAnswersFalseWhenNumberIsOutOfRange(int buttons, int icon, int defaultButton, string error){
            AxShockwaveFlash flashApp = new AxShockwaveFlash();
            sfSystemMessageBox.Command(new Form(), flashApp, packet(buttons, icon, defaultButton), "messageBox");
            Assert.Equal(callback("<arg>"+wddxSerializer.Serialize(false)+"</arg><arg>"+wddxSerializer.Serialize(error)+"</arg>"), flashApp.GetVariable("$SFData"));
        }
    }
}
