/*
 * Holds data objects for the oblaria namespace. LabDataXmlObject carries nine L/A/B triples of
 * shorts. It writes them as one "lab" XML element with 27 single-letter attributes and reads them
 * back through the same letter mapping, so SaveParams and LoadParams must change together.
 * FolderNode records a folder entry's ids, names, path, creation time and image count, and formats
 * them for display. MetadataOfGoodImage has only a private field and an empty constructor.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace oblaria
{

    internal class MetadataOfGoodImage
    {
        private int idinLocalArray = -1;
        public MetadataOfGoodImage()
        {
        }
    }
    //структура, описывающая набор LAB коэффициентов
    public class LabDataXmlObject : MainForm.BaseEditingParameterSet
    {
        /// <summary>
        /// Fields come in triples L, A, B numbered 1 to 9; as shorts they accept -32768..32767 when
        /// parsed.
        /// </summary>
        public short L1;
        public short A1;
        public short B1;

        public short L2;
        public short A2;
        public short B2;

        public short L3;
        public short A3;
        public short B3;

        public short L4;
        public short A4;
        public short B4;

        public short L5;
        public short A5;
        public short B5;

        public short L6;
        public short A6;
        public short B6;

        public short L7;
        public short A7;
        public short B7;

        public short L8;
        public short A8;
        public short B8;

        public short L9;
        public short A9;
        public short B9;

        public LabDataXmlObject(string ProgVer, string ParamName, string ParamType, string ParamVer)
            : base(ProgVer, ParamName, ParamType, ParamVer)
        {
            
        }

        
        public LabDataXmlObject(string xmlString)
            : base(xmlString)
        {//необходим для парсинга из xml
            
        }

        /// <summary>
        /// Letters run A..Z, then lowercase a, in field order L1, A1, B1, L2, and so on. For
        /// example, L4 is the tenth value and gets "J", and B9 is the 27th and gets "a". The
        /// element is appended as a child of el.
        /// </summary>
        public override void SaveParams(XmlDocument doc, XmlElement el) {
            XmlElement elem = doc.CreateElement("lab");
            elem.SetAttribute("A", this.L1.ToString());
            elem.SetAttribute("B", this.A1.ToString());
            elem.SetAttribute("C", this.B1.ToString());
            elem.SetAttribute("D", this.L2.ToString());
            elem.SetAttribute("E", this.A2.ToString());
            elem.SetAttribute("F", this.B2.ToString());
            elem.SetAttribute("G", this.L3.ToString());
            elem.SetAttribute("H", this.A3.ToString());
            elem.SetAttribute("I", this.B3.ToString());
            elem.SetAttribute("J", this.L4.ToString());
            elem.SetAttribute("K", this.A4.ToString());
            elem.SetAttribute("L", this.B4.ToString());
            elem.SetAttribute("M", this.L5.ToString());
            elem.SetAttribute("N", this.A5.ToString());
            elem.SetAttribute("O", this.B5.ToString());
            elem.SetAttribute("P", this.L6.ToString());
            elem.SetAttribute("Q", this.A6.ToString());
            elem.SetAttribute("R", this.B6.ToString());
            elem.SetAttribute("S", this.L7.ToString());
            elem.SetAttribute("T", this.A7.ToString());
            elem.SetAttribute("U", this.B7.ToString());
            elem.SetAttribute("V", this.L8.ToString());
            elem.SetAttribute("W", this.A8.ToString());
            elem.SetAttribute("X", this.B8.ToString());
            elem.SetAttribute("Y", this.L9.ToString());
            elem.SetAttribute("Z", this.A9.ToString());
            elem.SetAttribute("a", this.B9.ToString());
            el.AppendChild(elem);
        }

        /// <summary>
        /// Each node named "lab" overwrites all 27 fields, so with several such nodes the last one
        /// wins. Other nodes are ignored, and an empty list leaves the fields unchanged.
        /// </summary>
        public override void LoadParams(XmlNodeList xmlNodeList) {
            for (int i = 0; i < xmlNodeList.Count; i++) {
                if (xmlNodeList.Item(i).Name == "lab") {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);

                    // short.Parse throws on a missing, non-numeric or out-of-range attribute,
                    // leaving the fields before it already assigned.
                    this.L1 = short.Parse(el.GetAttribute("A"));
                    this.A1 = short.Parse(el.GetAttribute("B"));
                    this.B1 = short.Parse(el.GetAttribute("C"));

                    this.L2 = short.Parse(el.GetAttribute("D"));
                    this.A2 = short.Parse(el.GetAttribute("E"));
                    this.B2 = short.Parse(el.GetAttribute("F"));

                    this.L3 = short.Parse(el.GetAttribute("G"));
                    this.A3 = short.Parse(el.GetAttribute("H"));
                    this.B3 = short.Parse(el.GetAttribute("I"));

                    this.L4 = short.Parse(el.GetAttribute("J"));
                    this.A4 = short.Parse(el.GetAttribute("K"));
                    this.B4 = short.Parse(el.GetAttribute("L"));

                    this.L5 = short.Parse(el.GetAttribute("M"));
                    this.A5 = short.Parse(el.GetAttribute("N"));
                    this.B5 = short.Parse(el.GetAttribute("O"));

                    this.L6 = short.Parse(el.GetAttribute("P"));
                    this.A6 = short.Parse(el.GetAttribute("Q"));
                    this.B6 = short.Parse(el.GetAttribute("R"));

                    this.L7 = short.Parse(el.GetAttribute("S"));
                    this.A7 = short.Parse(el.GetAttribute("T"));
                    this.B7 = short.Parse(el.GetAttribute("U"));

                    this.L8 = short.Parse(el.GetAttribute("V"));
                    this.A8 = short.Parse(el.GetAttribute("W"));
                    this.B8 = short.Parse(el.GetAttribute("X"));

                    this.L9 = short.Parse(el.GetAttribute("Y"));
                    this.A9 = short.Parse(el.GetAttribute("Z"));
                    this.B9 = short.Parse(el.GetAttribute("a"));

                }

            }
        }

    }


   
    public class FolderNode
    {
        /// <summary>
        /// Not set by any constructor here, so it keeps Guid.Empty until a caller assigns it.
        /// </summary>
        public Guid guidID;

        public FolderNodeTypes NodeType; //тип папки
        public string Type;

        /// <summary>
        /// Both ids default to -1 until the caller assigns them.
        /// </summary>
        public int IdFolders=-1;

        public int IdUpperFolders=-1;

        public string RealName="";

        public string FullFolderPath="";

        public string VirtualName=""; //имя для отображения

        /// <summary>
        /// Captured in local time when the instance is created.
        /// </summary>
        public DateTime  CreatedDate=DateTime.Now;

        public Int32 NumberOfImages = 0;

        private Color colorForeColorGroupNode = Color.FromArgb(40, 40, 80);
        private Color colorForeColorNode = Color.FromArgb(60, 60, 70);
       




        private Font fontGroupFoldeNode = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
        private Font fontFoldeNode = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
        
        

        public int npp = 0;
        public int opened = 0;
        public bool chacked = false;


        /// <summary>
        /// Each constructor sets Type to an empty string and opened to 1.
        /// </summary>
        public FolderNode() 
        {
            NodeType=FolderNodeTypes.FOLDERNODE;
            InitColorAndFonts();
            this.Type="";
            this.opened = 1;
        }

        public FolderNode(FolderNodeTypes fnt)
        {
            NodeType=fnt;
            InitColorAndFonts();
            this.Type="";
            this.opened = 1;
        }

        public void InitColorAndFonts()
        {
            if (NodeType == FolderNodeTypes.ROOTGROUPFOLDERNODE)
            {
            }
            else if (NodeType == FolderNodeTypes.FOLDERNODE)
            {
            }
           
        }



        /// <summary>
        /// RealName and FullFolderPath both receive strFullPath.
        /// </summary>
        public FolderNode(
        string strFullPath,
        string strVirtualName,
        FolderNodeTypes fnt)
        {
            this.VirtualName = strVirtualName;
            this.FullFolderPath = strFullPath;
            this.RealName = strFullPath;
            NodeType =fnt ;
            InitColorAndFonts();
            this.Type="";
            this.opened = 1;
        }

        public override string ToString()
        {
            // For example, FullFolderPath "Pics" with NumberOfImages 12 gives "Pics (12 photos)".
            return FullFolderPath + " (" + NumberOfImages.ToString() + " photos)";
        }
    }  
}
