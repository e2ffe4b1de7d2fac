using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using oblaria.Properties;
using System.Resources;
using oblaria;

namespace oblaria {
    public partial class MainForm : Form {
		public static IList ext_ALLSUPPORTEDFORMATS = new string[]
		{
			"BMP",
			"DIB",
			"RLE",
			"GIF",
			"JPG",
			"JPEG",
			"JPE",
			"JIF",
			"JFIF",
			"THM",
			"PNG",
			"ICO",
			"CUR",
			"ANI",
			"TIF",
			"TIFF",
			"XIF",
			"APD",
			"TGA",
			"VDA",
			"ICB",
			"VST",
			"PCX",
			"WBM",
			"WBMP",
			"WMF",
			"JP2",
			"JPX",
			"JPK",
			"J2K",
			"JPC",
			"J2C",
			"PGX",
			"PBM",
			"PGM",
			"PPM",
			"PNM",
			"PFM",
			"PAM",
			"RAS",
			"MNG",
			"SKA",
			"CR2",
			"CRW",
			"DCR",
			"ERF",
			"MRW",
			"NEF",
			"ORF",
			"PEF",
			"032",
			"MOS",
			"FFF",
			"CS1",
			"BAY",
			"SRF",
			"SR2",
			"RAF",
			"RAW",
			"DNG",
			"X3F",
			"KDC",
			"MFW",
			"MEF",
			"ARW"
		};

		public static IList ext_BMP = new string[]
		{
			"BMP",
			"DIB",
			"RLE"
		};

		public static IList ext_GIF = new string[]
		{
			"GIF"
		};

		public static IList ext_JPG = new string[]
		{
			"JPG",
			"JPEG",
			"JPE",
			"JIF",
			"JFIF",
			"THM"
		};

		public static IList ext_PNG = new string[]
		{
			"PNG"
		};

		public static IList ext_ICO = new string[]
		{
			"ICO",
			"CUR",
			"ANI"
		};

		public static IList ext_TIF = new string[]
		{
			"TIF",
			"TIFF",
			"XIF",
			"APD"
		};

		public static IList ext_TGA = new string[]
		{
			"TGA",
			"VDA",
			"ICB",
			"VST"
		};

		public static IList ext_PCX = new string[]
		{
			"PCX"
		};

		public static IList ext_WBMP = new string[]
		{
			"WBM",
			"WBMP"
		};

		public static IList ext_WMF = new string[]
		{
			"WMF"
		};

		public static IList ext_JP2 = new string[]
		{
			"JP2",
			"JPX",
			"JPK",
			"J2K"
		};

		public static IList ext_JPC = new string[]
		{
			"JPC",
			"J2C"
		};

		public static IList ext_PGX = new string[]
		{
			"PGX"
		};

		public static IList ext_PNM = new string[]
		{
			"PBM",
			"PGM",
			"PPM",
			"PNM",
			"PFM",
			"PAM"
		};

		public static IList ext_RAS = new string[]
		{
			"RAS"
		};

		public static IList ext_MNG = new string[]
		{
			"MNG"
		};

		public static IList ext_SKA = new string[]
		{
			"SKA"
		};

		public static IList ext_RAW = new string[]
		{
			"CR2",
			"CRW",
			"DCR",
			"ERF",
			"MRW",
			"NEF",
			"ORF",
			"PEF",
			"032",
			"MOS",
			"FFF",
			"CS1",
			"BAY",
			"SRF",
			"SR2",
			"RAF",
			"RAW",
			"DNG",
			"X3F",
			"KDC",
			"MFW",
			"MEF",
			"ARW"
		};

		private delegate void SetToolStripEnableDelegate(ToolStripButton toolstr, bool en);
		private delegate void SetUlFormDelegate(Form ul, string Text);
		private delegate void SetUlFormWindowDelegate(Form ul, string Text);
		private delegate void SetUlLabelDelegate(Label ul, string Text);
		private delegate void SetUlLabelWithBarDelegate(LabelWithBar ul, string Text, int currentValue, int maxValue);
		private delegate void SetUlPictureBoxDelegate(PictureBox ul, Image Text);
		private delegate void SetUlRichTextBoxDelegate(RichTextBox ul, string Text);
		private delegate void SetUlRichTextBoxDelegate1(Panel ul);


		private delegate void SetUlSSDelegate(StatusStrip ss);
		private delegate void SetUlToolStripStatusLabelDelegate(ToolStripStatusLabel ul, string Text);
		private delegate void SetUlToolStripStatusLabelDelegate2(ToolStripStatusLabel ul, string Text);
		private delegate void SetUlToolStripStatusLabelImageDelegate(ToolStripStatusLabel ul, Image img);
		private delegate void SetUlToolStripStatusLabelWithBarDelegate(ToolStripStatusLabelWithBar ul, string Text, int currentValue, int maxValue);
		public struct SutterSpeedValueItem
		{
			public double value;
			public string name;
		}

		public class UpdateHistoryInformation : BaseEditingParameterSet
		{
			public string strRealVersionNow = "0.0.0";

			public string strVersionForAutomaticUpdate = "0.0.0";

			public string strMustUpdate = "0";

			public UpdateHistoryInformation(string ProgVer, string ParamName, string ParamType, string ParamVer, string ProgVerRealNow, string ProgVerForAutomaticUpdate) : base(ProgVer, ParamName, ParamType, ParamVer, ProgVerRealNow, ProgVerForAutomaticUpdate)
			{
			}

			public UpdateHistoryInformation(string xmlString) : base(xmlString)
			{
			}

			public override void SaveParams(XmlDocument doc, XmlElement el)
			{
				XmlElement xmlElement = doc.CreateElement("UpdateHistoryInformation");
				xmlElement.SetAttribute("ver_now", this.strRealVersionNow);
				xmlElement.SetAttribute("ver_autoapdate", this.strVersionForAutomaticUpdate);
				xmlElement.SetAttribute("mustupdatenow", this.strMustUpdate);
				el.AppendChild(xmlElement);
			}

			public override void LoadParams(XmlNodeList xmlNodeList)
			{
				for (int i = 0; i < xmlNodeList.Count; i++)
				{
					if (xmlNodeList.Item(i).Name == "UpdateHistoryInformation")
					{
						XmlElement xmlElement = (XmlElement)xmlNodeList.Item(i);
						this.strRealVersionNow = xmlElement.GetAttribute("ver_now");
						this.strVersionForAutomaticUpdate = xmlElement.GetAttribute("ver_autoapdate");
						this.strMustUpdate = xmlElement.GetAttribute("mustupdatenow");
					}
				}
			}
		}

		public enum DeviceMode
		{
			SM_CONVERTIBLESLATEMODE = 8195,
			SM_SYSTEMDOCKED
		}

		public abstract class BaseEditingParameterSet
		{
			private XmlDocument doc;

			private string progVer;

			private string paramName;

			private string paramType;

			private string paramVer;

			private string ProgVerForAutomaticUpdate;

			private string ProgVerRealNow;

			public XmlDocument Doc
			{
				get
				{
					return this.doc;
				}
				set
				{
					this.doc = value;
				}
			}

			public string ProgVer
			{
				get
				{
					return this.progVer;
				}
				set
				{
					this.progVer = value;
				}
			}

			public string ParamName
			{
				get
				{
					return this.paramName;
				}
				set
				{
					this.paramName = value;
				}
			}

			public string ParamType
			{
				get
				{
					return this.paramType;
				}
				set
				{
					this.paramType = value;
				}
			}

			public string ParamVer
			{
				get
				{
					return this.paramVer;
				}
				set
				{
					this.paramVer = value;
				}
			}

			public BaseEditingParameterSet()
			{
			}

			public BaseEditingParameterSet(string xmlString)
			{
				this.doc = new XmlDocument();
				this.doc.XmlResolver = null;
				this.doc.LoadXml(xmlString);
				XmlNode documentElement = this.doc.DocumentElement;
				XmlNodeList xmlNodeList = documentElement.SelectNodes("EditingSet");
				XmlElement xmlElement = (XmlElement)xmlNodeList.Item(0);
				this.ProgVer = xmlElement.GetAttribute("progVer");
				this.ProgVerForAutomaticUpdate = xmlElement.GetAttribute("ProgVerForAutomaticUpdate");
				this.ProgVerRealNow = xmlElement.GetAttribute("ProgVerRealNow");
				this.ParamName = xmlElement.GetAttribute("paramName");
				this.ParamType = xmlElement.GetAttribute("paramType");
				this.ParamVer = xmlElement.GetAttribute("paramVer");
				this.LoadParams(xmlElement.ChildNodes);
			}

			public BaseEditingParameterSet(string ProgVer, string ParamName, string ParamType, string ParamVer)
				: this(ProgVer, ParamName, ParamType, ParamVer, "", "")
			{
			}

			public BaseEditingParameterSet(string ProgVer, string ParamName, string ParamType, string ParamVer, string ProgVerRealNow_, string ProgVerForAutomaticUpdate_)
			{
				this.progVer = ProgVer;
				this.paramName = ParamName;
				this.paramType = ParamType;
				this.paramVer = ParamVer;
				this.ProgVerForAutomaticUpdate = ProgVerForAutomaticUpdate_;
				this.ProgVerRealNow = ProgVerRealNow_;
			}

			public virtual void SaveParams(XmlDocument doc, XmlElement el)
			{
			}

			public virtual void LoadParams(XmlNodeList xmlNodeList)
			{
			}

			public string GetFormattedStringOfXML()
			{
				this.doc = new XmlDocument();
				XmlElement xmlElement = this.doc.CreateElement("root");
				XmlElement xmlElement2 = this.doc.CreateElement("EditingSet");
				xmlElement2.SetAttribute("progVer", this.ProgVer);
				xmlElement2.SetAttribute("paramName", this.ParamName);
				xmlElement2.SetAttribute("paramType", this.ParamType);
				xmlElement2.SetAttribute("paramVer", this.ParamVer);
				xmlElement2.SetAttribute("ProgVerRealNow", this.ProgVerRealNow);
				xmlElement2.SetAttribute("ProgVerForAutomaticUpdate", this.ProgVerForAutomaticUpdate);
				this.SaveParams(this.doc, xmlElement2);
				xmlElement.AppendChild(xmlElement2);
				this.doc.AppendChild(xmlElement);
				MemoryStream memoryStream = new MemoryStream();
				XmlDocument xmlDocument = this.doc;
				xmlDocument.Save(memoryStream);
				memoryStream.Seek(0L, SeekOrigin.Begin);
				string result = Encoding.UTF8.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
				memoryStream.Dispose();
				return result;
			}
		}
    }
}

namespace EasyDigitalPhotoEditor {
}

namespace oblaria.Properties {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(Resources.resourceMan, null))
                {
                    ResourceManager resourceManager = new ResourceManager("oblaria.Properties.Resources", typeof(Resources).Assembly);
                    Resources.resourceMan = resourceManager;
                }
                return Resources.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return Resources.resourceCulture;
            }
            set
            {
                Resources.resourceCulture = value;
            }
        }

        internal Resources()
        {
        }
    }
}

namespace oblaria {
    public class CellImage {
        public Bitmap GetBitmapWithTrans()
		{
			Bitmap result = new Bitmap(10, 10);
			if (this.fullname != "")
			{
				try
				{
					if (File.Exists(this.fullname))
					{
					    MainForm.Instance.WriteLogFile1("GetBitmapWithTrans=" + this.fullname);
						Bitmap bitmap = new Bitmap(this.fullname);
						result = bitmap;
						if (this.Mirror == 1)
						{
							bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
						}
						if (this.L90 == 1)
						{
							bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
						}
						if (this.R90 == 1)
						{
							bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
						}
						if (this.R180 == 1)
						{
							bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
						}
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
			return result;
		}

		public int IdCARCI = -1;

		public int IdFolders = -1;

		public string MD5 = "";

		public ENUM_ORIENTATION OrientationCurrent;

		public ENUM_ORIENTATION OrientationOrig;

		public int Mirror;

		public int L90;

		public int R90;

		public int R180;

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

		public CellImage()
		{
			this.IdCARCI = 0;
			this.IdFolders = 0;
			this.MD5 = "";
			this.OrientationCurrent = ENUM_ORIENTATION.none;
			this.OrientationOrig = ENUM_ORIENTATION.none;
			this.Mirror = 0;
			this.L90 = 0;
			this.R90 = 0;
			this.R180 = 0;
			this.width = 0;
			this.height = 0;
			this.id = 0;
			this.fullname = "";
			this.L1 = 0;
			this.L2 = 0;
			this.L3 = 0;
			this.L4 = 0;
			this.A1 = 0;
			this.A2 = 0;
			this.A3 = 0;
			this.B1 = 0;
			this.B2 = 0;
			this.B3 = 0;
			this.B4 = 0;
		}

		public CellImage(string name, int identificator, int lwidth, int lheight, short r1, short r2, short r3, short r4, short r5, short r6, short r7, short r8, short r9, short g1, short g2, short g3, short g4, short g5, short g6, short g7, short g8, short g9, short b1, short b2, short b3, short b4, short b5, short b6, short b7, short b8, short b9, int IdCARCI_, int IdFolders_, string MD5_, ENUM_ORIENTATION OrientationCurrent_, ENUM_ORIENTATION OrientationOrig_, int Mirror_, int L90_, int R90_, int R180_)
		{
			this.IdCARCI = IdCARCI_;
			this.IdFolders = IdFolders_;
			this.MD5 = MD5_;
			this.OrientationCurrent = OrientationCurrent_;
			this.OrientationOrig = OrientationOrig_;
			this.Mirror = Mirror_;
			this.L90 = L90_;
			this.R90 = R90_;
			this.R180 = R180_;
			this.width = lwidth;
			this.height = lheight;
			this.id = identificator;
			this.fullname = name;
			this.L1 = r1;
			this.L2 = r2;
			this.L3 = r3;
			this.L4 = r4;
			this.L5 = r5;
			this.L6 = r6;
			this.L7 = r7;
			this.L8 = r8;
			this.L9 = r9;
			this.A1 = g1;
			this.A2 = g2;
			this.A3 = g3;
			this.A4 = g4;
			this.A5 = g5;
			this.A6 = g6;
			this.A7 = g7;
			this.A8 = g8;
			this.A9 = g9;
			this.B1 = b1;
			this.B2 = b2;
			this.B3 = b3;
			this.B4 = b4;
			this.B5 = b5;
			this.B6 = b6;
			this.B7 = b7;
			this.B8 = b8;
			this.B9 = b9;
		}

		public CellImage ClonePik()
		{
			return new CellImage
			{
				IdCARCI = this.IdCARCI,
				IdFolders = this.IdFolders,
				MD5 = this.MD5,
				OrientationCurrent = this.OrientationCurrent,
				OrientationOrig = this.OrientationOrig,
				Mirror = this.Mirror,
				L90 = this.L90,
				R90 = this.R90,
				R180 = this.R180,
				width = this.width,
				height = this.height,
				id = this.id,
				fullname = this.fullname,
				L1 = this.L1,
				L2 = this.L2,
				L3 = this.L3,
				L4 = this.L4,
				L5 = this.L5,
				L6 = this.L6,
				L7 = this.L7,
				L8 = this.L8,
				L9 = this.L9,
				A1 = this.A1,
				A2 = this.A2,
				A3 = this.A3,
				A4 = this.A4,
				A5 = this.A5,
				A6 = this.A6,
				A7 = this.A7,
				A8 = this.A8,
				A9 = this.A9,
				B1 = this.B1,
				B2 = this.B2,
				B3 = this.B3,
				B4 = this.B4,
				B5 = this.B5,
				B6 = this.B6,
				B7 = this.B7,
				B8 = this.B8,
				B9 = this.B9
			};
		}
    }
}
