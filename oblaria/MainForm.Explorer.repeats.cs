// Repeats of declarations from MainForm.Explorer.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

        public void LoadMasterImage()
        {
            
                // A new dialog is created on each call, so the filter and the start folder are set
                // afresh every time the method runs.
                openFileDialog1 = new OpenFileDialog();
            // The remembered folder is used as the start directory only while it still exists;
            // otherwise the dialog chooses its own starting place.
            if (Directory.Exists(global_strLastOpenedFolderWithSourceImages))
            {
                try
                {
                    openFileDialog1.InitialDirectory = global_strLastOpenedFolderWithSourceImages;
                }
                catch
                { }
            }
            // Filter entries are label|pattern pairs. The first entry shows all five extensions
            // together, then there is one entry per format, with labels taken from the language
            // dictionary.
            openFileDialog1.Filter = GS("str_Imagefiles")+" (*.BMP, *.JPG, *.GIF, *.TIF, *.PNG)| *.bmp;*.jpg;*.gif; *.tif; *.png;|Bitmap "+GS("str_File")+"(*.bmp)|*.bmp|GIF "+GS("str_File")+"(*.gif)|*.gif|JPEG "+GS("str_File")+"(*.jpg)|*.jpg|TIF "+GS("str_File")+"(*.tif)|*.tif|PNG "+GS("str_File")+"(*.png)|*.png";

            openFileDialog1.ShowHelp = true;
                openFileDialog1.ShowHelp = true;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {                         

                        // The file and its folder are remembered before loading starts, so they
                        // stay updated even when a later step throws and the error box is shown.
                        strImageName = openFileDialog1.FileName;
                        global_strLastOpenedSourceImage = openFileDialog1.FileName;
                        global_strLastOpenedFolderWithSourceImages = Path.GetDirectoryName(openFileDialog1.FileName);
                        // Order matters here. The file is loaded first, then both views are built
                        // from it, and only then are proportions and labels recomputed. The flags
                        // make the second view redraw on its next timer tick and make the grid be
                        // rebuilt.
                        OpeningSourceFile(strImageName);
                        initImage();
                        initImage2();
                        GetProrortionsForMasterImage();
                        GetValuesFromControlsAndRefreshLabels();
                        parametersChanged_MustRedraw2 = true;
                        must_make_grid = true;
                        cell_images_collected = false;
                        button8.Text = GS("ep_MakeGrid");
                    }
                    catch (Exception exc)
                    {
                        
                        MessageBox.Show(
                            "Error: Could not read file from disk. Original error: " +
                            exc.Message);
                    }
                }
           
        }

            public void ShowNumberOfSelectedOriginals()
        {
            // Counts images across folders whose node flag chacked is set, not the list box check
            // state. For example, checked nodes with 40 and 120 images give 160.
            intnumberOfSelectedOriginals = 0;
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                FolderNode ffnn = (FolderNode)checkedListBox1.Items[i];
                if (ffnn.chacked)
                {
                    intnumberOfSelectedOriginals = intnumberOfSelectedOriginals + ffnn.NumberOfImages;
                }
            }
            label_numberOfOriginals.Text = GS("str_Numberofselectedcellimageoriginals")+": " + intnumberOfSelectedOriginals.ToString();
            toolStripStatusLabel3.Text = GS("str_Numberofselectedcellimageoriginals") + ": " + intnumberOfSelectedOriginals.ToString();
            is2IsBaseMoreThen150Photos = false;
            // At max150 or more, the flag is set and label18 is hidden; below that, the label is
            // shown.
            if (intnumberOfSelectedOriginals >= max150)
            {
                is2IsBaseMoreThen150Photos = true; label18.Visible = false;
            }
            else
            { label18.Visible = true; }
            linkLabel3.Text = GS("str_Note_AboutDownloadingArchiveswithPhotos");
            updateinfo();
        }

        public string GetIdsOfSelectedFolders()
        {
            // The list is bracketed by -7 and -8, so it is never empty. Checked folders 3 and 5
            // give "(-7, 3, 5, -8)", and no checked folders give "(-7, -8)".
            string comma_idFolders_queue = "(-7";
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                FolderNode ffnn = (FolderNode)checkedListBox1.Items[i];
                if (ffnn.chacked)
                {
                    comma_idFolders_queue = comma_idFolders_queue + ", " + ffnn.IdFolders.ToString();
                }
            }
            comma_idFolders_queue += ", -8)";
            return comma_idFolders_queue;
        }
}
}
