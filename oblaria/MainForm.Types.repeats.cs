// Repeats of declarations from MainForm.Types.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

    /// <summary>
    /// Handles a press on the mosaic panel. A left click hit-tests every first-level block and its
    /// sub-cells, marks the cell under the cursor as selected and stores its id, newid and MD5 in
    /// the selection fields, then repaints. Clicks are ignored while
    /// booltartCreationOfMosaicFactoryRunning3 is set.
    /// </summary>
    private void panel1_MouseDown(object sender, MouseEventArgs e) {
		if (!this.booltartCreationOfMosaicFactoryRunning3) {
			// AutoScrollPosition is zero or negative once the panel is scrolled, so subtracting it
			// turns the client point into content coordinates. For example, a click at X 40 with
			// the view scrolled 200 pixels right gives num 240.
			int num = e.X - this.panel1.AutoScrollPosition.X;
			int num2 = e.Y - this.panel1.AutoScrollPosition.Y;
			if (e.Button == MouseButtons.Left) {
				// Selection is cleared before the scan, so a click that hits no cell leaves
				// numberOfSelectedImage1 at -1 and iSelectedImage at 0.
				this.numberOfSelectedImage1 = -1;
				this.carci_of_selected_image_MD5 = "";
				this.carci_of_selected_newid = 0;
				this.iSelectedImage = 0;
				int num6;
				int num7;
				int num14;
				for (int i = 0; i < this.array_SourceMiniCells2_FirstLevel_ids.Count; i++) {
					int num5 = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];
					SCellSimpleObj2 sCellSimpleObj = Instance.dict_SourceMiniCells2_simple[num5];
					num6 = 0;
					num7 = 0;
					// The cell side in pixels doubles for each level above the last. With
					// intLastLevelSizeForView 8, intLevels 3 and level 2 it is 8 * 2^2 = 32, so a
					// block at intXOfLevel 3 covers x 96 to 128.
					num14 = this.intLastLevelSizeForView * (int)Math.Pow(2.0, (double)(this.intLevels - sCellSimpleObj.level + 1));
					int num10 = num14;
					num6 = sCellSimpleObj.intXOfLevel * num14;
					num7 = sCellSimpleObj.intYOfLevel * num14;
					// The block test is inclusive on both edges, so a click on a shared border
					// matches both neighbours; both are marked and the later block in the list
					// overwrites the selection fields.
					if (num >= num6 & num <= num6 + num10 & num2 >= num7 & num2 <= num7 + num10) {
						if (sCellSimpleObj.bool_firstLevel_and_Splitted) {
							ArrayList arrayList = sCellSimpleObj.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);
							int j = 0;
							while (j < sCellSimpleObj.arrayList_WithAllSplittedCells.Count) {
								SCellSimpleObj2 sCellSimpleObj2 = this.dict_SourceMiniCells2_simple[(int)sCellSimpleObj.arrayList_WithAllSplittedCells[j]];
								int num16 = 0;
								int num17 = 0;
								int num18 = 0;
								num14 = this.intLastLevelSizeForView * (int)Math.Pow(2.0, (double)(this.intLevels - sCellSimpleObj2.level + 1));
								num18 = num14;
								num16 = sCellSimpleObj2.intXOfLevel * num14;
								num17 = sCellSimpleObj2.intYOfLevel * num14;
								// Sub-cells use strict comparisons, so a click exactly on a
								// sub-cell border selects none of the sub-cells meeting there.
								if (num > num16 & num < num16 + num18 & num2 > num17 & num2 < num17 + num18) {
									// Every sub-cell of the hit block is visited, so this sets the
									// one under the cursor to 1 and the else branch clears all the
									// others.
									sCellSimpleObj2.selected = 1;
									this.iSelectedImage = 1;
									this.numberOfSelectedImage1 = sCellSimpleObj2.id;
									// id_of_selected_block_of_first_level is written only on this
									// path and is not cleared above, so a click on an unsplit
									// block leaves its previous value.
									this.id_of_selected_block_of_first_level = sCellSimpleObj.id;
									this.carci_of_selected_newid = sCellSimpleObj2.newid;
									this.carci_of_selected_image_MD5 = sCellSimpleObj2.newMD5_user_selected;
								} else {
									sCellSimpleObj2.selected = 0;
								}
								j++;
							}
							arrayList.Clear();
							sCellSimpleObj.selected = 1;
						}
						if (!sCellSimpleObj.bool_firstLevel_and_Splitted) {
							sCellSimpleObj.selected = 1;
							this.iSelectedImage = 1;
							this.numberOfSelectedImage1 = sCellSimpleObj.id;
							this.carci_of_selected_newid = sCellSimpleObj.newid;
							this.carci_of_selected_image_MD5 = sCellSimpleObj.newMD5_user_selected;
						} else {
							// This is reached for split blocks, so the 1 written above is replaced
							// here and only the sub-cell stays marked; an unsplit block is itself
							// the selection.
							sCellSimpleObj.selected = 0;
						}
					} else {
						// Blocks away from the click have their own mark and the marks of all
						// their listed sub-cells cleared, so marks left by an earlier click are
						// removed.
						ArrayList arrayList2 = sCellSimpleObj.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);
						for (int k = 0; k < sCellSimpleObj.arrayList_WithAllSplittedCells.Count; k++) {
							SCellSimpleObj2 sCellSimpleObj3 = this.dict_SourceMiniCells2_simple[(int)sCellSimpleObj.arrayList_WithAllSplittedCells[k]];
							sCellSimpleObj3.selected = 0;
						}
						arrayList2.Clear();
						sCellSimpleObj.selected = 0;
					}
				}
				// panel3 is repainted only when something was selected, while panel2 and panel1
				// are always redrawn so that cleared marks disappear.
				if (this.iSelectedImage != 0) {
					this.panel3.Refresh();
				}
				this.panel2.Refresh();
				this.RedrawPanel1();
			}
		}
	}

    private void checkBox3_CheckedChanged(object sender, EventArgs e) {
		// Stores the check box state in shouw_duplicate_images each time it changes.
		shouw_duplicate_images = checkBox3.Checked;
	}

    private void pictureBox2_Click_1(object sender, EventArgs e) {
		GoToYoutubePlaylist();
	}

    private void linkLabel4_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e) {
		Purchase();
	}


    private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e) {
	}

    private void linkLabel4_MouseClick(object sender, MouseEventArgs e) {
		Purchase();
	}

    /// <summary>
    /// These lock objects are static, so one instance of each is shared by every MainForm. Readonly
    /// keeps the reference that a lock statement uses from being swapped while the lock is held.
    /// </summary>
    public static readonly object localLockerForThumbNailCreation = new object();
    public static readonly object localLockerForArrayList = new object();
		public static readonly object local1dbLocker = new object();
		public static readonly object tndbLocker = new object();
    private static readonly object countLock2 = new object();

    private static readonly object countLock_JPG = new object();

    private static readonly object countLock7 = new object();

    private static readonly object locker_forResizer = new object();


        public static readonly object cash2locker = new object();
    public static readonly object cashlocker = new object();
    public static readonly object cash = new object();


    /// <summary>
    /// button10, button18 and button19 merge levels 4, 5 and 6 in turn.
    /// </summary>
    private void button10_Click(object sender, EventArgs e) {
		MergeLevel(4);
	}

    /// <summary>
    /// Collapses every sub-cell at level_to_merge into its father. Each pass scans the split
    /// first-level blocks, merges the first matching sub-cell it finds, and starts over until a
    /// full pass finds none. It does nothing while any creation flag is set, when Instance.size_ax
    /// is not positive, or before cell_images_collected is true.
    /// </summary>
    public void MergeLevel(int level_to_merge) {
		bool flag = false;
		if (!this.booltartCreationOfMosaicFactoryRunning3 && !Instance.boolStartCreationOfMosaicFactoryRunning_Segmentation && !boolStartCreationOfMosaicFactoryRunning_2 && Instance.size_ax > 0) {
			is_split_cell = true;
			if (Instance.cell_images_collected) {
				bool flag2 = true;
				// flag2 repeats the scan after a merge, because the merge rewrites
				// dict_SourceMiniCells2_simple and the entries being walked. flag stops both loops
				// right after one merge so that no stale entry is used.
				while (flag2) {
					flag2 = false;
					flag = false;
					for (int i = 0; i < Instance.array_SourceMiniCells2_FirstLevel_ids.Count && !flag; i++) {
						int num = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];
						SCellSimpleObj2 sCellSimpleObj = Instance.dict_SourceMiniCells2_simple[num];
						if (sCellSimpleObj.bool_firstLevel_and_Splitted) {
							ArrayList arrayList = sCellSimpleObj.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);
							for (int j = 0; j < sCellSimpleObj.arrayList_WithAllSplittedCells.Count && !flag; j++) {
								SCellSimpleObj2 sCellSimpleObj2 = this.dict_SourceMiniCells2_simple[(int)sCellSimpleObj.arrayList_WithAllSplittedCells[j]];
								// Each visited sub-cell is marked selected and written to the
								// selection fields, so after the scan these fields point at the
								// last sub-cell visited.
								sCellSimpleObj2.selected = 1;
								this.iSelectedImage = 1;
								this.numberOfSelectedImage1 = sCellSimpleObj2.id;
								this.id_of_selected_block_of_first_level = sCellSimpleObj.id;
								if (sCellSimpleObj2.level == level_to_merge) {
									flag2 = true;
									// Both the id and the fatherid must be keys of
									// AllSourceBlocks_dict; the Dictionary indexer throws
									// KeyNotFoundException otherwise.
									SourceMiniCell sourceMiniCell = this.AllSourceBlocks_dict[sCellSimpleObj2.id];
									SourceMiniCell sourceMiniCell2 = this.AllSourceBlocks_dict[sCellSimpleObj2.fatherid];
									ArrayList arrayList2 = sourceMiniCell2.GetAllFromcurrent(this.AllSourceBlocks_dict);
									// The cells returned for the father are dropped from the
									// simple dictionary and hidden, with isShow1 also cleared on
									// their AllSourceBlocks_dict entry. Cells not in the
									// dictionary are only hidden.
									for (int k = 0; k < arrayList2.Count; k++) {
										SourceMiniCell sourceMiniCell3 = (SourceMiniCell)arrayList2[k];
										if (this.dict_SourceMiniCells2_simple.ContainsKey(sourceMiniCell3.id)) {
											this.dict_SourceMiniCells2_simple.Remove(sourceMiniCell3.id);
											sourceMiniCell3.isShow1 = false;
											this.AllSourceBlocks_dict[sourceMiniCell3.id].isShow1 = false;
										} else {
											sourceMiniCell3.isShow1 = false;
										}
									}
									sourceMiniCell2.isShow1 = true;
									SCellSimpleObj2 sCellSimpleObj3 = new SCellSimpleObj2(sourceMiniCell2);
									// Dictionary.Add throws on a duplicate key, so any entry with
									// the father's id is removed before the fresh entry built from
									// sourceMiniCell2 goes in.
									if (this.dict_SourceMiniCells2_simple.ContainsKey(sCellSimpleObj3.id)) {
										this.dict_SourceMiniCells2_simple.Remove(sCellSimpleObj3.id);
									}
									this.dict_SourceMiniCells2_simple.Add(sCellSimpleObj3.id, sCellSimpleObj3);
									// first_level_father_id must also be a key of
									// AllSourceBlocks_dict, or the indexer throws.
									SourceMiniCell sourceMiniCell4 = this.AllSourceBlocks_dict[sCellSimpleObj2.first_level_father_id];
									SCellSimpleObj2 sCellSimpleObj4 = new SCellSimpleObj2(sourceMiniCell4);
									// When the father is at level 2, both the rebuilt first-level
									// object and the father's new dictionary entry are flagged as
									// not split.
									if (sourceMiniCell2.level == 2) {
										sCellSimpleObj4.bool_firstLevel_and_Splitted = false;
										this.dict_SourceMiniCells2_simple[sourceMiniCell2.id].bool_firstLevel_and_Splitted = false;
									} else {
										if (sCellSimpleObj4.level == 2) {
											sCellSimpleObj4.bool_firstLevel_and_Splitted = true;
										}
										if (this.dict_SourceMiniCells2_simple[sourceMiniCell2.id].level == 2) {
											this.dict_SourceMiniCells2_simple[sourceMiniCell2.id].bool_firstLevel_and_Splitted = true;
										}
									}
									sCellSimpleObj4.GetAllSCellFromcurrent1(this.AllSourceBlocks_dict);
									// This call runs on the dictionary entry with the first-level
									// father's id, after the father's cells were replaced above.
									this.dict_SourceMiniCells2_simple[sCellSimpleObj4.id].GetAllSCellFromcurrent1(this.AllSourceBlocks_dict);
									flag = true;
								}
							}
							arrayList.Clear();
						}
					}
				}
				// iSelectedImage is not reset by this method, so a selection left by an earlier
				// click also sets parametersChanged_MustRedraw2.
				if (this.iSelectedImage != 0) {
					this.parametersChanged_MustRedraw2 = true;
				}
			}
		}
	}

    private void button18_Click(object sender, EventArgs e) {
		MergeLevel(5);
	}

    private void button19_Click(object sender, EventArgs e) {
		MergeLevel(6);
	}

    private void pictureBox4_Click(object sender, EventArgs e) {
		Purchase();
	}

    private void pictureBox3_Click_1(object sender, EventArgs e) {
		Purchase();
	}

    private void groupBox4_Enter(object sender, EventArgs e) {
	}
}
}
namespace EasyDigitalPhotoEditor
{
        /// <summary>
        /// Holds three byte channels. The Color getter builds a colour with FromArgb(r, g, b),
        /// which sets alpha to 255. The Color setter and the Color constructor keep only R, G and
        /// B, dropping the alpha of the incoming value.
        /// </summary>
        public class RGB {
            public const short R = 2;

            public const short G = 1;

            public const short B = 0;

            public byte Red;

            public byte Green;

            public byte Blue;

            public Color Color
            {
                get
                {
                    return Color.FromArgb(this.Red, this.Green, this.Blue);
                }
                set
                {
                    this.Red = value.R;
                    this.Green = value.G;
                    this.Blue = value.B;
                }
            }

            public RGB()
            {
            }

            public RGB(byte red, byte green, byte blue)
            {
                this.Red = red;
                this.Green = green;
                this.Blue = blue;
            }

            public RGB(Color color)
            {
                this.Red = color.R;
                this.Green = color.G;
                this.Blue = color.B;
            }
        }

        /// <summary>
        /// A plain holder whose constructor stores hue, saturation and luminance as given, with no
        /// range checks.
        /// </summary>
        public class HSL
        {
            public int Hue;

            public double Saturation;

            public double Luminance;

            public HSL()
            {
            }

            public HSL(int hue, double saturation, double luminance)
            {
                this.Hue = hue;
                this.Saturation = saturation;
                this.Luminance = luminance;
            }
        }

        public class YCbCr {
            public const short YIndex = 0;

            public const short CbIndex = 1;

            public const short CrIndex = 2;

            public double Y;

            public double Cb;

            public double Cr;

            public YCbCr()
            {
            }

            public YCbCr(double y, double cb, double cr)
            {
                // The constructor clamps Y to 0..1 and Cb and Cr to -0.5..0.5, so (1.2, -0.7, 0.3)
                // becomes (1.0, -0.5, 0.3). The parameterless constructor and direct field writes
                // are not clamped.
                this.Y = Math.Max(0.0, Math.Min(1.0, y));
                this.Cb = Math.Max(-0.5, Math.Min(0.5, cb));
                this.Cr = Math.Max(-0.5, Math.Min(0.5, cr));
            }
        }
}
