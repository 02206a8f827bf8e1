/*
 * Lets a hosted Flash movie open Windows message boxes. Command passes a method name to
 * messageBox, which decodes a WDDX packet into a Hashtable, maps its 1-based integer codes to
 * WinForms enums, shows the dialog and writes an <sf><callback> XML string into the movie's
 * $SFData variable. The callback carries the request's callback_id plus either the DialogResult
 * name or false and an error message. The static serializer and deserializer are shared by every
 * call.
 */
using System;
using AxShockwaveFlashObjects;
using Mueller.Wddx;
using System.Windows.Forms;
using System.Collections;

namespace SharpFlash{
    public class sfSystemMessageBox{
        private static WddxSerializer wddxSerializer=new WddxSerializer();
        private static WddxDeserializer wddxDeserializer = new WddxDeserializer();

        public static void Command(Form form, AxShockwaveFlash flashApp,string list,string method)
        {
            // Only "messageBox" is handled, and any other method name returns without a dialog or
            // a callback.
            switch(method){
                case "messageBox" :
                    messageBox(form, flashApp, list);
                    break;
            }
        }

        public static void messageBox(Form form,AxShockwaveFlash flashApp,string list){
            Hashtable data = (Hashtable)wddxDeserializer.Deserialize(list);
            string text = (string)data["text"];
            string caption = (string)data["caption"];
            // These casts sit outside the try, so a missing or non-integer value throws to the
            // caller and no callback reaches the movie.
            int buttons = (int)data["buttons"];
            int icon = (int)data["icon"];
            int defaultButton = (int)data["defaultButton"];

            MessageBoxButtons messageBoxButtons;
            MessageBoxIcon messageBoxIcon;
            MessageBoxDefaultButton messageBoxDefaultButton;
            // Only the ArgumentException from the three mappers is caught, so an out-of-range code
            // becomes a failure callback and no dialog is shown.
            try{
                messageBoxButtons = getMessageBoxButtonsFromInt(buttons);
                messageBoxIcon = getMessageBoxIconFromInt(icon);
                messageBoxDefaultButton = getMessageBoxDefaultButtonFromInt(defaultButton);
            }catch(ArgumentException e){
                // The failure callback has two args: serialized false, then the mapper's message
                // such as "Invalid icon type".
                flashApp.SetVariable("$SFData","<sf><callback><id>"+(string)data["callback_id"]+"</id><args><arg>"+wddxSerializer.Serialize(false)+"</arg><arg>"+wddxSerializer.Serialize(e.Message)+"</arg></args></callback></sf>");
                return;
            }
            // Blocks until the dialog closes, and result.ToString() gives the enum name, so Yes
            // with buttons code 5 sends "Yes".
            DialogResult result = MessageBox.Show(text, caption, messageBoxButtons, messageBoxIcon, messageBoxDefaultButton);
            flashApp.SetVariable("$SFData","<sf><callback><id>"+(string)data["callback_id"]+"</id><args><arg>"+wddxSerializer.Serialize(result.ToString())+"</arg></args></callback></sf>");
        }

        private static MessageBoxButtons getMessageBoxButtonsFromInt(int buttons){
            // Codes start at 1: 3 gives OKCancel, and 0 or 7 throws.
            switch (buttons){
                case 1 :
                    return MessageBoxButtons.AbortRetryIgnore;
                case 2 :
                    return MessageBoxButtons.OK;
                case 3 :
                    return MessageBoxButtons.OKCancel;
                case 4 :
                    return MessageBoxButtons.RetryCancel;
                case 5 :
                    return MessageBoxButtons.YesNo;
                case 6 :
                    return MessageBoxButtons.YesNoCancel;
                default :
                    throw(new ArgumentException("Invalid button type"));
            }
        }
        private static MessageBoxIcon getMessageBoxIconFromInt(int icon){
            // In WinForms, Hand, Error and Stop share one value, so codes 2, 4 and 8 show the same
            // icon. Asterisk and Information share one too, as do Exclamation and Warning.
            switch (icon){
                case 1 :
                    return MessageBoxIcon.Asterisk;
                case 2 :
                    return MessageBoxIcon.Error;
                case 3 :
                    return MessageBoxIcon.Exclamation;
                case 4 :
                    return MessageBoxIcon.Hand;
                case 5 :
                    return MessageBoxIcon.Information;
                case 6 :
                    return MessageBoxIcon.None;
                case 7 :
                    return MessageBoxIcon.Question;
                case 8 :
                    return MessageBoxIcon.Stop;
                case 9 :
                    return MessageBoxIcon.Warning;
                default :
                    throw(new ArgumentException("Invalid icon type"));
            }
        }
        private static MessageBoxDefaultButton getMessageBoxDefaultButtonFromInt(int defaultButton){
            switch (defaultButton){
                case 1 :
                    return MessageBoxDefaultButton.Button1;
                case 2 :
                    return MessageBoxDefaultButton.Button2;
                case 3 :
                    return MessageBoxDefaultButton.Button3;
                default :
                    throw(new ArgumentException("Invalid default button type"));
            }
        }
    }
}
