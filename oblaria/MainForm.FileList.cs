/*
 * Gathers FileData entries for the files under the folder in the path field, and builds the
 * ordered list of zoom ratios and their labels. getFiles reads the Extensions and Recursive fields
 * and calls checkFile to filter by extension. InitZoomValueStrings replaces ZoomValueStrings each
 * time it runs.
 */
namespace oblaria
{
	using System;
	using System.Drawing;
	using System.Windows.Forms; 
	using System.IO;
	using System.Drawing.Imaging;
	using System.Collections;
	using System.Security.Cryptography;
	using Microsoft.Win32;
	using System.Net.NetworkInformation;
	using ZoomValueItem = oblaria.MainForm.SutterSpeedValueItem;
	using System.Runtime.InteropServices;

	public partial class MainForm:
		System.Windows.Forms.Form
	{



        #region SendMsgToForm




        #endregion SendMsgToForm
        


        #region A
		
		
		
        #region GS Function, GetString
		
		
		
		#endregion GS Function, GetString
		
		/// <summary>
		/// Returns every file directly in path that passes the extension filter, then, when
		/// Recursive is set, those of each subfolder in turn, depth first. Any error while listing
		/// files or folders is swallowed, leaving what was gathered so far.
		/// </summary>
		public ArrayList getFiles()
		{
			DirectoryInfo di=new DirectoryInfo(this.path);
			FileInfo[] files;
			DirectoryInfo[] dirs;
			ArrayList mylist=new ArrayList();

			// Only this check throws to the caller. A missing subfolder during recursion throws
			// inside the folder loop, and that loop's catch ends the scan of the remaining sibling
			// folders.
			if (!di.Exists)
			{
				throw (new Exception("Source directory doesn't exist: " + path));
			}

			try
			{
				files=di.GetFiles();
				for(int j=0;j<files.Length;j++)
				{
					// A null Extensions keeps all files; otherwise checkFile decides from the
					// extension, such as ".jpg".
					if(this.Extensions==null)
					{
						mylist.Add(new FileData(files[j].FullName,files[j].Name,files[j].Extension,files[j].Length,files[j].DirectoryName));
					}
					else
					{
						if(this.checkFile(files[j].Extension))
						{
							mylist.Add(new FileData(files[j].FullName,files[j].Name,files[j].Extension,files[j].Length,files[j].DirectoryName));
						}
					}
				}
			}
			catch
			{}
			files=null;
		
			// Without recursion the field path is left unchanged.
			if(this.Recursive==false)
			{
				return mylist;
			}

			try
			{
				dirs=di.GetDirectories();
				for(int cnt=0;cnt<dirs.Length;cnt++)
				{
					// The recursive call reads its folder from the path field, so after a
					// recursive scan path holds the last subfolder visited rather than the
					// starting folder.
					this.path=dirs[cnt].FullName;
					ArrayList list2=new ArrayList();
					list2=getFiles();
					for(int k=0;k<list2.Count;k++)
					{
						FileData newfd=(FileData)list2[k];
						// Each child entry is copied field by field into a new FileData before
						// being appended after this folder's own files.
						mylist.Add(new FileData(newfd.FullName,newfd.Name,newfd.Extension,newfd.Length,newfd.Folder));
					}
				}
			}
			catch
			{}
			dirs=null;
			di=null;
			return mylist;
		}
		
		#endregion A
		
		#region Zoomables


		/// <summary>
		/// Ratios run from smallest to largest, and the list index gives the zoom step. Each name
		/// "a:b" matches value a/b; for example, "1:4" is 0.25 and "2:1" is 2.0.
		/// </summary>
		private void InitZoomValueStrings()
		{
			this.ZoomValueStrings = new ArrayList();

			ZoomValueItem item;
			item = new ZoomValueItem();
			item.value = 1.0 / 20; 	item.name = "1:20";			this.ZoomValueStrings.Add(item);

			item.value = 1.0 / 15; 	item.name = "1:15";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 14; 	item.name = "1:14";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 13; 	item.name = "1:13";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 12; 	item.name = "1:12";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 11; 	item.name = "1:11";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 10; 	item.name = "1:10";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 9;	item.name = "1:9";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 8;	item.name = "1:8";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 7;	item.name = "1:7";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 6;	item.name = "1:6";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 5;	item.name = "1:5";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 4;	item.name = "1:4";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 3;	item.name = "1:3";			this.ZoomValueStrings.Add(item);
			item.value = 1.0 / 2;	item.name = "1:2";			this.ZoomValueStrings.Add(item);
			item.value = 1.0;		item.name = "1:1";			this.ZoomValueStrings.Add(item);
			item.value = 2;		item.name = "2:1";			this.ZoomValueStrings.Add(item);
			item.value = 3;		item.name = "3:1";			this.ZoomValueStrings.Add(item);
			item.value = 4;		item.name = "4:1";			this.ZoomValueStrings.Add(item);
			item.value = 5;		item.name = "5:1";			this.ZoomValueStrings.Add(item);
			item.value = 6;		item.name = "6:1";			this.ZoomValueStrings.Add(item);
			item.value = 7;		item.name = "7:1";			this.ZoomValueStrings.Add(item);
			item.value = 8;		item.name = "8:1";			this.ZoomValueStrings.Add(item);
			item.value = 9;		item.name = "9:1";			this.ZoomValueStrings.Add(item);
			item.value = 10;		item.name = "10:1";			this.ZoomValueStrings.Add(item);
			item.value = 15;		item.name = "15:1";			this.ZoomValueStrings.Add(item);
		}
		
		#endregion Zoomables


		

        #region Navigatables






		#endregion Navigatables

	}
}
