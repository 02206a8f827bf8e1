// Small WDDX 1.0 replacement for the Mueller.Wddx library, which can't be had here:
// it writes packets of a boolean or a string, and reads a packet of a struct of strings and numbers.
using System.Collections;
using System.Security;
using System.Xml;

namespace Mueller.Wddx{
    public class WddxSerializer{
        public string Serialize(object value){
            // Numbers and other non-string types throw here, unlike Mueller.Wddx.
            string data = value is bool ? "<boolean value='"+((bool)value ? "true" : "false")+"'/>" : "<string>"+SecurityElement.Escape((string)value)+"</string>";
            return "<wddxPacket version='1.0'><header/><data>"+data+"</data></wddxPacket>";
        }
    }

    public class WddxDeserializer{
        public object Deserialize(string packet){
            XmlDocument document = new XmlDocument();
            document.LoadXml(packet);
            Hashtable data = new Hashtable();
            foreach(XmlElement var in document.SelectNodes("/wddxPacket/data/struct/var")){
                XmlElement value = (XmlElement)var.FirstChild;
                data[var.GetAttribute("name")] = value.Name == "number" ? (object)int.Parse(value.InnerText) : value.InnerText;
            }
            return data;
        }
    }
}
