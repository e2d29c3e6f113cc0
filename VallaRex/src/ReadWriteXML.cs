using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace amsIOTClient
{
    public class DeviceNode
    {
        public string xName;
        public string xId;
        public string xIP;
        public string xPort;
        public bool xRegsvr32State;
        public bool xEnableAxCOMstate;

        public DeviceNode(string name, string id, string ip, string port)
        {
            xName = name;
            xId = id;
            xIP = ip;
            xPort = port;
        }
    }

    /// <summary>
    /// 设备配置：程序目录下 devices.xml 中的第 index 个 device 节点。
    /// </summary>
    public class ReadWriteXML
    {
        private static readonly string sXmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.xml");

        public DeviceNode getFromXml_devices(int index)
        {
            if (!File.Exists(sXmlPath))
            {
                return null;
            }
            XElement xDevice = XDocument.Load(sXmlPath).Root.Elements("device").ElementAtOrDefault(index);
            if (xDevice == null)
            {
                return null;
            }
            DeviceNode node = new DeviceNode((string)xDevice.Attribute("name"), (string)xDevice.Attribute("id"),
                (string)xDevice.Attribute("ip"), (string)xDevice.Attribute("port"));
            node.xRegsvr32State = (bool?)xDevice.Attribute("regsvr32") ?? false;
            node.xEnableAxCOMstate = (bool?)xDevice.Attribute("enableAxCOM") ?? false;
            return node;
        }

        public void saveToXml_devices(DeviceNode node, int index)
        {
            XDocument xDoc = File.Exists(sXmlPath) ? XDocument.Load(sXmlPath) : new XDocument(new XElement("devices"));
            XElement xDevice = new XElement("device",
                new XAttribute("name", node.xName ?? ""), new XAttribute("id", node.xId ?? ""),
                new XAttribute("ip", node.xIP ?? ""), new XAttribute("port", node.xPort ?? ""),
                new XAttribute("regsvr32", node.xRegsvr32State), new XAttribute("enableAxCOM", node.xEnableAxCOMstate));
            XElement[] xAll = xDoc.Root.Elements("device").ToArray();
            if (index < xAll.Length)
            {
                xAll[index].ReplaceWith(xDevice);
            }
            else
            {
                xDoc.Root.Add(xDevice);
            }
            xDoc.Save(sXmlPath);
        }
    }
}
