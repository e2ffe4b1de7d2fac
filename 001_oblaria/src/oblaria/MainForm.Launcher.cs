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
    //структура, описывающая элемент коллажа
    public class CellImage
    {
        /// <summary>
        /// The nine L/A/B triples hold the photo's colour statistics. LabDataXmlObject uses the
        /// same fields when saving them as XML.
        /// </summary>
        public string fullname;

        public int width;
        public int height;

        public int id;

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

        /// <summary>
        /// Loads the file and applies the stored flip and rotation flags. The mirror is applied
        /// first, then the rotations in turn, so the flags add up: L90 and R90 both set give 270 +
        /// 90 = no rotation. An empty name, a missing file or a load error returns a blank 10x10
        /// bitmap. The caller owns the result.
        /// </summary>
        public Bitmap GetBitmapWithTrans()
        {
            Bitmap imageOrig = new Bitmap(10,10);
            if (this.fullname!="")
            {
                try 
                {
                    if (System.IO.File.Exists(fullname))
                    {
                        
                        MainForm.Instance.WriteLogFile1("GetBitmapWithTrans=" + fullname);
                        // GDI+ keeps the file locked until this bitmap is disposed.
                        imageOrig = new Bitmap(fullname);
                        //применяем транформации к изображению
                        if (Mirror == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        }
                        if (L90 == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.Rotate270FlipNone);

                        }
                        if (R90 == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        if (R180 == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                    }
                   
                }
                catch (Exception)
                {
                }
                
            }
            
            return imageOrig;


        }

        /// <summary>
        /// These initial values are overwritten by both constructors. The default constructor sets
        /// the ids to 0, not -1.
        /// </summary>
        public int IdCARCI = -1;
        public int IdFolders = -1;
        public string MD5 = "";
        public ENUM_ORIENTATION OrientationCurrent = ENUM_ORIENTATION.none;
        public ENUM_ORIENTATION OrientationOrig = ENUM_ORIENTATION.none;
        public int Mirror = 0;
        public int L90 = 0;
        public int R90 = 0;
        public int R180 = 0;

        /// <summary>
        /// Statistics fields not assigned here keep their default of 0.
        /// </summary>
        public CellImage()
        {
            IdCARCI = 0;
            IdFolders = 0;
            MD5 = "";
            OrientationCurrent = ENUM_ORIENTATION.none;
            OrientationOrig = ENUM_ORIENTATION.none;
            Mirror = 0;
            L90 = 0;
            R90 = 0;
            R180 = 0;

            width = 0;
            height = 0;
            id = 0;
            fullname = "";
            L1 = 0;
            L2 = 0;
            L3 = 0;
            L4 = 0;

            A1 = 0;
            A2 = 0;
            A3 = 0;

            B1 = 0;
            B2 = 0;
            B3 = 0;
            B4 = 0;



        }
        /// <summary>
        /// Parameter order is all nine L values (r1..r9), then all nine A values (g1..g9), then all
        /// nine B values (b1..b9). This differs from the interleaved L,A,B order used in the XML.
        /// </summary>
        public CellImage(
            string name,
            int identificator,
            int lwidth,
            int lheight,
            short r1,
            short r2,
            short r3,
            short r4,
            short r5,
            short r6,
            short r7,
            short r8,
            short r9,
            short g1,
            short g2,
            short g3,
            short g4,
            short g5,
            short g6,
            short g7,
            short g8,
            short g9,
            short b1,
            short b2,
            short b3,
            short b4,
            short b5,
            short b6,
            short b7,
            short b8,
            short b9,
            int IdCARCI_,
            int IdFolders_,
            string MD5_,
            ENUM_ORIENTATION OrientationCurrent_,
            ENUM_ORIENTATION OrientationOrig_,
            int Mirror_,
            int L90_,
            int R90_,
            int R180_
            )
        {
            IdCARCI = IdCARCI_;
            IdFolders = IdFolders_;
            MD5 = MD5_;
            OrientationCurrent = OrientationCurrent_;
            OrientationOrig = OrientationOrig_;
            Mirror = Mirror_;
            L90 = L90_;
            R90 = R90_;
            R180 = R180_;

            width = lwidth;
            height = lheight;
            id = identificator;
            fullname = name;

            L1 = r1;
            L2 = r2;
            L3 = r3;
            L4 = r4;
            L5 = r5;
            L6 = r6;
            L7 = r7;
            L8 = r8;
            L9 = r9;

            A1 = g1;
            A2 = g2;
            A3 = g3;
            A4 = g4;
            A5 = g5;
            A6 = g6;
            A7 = g7;
            A8 = g8;
            A9 = g9;

            B1 = b1;
            B2 = b2;
            B3 = b3;
            B4 = b4;
            B5 = b5;
            B6 = b6;
            B7 = b7;
            B8 = b8;
            B9 = b9;

        }
        /// <summary>
        /// Copies the object field by field through the full constructor. A new field has to be
        /// added both there and here, or clones lose it.
        /// </summary>
        public CellImage ClonePik() 
        {
            return new CellImage(
            this.fullname,
            this.id,
            this.width,
            this.height,
            this.L1,
            this.L2,
            this.L3,
            this.L4,
            this.L5,
            this.L6,
            this.L7,
            this.L8,
            this.L9,
            this.A1,
            this.A2,
            this.A3,
            this.A4,
            this.A5,
            this.A6,
            this.A7,
            this.A8,
            this.A9,
            this.B1,
            this.B2,
            this.B3,
            this.B4,
            this.B5,
            this.B6,
            this.B7,
            this.B8,
            this.B9,
            this.IdCARCI,
            this.IdFolders,
            this.MD5,
            this.OrientationCurrent,
            this.OrientationOrig,
            this.Mirror,
            this.L90,
            this.R90,
            this.R180                
                );
                  
        
        }
	}

    internal class MetadataOfGoodImage
    {
        private int idinLocalArray = -1;
        public MetadataOfGoodImage()
        {
        }
    }
    //структура, описывающая набор LAB коэффициентов
    public class LabDataXmlObject : BaseEditingParameterSet
    {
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
        /// Attribute letters A..Z and then lowercase "a" hold the 27 values in the order L1, A1,
        /// B1, L2 and so on. Changing a letter or the order breaks loading of files already saved,
        /// and LoadParams must use the same mapping.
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
        /// Every "lab" element overwrites all the fields, so the last one wins, and other elements
        /// are ignored. An empty list leaves the values untouched. A missing attribute yields "",
        /// which makes short.Parse throw FormatException. A value outside -32768..32767 throws
        /// OverflowException. Fields parsed before the failure keep their new values.
        /// </summary>
        public override void LoadParams(XmlNodeList xmlNodeList) {
            for (int i = 0; i < xmlNodeList.Count; i++) {
                if (xmlNodeList.Item(i).Name == "lab") {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);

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


   
    /// <summary>
    /// Describes a source folder and its photo count. ToString gives list text such as "D:\Photos
    /// (12 photos)".
    /// </summary>
    public class FolderNode
    {
        public Guid guidID;

        public FolderNodeTypes NodeType; //тип папки
        public string Type;

        public int IdFolders=-1;

        public int IdUpperFolders=-1;

        public string RealName="";

        public string FullFolderPath="";

        public string VirtualName=""; //имя для отображения

        /// <summary>
        /// Local time when the node object is created, not the folder's own creation time.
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


        public FolderNode() 
        {
            NodeType=FolderNodeTypes.FOLDERNODE;
            InitColorAndFonts();
            this.Type="";
            // Every constructor marks the node as opened.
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



        public FolderNode(
        string strFullPath,
        string strVirtualName,
        FolderNodeTypes fnt)
        {
            this.VirtualName = strVirtualName;
            this.FullFolderPath = strFullPath;
            // RealName is set to the full path, the same value as FullFolderPath.
            this.RealName = strFullPath;
            NodeType =FolderNodeTypes.FOLDERNODE ;
            InitColorAndFonts();
            this.Type="";
            this.opened = 1;
        }

        public override string ToString()
        {
            return FullFolderPath + " (" + NumberOfImages.ToString() + " photos)";
        }
    }  
}
