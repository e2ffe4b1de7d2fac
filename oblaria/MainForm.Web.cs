/*
 * Handles mouse clicks on the mosaic preview grid and provides the form's network, hashing,
 * file-type, keyboard-indicator, ini and formatting helpers. A left click on a grid cell splits it
 * into its four children and a right click collapses a child back into its parent. Both actions
 * keep two stores in step: the isShow1 flags in AllSourceBlocks_dict and the entries in
 * dict_SourceMiniCells2_simple. The handler then sets parametersChanged_MustRedraw2 rather than
 * drawing itself. SentandGetURLData builds a query from form state and passes it to GetURLData,
 * which fetches the text body, decompressing gzip and choosing a charset from the response header
 * or an HTML meta tag.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

using System.Windows.Forms;

using System.Data;

using System.Threading;
using System.Net;

using System.Text;
using System.Text.RegularExpressions;

using System.Security.Cryptography;
using Microsoft.Win32;
using System.Web;
using System.IO.Compression;
using Goheer.EXIF;

namespace oblaria {
    public partial class MainForm : System.Windows.Forms.Form {

        #region MouseDown/MouseUp/MouseMove
        /// <summary>
        /// The handler runs only when none of the three creation flags is set and size_ax is
        /// positive. It maps the click into grid coordinates and hit-tests first-level cells, or
        /// the split descendants of a first-level cell. A level-L cell is drawn with side ratio /
        /// 2^(L-2). With ratio 20, a level-3 cell has side 10, and intXOfLevel 5 puts its left edge
        /// 50 pixels from the grid origin.
        /// </summary>
        public void DrawingBoard2_MouseDown(object sender, MouseEventArgs e) {

            // Set once a cell has been split or collapsed, or a right click has hit an unsplit
            // cell. Both loops test it, so one click changes at most one cell.
            bool findout = false;
            if (!booltartCreationOfMosaicFactoryRunning3 && !Instance.boolStartCreationOfMosaicFactoryRunning_Segmentation && !boolStartCreationOfMosaicFactoryRunning_2) {
                if (Instance.size_ax > 0) {

                    RubberbandRectangle rb = new RubberbandRectangle();

                    // The ratio preserves the aspect of the grid. A DestRect of 800x600 with
                    // size_ax 40 and size_by 20 gives xRatio 20 and yRatio 30, so ratio is 20.
                    // deltaX is then (800-800)/2 = 0 and deltaY is (600-400)/2 = 100, which
                    // centres the grid vertically.
                    double xRatio = (double)Instance.drawingBoard2.DestRect.Width / (double)Instance.size_ax;
                    double yRatio = (double)Instance.drawingBoard2.DestRect.Height / (double)Instance.size_by;
                    double ratio = Math.Min(xRatio, yRatio);
                    double deltaX = (double)(Instance.drawingBoard2.DestRect.Width - ratio * (double)Instance.size_ax) / 2;
                    double deltaY = (double)(Instance.drawingBoard2.DestRect.Height - ratio * (double)Instance.size_by) / 2;

                    // AutoScrollPosition is zero or negative when the panel is scrolled.
                    // Subtracting it turns the click into content coordinates, so a click at X 10
                    // with the view scrolled 100 right gives 110.
                    int mouse_x = e.X - panel2.AutoScrollPosition.X;
                    int mouse_y = e.Y - panel2.AutoScrollPosition.Y;

                    if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {

                        // Set for any left or right click, before it is known whether a cell was
                        // hit.
                        is_split_cell = true;

                        // Cells are hit-tested only after the cell images have been collected.
                        // Before that, only the flags above change.
                        if (Instance.cell_images_collected) {
                            if (e.Button == MouseButtons.Left) {
                                pressed_left_botton_on_grid = true;
                            }
                            if (e.Button == MouseButtons.Right) {
                                pressed_right_botton_on_grid = true;
                            }

                            // Each id in array_SourceMiniCells2_FirstLevel_ids must have an entry
                            // in dict_SourceMiniCells2_simple, or the indexer throws
                            // KeyNotFoundException.
                            for (int i = 0; i < Instance.array_SourceMiniCells2_FirstLevel_ids.Count && !findout; i++) {
                                int key = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];

                                SCellSimpleObj2 value = Instance.dict_SourceMiniCells2_simple[key];

                                if (!value.bool_firstLevel_and_Splitted) {

                                    // A level-2 cell gives 2^0 = 1, so first-level cells are one
                                    // ratio wide. Each deeper level halves the side.
                                    int normalize_koef = (int)Math.Pow(2, (value.level - 2));
                                    double x = ((double)value.intXOfLevel) * ((double)ratio / (double)normalize_koef);
                                    double y = ((double)value.intYOfLevel) * ((double)ratio / (double)normalize_koef);
                                    double sz = (double)ratio / (double)normalize_koef;

                                    // The left and top bounds are shifted by -1 and all four
                                    // comparisons are strict. With DestRect.X 10, deltaX 0, x 50
                                    // and sz 10, mouse_x must be greater than 59 and less than 70,
                                    // which accepts 60 to 69.
                                    if (mouse_x > Convert.ToInt32(Instance.drawingBoard2.DestRect.X - 1 + deltaX + x) & mouse_x < Convert.ToInt32(Instance.drawingBoard2.DestRect.X + deltaX + x + sz) & mouse_y > Convert.ToInt32(Instance.drawingBoard2.DestRect.Y - 1 + deltaY + y) & mouse_y < Convert.ToInt32(Instance.drawingBoard2.DestRect.Y + deltaY + y + sz)) {

                                        // Marking the cell selected and setting iSelectedImage
                                        // makes the check at the end request a redraw.
                                        value.selected = 1;

                                        iSelectedImage = 1;
                                        numberOfSelectedImage1 = value.id;

                                        if (e.Button == MouseButtons.Left) {

                                            // An unsplit first-level cell is split only when
                                            // maxLevel is above 2. The parent is hidden and its
                                            // four children are shown, both through the c1..c4
                                            // references and through the AllSourceBlocks_dict
                                            // entries.
                                            if (maxLevel > 2) {

                                                SourceMiniCell sourceMiniCell1 = AllSourceBlocks_dict[value.id];

                                                sourceMiniCell1.isShow1 = false;
                                                AllSourceBlocks_dict[sourceMiniCell1.c1.id].isShow1 = true;
                                                AllSourceBlocks_dict[sourceMiniCell1.c2.id].isShow1 = true;
                                                AllSourceBlocks_dict[sourceMiniCell1.c3.id].isShow1 = true;
                                                AllSourceBlocks_dict[sourceMiniCell1.c4.id].isShow1 = true;

                                                sourceMiniCell1.c1.isShow1 = true;
                                                sourceMiniCell1.c2.isShow1 = true;
                                                sourceMiniCell1.c3.isShow1 = true;
                                                sourceMiniCell1.c4.isShow1 = true;

                                                SCellSimpleObj2 simple1 = new SCellSimpleObj2(sourceMiniCell1.c1);
                                                SCellSimpleObj2 simple2 = new SCellSimpleObj2(sourceMiniCell1.c2);
                                                SCellSimpleObj2 simple3 = new SCellSimpleObj2(sourceMiniCell1.c3);
                                                SCellSimpleObj2 simple4 = new SCellSimpleObj2(sourceMiniCell1.c4);

                                                // Dictionary.Add throws on a duplicate key, so no
                                                // child id may already be present in
                                                // dict_SourceMiniCells2_simple when the cell is
                                                // split.
                                                dict_SourceMiniCells2_simple.Add(simple1.id, simple1);
                                                dict_SourceMiniCells2_simple.Add(simple2.id, simple2);
                                                dict_SourceMiniCells2_simple.Add(simple3.id, simple3);
                                                dict_SourceMiniCells2_simple.Add(simple4.id, simple4);

                                                // Both branches set the flag to true, which marks
                                                // the first-level cell as split. Later clicks on it
                                                // take the descendant branch below.
                                                if (value.level == 2) {

                                                    value.bool_firstLevel_and_Splitted = true;
                                                }
                                                else {
                                                    value.bool_firstLevel_and_Splitted = true;
                                                }

                                                // Refreshes the first-level object from
                                                // AllSourceBlocks_dict after the visibility flags
                                                // change, before the search stops.
                                                value.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
                                                findout = true;

                                            }

                                        }
                                        else if (e.Button == MouseButtons.Right) {

                                            // A right click on an unsplit first-level cell changes
                                            // nothing beyond the selection. It only ends the
                                            // search.
                                            findout = true;

                                        }

                                    }
                                    else {
                                        // Cells that were tested and missed are deselected. Cells
                                        // after the hit are not visited, so their selected value
                                        // is left as it was.
                                        value.selected = 0;
                                    }
                                }
                                else {

                                    ArrayList arrayList_WithAllSubCells = value.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);

                                    // The descendant ids come from arrayList_WithAllSplittedCells.
                                    // Each one needs an entry in dict_SourceMiniCells2_simple for
                                    // the indexer to succeed.
                                    for (int j = 0; j < value.arrayList_WithAllSplittedCells.Count && !findout; j++) {
                                        SCellSimpleObj2 currentSimpleObject = dict_SourceMiniCells2_simple[(int)value.arrayList_WithAllSplittedCells[j]];

                                        int normalize_koef = (int)Math.Pow(2, (currentSimpleObject.level - 2));

                                        double x = ((double)currentSimpleObject.intXOfLevel) * ((double)ratio / (double)normalize_koef);
                                        double y = ((double)currentSimpleObject.intYOfLevel) * ((double)ratio / (double)normalize_koef);
                                        double sz = (double)ratio / (double)normalize_koef;

                                        if (mouse_x > Convert.ToInt32(Instance.drawingBoard2.DestRect.X - 1 + deltaX + x) & mouse_x < Convert.ToInt32(Instance.drawingBoard2.DestRect.X + deltaX + x + sz) & mouse_y > Convert.ToInt32(Instance.drawingBoard2.DestRect.Y - 1 + deltaY + y) & mouse_y < Convert.ToInt32(Instance.drawingBoard2.DestRect.Y + deltaY + y + sz)) {

                                            currentSimpleObject.selected = 1;

                                            iSelectedImage = 1;
                                            numberOfSelectedImage1 = currentSimpleObject.id;
                                            // Records which first-level cell owns the selected
                                            // descendant, alongside the descendant's own id.
                                            id_of_selected_block_of_first_level = value.id;

                                            if (e.Button == MouseButtons.Left) {

                                                // A descendant splits only while its level is below
                                                // maxLevel. With maxLevel 4, a level-3 cell splits
                                                // into level-4 cells, and a level-4 cell ignores a
                                                // left click.
                                                if (currentSimpleObject.level < maxLevel) {

                                                    SourceMiniCell sourceMiniCell1 = AllSourceBlocks_dict[currentSimpleObject.id];
                                                    SourceMiniCell sourceMiniCell_first_level_father_id = AllSourceBlocks_dict[currentSimpleObject.first_level_father_id];

                                                    sourceMiniCell1.isShow1 = false;

                                                    sourceMiniCell1.c1.isShow1 = true;
                                                    sourceMiniCell1.c2.isShow1 = true;
                                                    sourceMiniCell1.c3.isShow1 = true;
                                                    sourceMiniCell1.c4.isShow1 = true;

                                                    AllSourceBlocks_dict[sourceMiniCell1.c1.id].isShow1 = true;
                                                    AllSourceBlocks_dict[sourceMiniCell1.c2.id].isShow1 = true;
                                                    AllSourceBlocks_dict[sourceMiniCell1.c3.id].isShow1 = true;
                                                    AllSourceBlocks_dict[sourceMiniCell1.c4.id].isShow1 = true;

                                                    // The split cell's own entry is removed before its
                                                    // four children are added, so the children replace
                                                    // it in dict_SourceMiniCells2_simple.
                                                    dict_SourceMiniCells2_simple.Remove(currentSimpleObject.id);

                                                    SCellSimpleObj2 simple1 = new SCellSimpleObj2(sourceMiniCell1.c1);
                                                    SCellSimpleObj2 simple2 = new SCellSimpleObj2(sourceMiniCell1.c2);
                                                    SCellSimpleObj2 simple3 = new SCellSimpleObj2(sourceMiniCell1.c3);
                                                    SCellSimpleObj2 simple4 = new SCellSimpleObj2(sourceMiniCell1.c4);

                                                    dict_SourceMiniCells2_simple.Add(simple1.id, simple1);
                                                    dict_SourceMiniCells2_simple.Add(simple2.id, simple2);
                                                    dict_SourceMiniCells2_simple.Add(simple3.id, simple3);
                                                    dict_SourceMiniCells2_simple.Add(simple4.id, simple4);

                                                    if (value.level == 2) {

                                                        value.bool_firstLevel_and_Splitted = true;
                                                    }
                                                    else {
                                                        value.bool_firstLevel_and_Splitted = true;
                                                    }

                                                    value.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
                                                    findout = true;
                                                }

                                            }
                                            else if (e.Button == MouseButtons.Right) {

                                                // A right click collapses the clicked cell's parent,
                                                // found through fatherid. Every cell that
                                                // GetAllFromcurrent returns for that parent is
                                                // hidden, and the parent itself is shown again.
                                                SourceMiniCell sourceMiniCell1 = AllSourceBlocks_dict[currentSimpleObject.id];
                                                SourceMiniCell sourceMiniCell2 = AllSourceBlocks_dict[currentSimpleObject.fatherid];

                                                ArrayList arrayList1 = sourceMiniCell2.GetAllFromcurrent(AllSourceBlocks_dict);

                                                for (int v1 = 0; v1 < arrayList1.Count; v1++) {

                                                    SourceMiniCell sourceMiniCell3 = (SourceMiniCell)arrayList1[v1];

                                                    // Only cells that have an entry in
                                                    // dict_SourceMiniCells2_simple are removed from it.
                                                    // The others only get isShow1 cleared.
                                                    if (dict_SourceMiniCells2_simple.ContainsKey(sourceMiniCell3.id)) {
                                                        dict_SourceMiniCells2_simple.Remove(sourceMiniCell3.id);

                                                        sourceMiniCell3.isShow1 = false;

                                                        AllSourceBlocks_dict[sourceMiniCell3.id].isShow1 = false;
                                                    }
                                                    else {
                                                        sourceMiniCell3.isShow1 = false;
                                                    }
                                                }

                                                // The parent is set visible after the loop, so it
                                                // ends up shown even if the loop cleared its flag.
                                                sourceMiniCell2.isShow1 = true;

                                                SCellSimpleObj2 simple1 = new SCellSimpleObj2(sourceMiniCell2);

                                                // Removing any existing entry first keeps the
                                                // following Add from throwing on a duplicate parent
                                                // id.
                                                if (dict_SourceMiniCells2_simple.ContainsKey(simple1.id)) {
                                                    dict_SourceMiniCells2_simple.Remove(simple1.id);
                                                }

                                                dict_SourceMiniCells2_simple.Add(simple1.id, simple1);




                                                SourceMiniCell sourceMiniCell_first_level_father_id = AllSourceBlocks_dict[currentSimpleObject.first_level_father_id];

                                                // A fresh object for the first-level ancestor is
                                                // built here but not stored. Only the call at the
                                                // end is made on it.
                                                SCellSimpleObj2 simple_first_level_father = new SCellSimpleObj2(sourceMiniCell_first_level_father_id);
                                                // When the collapsed parent is itself level 2, it is
                                                // a whole first-level cell again, so its split flag
                                                // is cleared. The entry exists because it was added
                                                // just above.
                                                if (sourceMiniCell2.level == 2) {

                                                    simple_first_level_father.bool_firstLevel_and_Splitted = false;
                                                    dict_SourceMiniCells2_simple[sourceMiniCell2.id].bool_firstLevel_and_Splitted = false;
                                                }
                                                else {
                                                    // Otherwise the ancestor still contains splits, and
                                                    // the flag is set to true only on objects whose
                                                    // level is 2.
                                                    if (simple_first_level_father.level == 2) {

                                                        simple_first_level_father.bool_firstLevel_and_Splitted = true;

                                                    }

                                                    if (dict_SourceMiniCells2_simple[sourceMiniCell2.id].level == 2) {

                                                        dict_SourceMiniCells2_simple[sourceMiniCell2.id].bool_firstLevel_and_Splitted = true;

                                                    }
                                                }

                                                simple_first_level_father.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
                                                // The ancestor's id must also be a key in
                                                // dict_SourceMiniCells2_simple, or this lookup
                                                // throws KeyNotFoundException.
                                                dict_SourceMiniCells2_simple[simple_first_level_father.id].GetAllSCellFromcurrent1(AllSourceBlocks_dict);

                                                findout = true;
                                            }
                                        }
                                        else {
                                            currentSimpleObject.selected = 0;
                                        }
                                    }

                                    arrayList_WithAllSubCells.Clear();
                                }

                            }
                            // iSelectedImage is a field that this method sets but never resets.
                            // Once any cell has been hit, every later qualifying click requests a
                            // redraw through parametersChanged_MustRedraw2.
                            if (iSelectedImage != 0) {
                                parametersChanged_MustRedraw2 = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Messages
        /// <summary>
        /// Each message method shows a localized warning text, looked up by key through GS, under
        /// the localized "warning" caption.
        /// </summary>
        public void MESSAGE_Internet_Connection_Problems() {

            UserMessages.CustomMessageShow(Instance.GS("warning1"), Instance.GS("warning"));
        }

        public void MESSAGE_License_Key_Blocked() {

            UserMessages.CustomMessageShow(Instance.GS("warning2"), Instance.GS("warning"));
        }

        public void MESSAGE_Need_new_License_key() {

            // The text joins two localized strings with current_version and a web link. The same
            // link is also passed as a separate third argument.
            UserMessages.CustomMessageShow(Instance.GS("warning3") + " (ver *.*." + current_version + "). " + Instance.GS("warning4") + " \n\nwww.evlalin.com/special.php?utm_campaign=oblaria", Instance.GS("warning"), "www.evlalin.com/special.php?utm_campaign=oblaria");
        }

        public void MESSAGE_License_Key_Not_Correct() {

            UserMessages.CustomMessageShow(Instance.GS("warning5"), Instance.GS("warning"));
        }
        #endregion

        #region Registration and GetHTML
        /// <summary>
        /// When developing is set, no request is made and an empty string is returned. Otherwise
        /// the method returns the body fetched with the default GetURLData settings.
        /// </summary>
        public string Init_IP() {

            string mydata = "";
            if (!developing) {
                mydata = GetURLData("http://www.evlalin.com/core/init_ip.php");
            }
            return mydata;
        }
        /// <summary>
        /// The type code chooses the extra "&amp;n=" value. Type "3" sends mosaic parameters, "11"
        /// the image count and "7" the notes, and any other type sends none. Every request also
        /// carries the license key, collage id, algorithm hash, platform flag and version. The
        /// method returns the response body.
        /// </summary>
        public string SentandGetURLData(string type) {

            string mydata = "";

            if (type == "3") {
                // Produces "&n=MI<size>_BB<cells>_L<levels>_D<radius>_MIH<md5>", with the fields
                // separated by underscores.
                mydata += "&n=MI" + master_image_size + "_BB" + intMasterImageSizeInCells.ToString()
                            + "_L" + intLevels.ToString() + "_D" + intRadiusOfDuplicates.ToString()
                            + "_MIH" + master_image_md5;
            }

            if (type == "11") {
                // For example, number_of_images 250 gives "&n=I250".
                mydata += "&n=" + "I" + number_of_images;
            }

            if (type == "7") {
                // The notes pass through HttpUtility.UrlEncode, so spaces or ampersands in them
                // cannot split the query string.
                mydata += "&n=" + HttpUtility.UrlEncode(notes);
            }

            mydata = GetURLData("http://www.evlalin.com/core/get_registration_info.php?type="
                + type + "&program=OBLARIA" + mydata + "&license_key=" + license_key
                + "&cid=" + collage_id.ToString() + "&ha=" + algorithmhash + "&vop=" + version_x86_or_x64 + "&v=" + current_version);

            return mydata;
        }
        /// <summary>
        /// Get HTML data of page by URL without specified parameters
        /// </summary>
        public static string GetURLData(string URL) {

            // Uses no cookies, proxy, referer or Accept-Language, and turns HTML charset analysis
            // on. The request timeout is 30 s and the read timeout 60 s, and the response code is
            // discarded.
            CookieContainer HTTPCookies = null;
            int HTTPResponseCode = 0;
            return GetURLData(URL, ref HTTPCookies, null, 0, "", "", true, ref HTTPResponseCode, 30000, 60000);
        }
        /// <summary>
        /// Get HTML data of page by URL with advanced parameters
        /// </summary>
        /// <param name="URL">URL of the page</param>
        /// <param name="HTTPCookies">CookieContainer object</param>
        /// <param name="HTTPResponseCode">returned HTTP response code, for not found pages returns code 404</param>
        public static string GetURLData(string URL,
                                  ref CookieContainer HTTPCookies,
                                  string ProxyIP,
                                  int ProxyPort,
                                  string Referer,
                                  string AcceptLanguage,
                                  bool AnalyzeHTMLCharset,
                            ref int HTTPResponseCode,
                            int RequestTimeout,
                            int ReadTimeout)
        {

            // make sure url starts with http:// or https://

            string res = "";
            if (!URL.ToLower().Contains("http://") && !URL.ToLower().Contains("https://"))
            {
                if (URL.StartsWith("//"))
                    URL = "http:" + URL;
                else
                    URL = "http://" + URL;
            }

            try
            {

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
                // Cookies are attached only when a container is given. The container then collects
                // any cookies set by the response.
                if (HTTPCookies != null)
                    req.CookieContainer = HTTPCookies;
                req.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:18.0) Gecko/20100101 Firefox/18.0";
                req.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                req.Headers.Add("Accept-Encoding", "gzip, deflate");
                if (AcceptLanguage != "")
                    req.Headers.Add("Accept-Language", AcceptLanguage);
                req.KeepAlive = true;

                if (Referer != "")
                    req.Referer = Referer;

                // Timeout bounds the wait for the response and ReadWriteTimeout bounds each stream
                // read. Both are in milliseconds.
                req.Timeout = RequestTimeout;
                req.ReadWriteTimeout = ReadTimeout;

                WebProxy WProxy;
                // A proxy is set only when ProxyIP is non-empty.
                if ((ProxyIP != null) && (ProxyIP != ""))
                {
                    WProxy = new WebProxy(ProxyIP, ProxyPort);
                    req.Proxy = WProxy;
                }

                HttpWebResponse w = null;
                try
                {
                    // GetResponse throws WebException for error statuses. A 404 keeps its response
                    // so its body is still read, and any other error is rethrown to the outer
                    // catch.
                    w = (HttpWebResponse)req.GetResponse();
                }
                catch (System.Net.WebException wex)
                {
                    w = wex.Response as System.Net.HttpWebResponse;
                    if ((w != null) && (w.StatusCode == System.Net.HttpStatusCode.NotFound))
                        HTTPResponseCode = 404;
                    else
                        throw wex;
                }

                Stream sr = w.GetResponseStream();

                StreamReader s;

                // analyze content charset
                string ResponseCharSet = w.CharacterSet;

                // Decoding starts from ASCII. A header charset such as "cp1251" becomes code page
                // 1251 through Substring(2), and other names are looked up directly. Any failure,
                // including a missing charset, leaves ASCII in place.
                Encoding enc;
                enc = Encoding.ASCII;
                try
                {
                    if (ResponseCharSet.ToLower().StartsWith("cp"))
                    {
                        enc = Encoding.GetEncoding(Convert.ToInt32(ResponseCharSet.Substring(2)));
                    }
                    else if (ResponseCharSet.Length > 0)
                        enc = Encoding.GetEncoding(ResponseCharSet);

                }
                catch
                {
                }

                // Only a "gzip" content encoding is decompressed, by wrapping the response stream
                // in a GZipStream.
                if (w.ContentEncoding == "gzip")
                    s = new StreamReader(new GZipStream(w.GetResponseStream(), CompressionMode.Decompress), enc);
                else
                    s = new StreamReader(sr, enc);


                // Lines are joined with "\n". For HTML, each line before "<body" is checked for a
                // meta tag. Once "<body" appears, the rest is read in one call. A meta charset
                // that differs from the header charset stops reading and forces a second download.
                if (AnalyzeHTMLCharset)
                {
                    // check HTML top part and see, if charset is different - force re-download
                    string Line;
                    bool ishtml = w.ContentType.Contains("html");
                    bool re_download = false;
                    string newcharset = "";

                    while ((Line = s.ReadLine()) != null)
                    {

                        if (ishtml)
                        {
                            if (Line.ToLower().Contains("<body"))
                            {
                                if (res.Length > 0)
                                    res += "\n";
                                res += Line;
                                res = res + "\n" + s.ReadToEnd();
                                break;
                            }

                            if (Line.ToLower().Contains("<meta"))
                            {
                                newcharset = GetPageCharset(Line);
                                if ((newcharset != "") && (newcharset.ToLower() != ResponseCharSet.ToLower()))
                                {
                                    re_download = true;
                                    break;
                                }
                            }

                        }
                        if (res.Length > 0)
                            res += "\n";
                        res += Line;
                    }

                    // The second request reuses the cookie container with a different user agent
                    // and fixed 30 s and 60 s timeouts. It has no proxy, referer or
                    // Accept-Language. The new body, decoded with the meta charset, replaces res.
                    if (re_download)
                    {
                        s.Close();
                        w.Close();
                        req = (HttpWebRequest)WebRequest.Create(URL);
                        req.CookieContainer = HTTPCookies;
                        req.UserAgent = "Mozilla/5.0 (Macintosh; Intel 112 Mac OS X 10.5; rv:15.0) Gecko/20100101 Firefox/15.0.1";

                        req.Timeout = 30000;
                        req.ReadWriteTimeout = 60000;

                        w = (HttpWebResponse)req.GetResponse();
                        sr = w.GetResponseStream();

                        if (w.ContentEncoding == "gzip")
                            s = new StreamReader(new GZipStream(w.GetResponseStream(), CompressionMode.Decompress), (newcharset.Length > 0) ? Encoding.GetEncoding(newcharset) : enc);
                        else
                            s = new StreamReader(sr, (newcharset.Length > 0) ? Encoding.GetEncoding(newcharset) : enc);

                        res = s.ReadToEnd();

                    }
                }
                else
                    res = s.ReadToEnd();


                s.Close();
                w.Close();
                // The status code is recorded after the body has been read.
                HTTPResponseCode = (int)w.StatusCode;
            }
            catch (Exception ex)
            {
                // Exceptions are mapped by their text, checked in this order: "virus" or
                // "forbidden" gives 403, then "503", then "404", and anything else gives 0. res
                // keeps whatever had been read before the failure.
                if (ex.ToString().Contains("virus") ||
                    ex.ToString().Contains("forbidden"))
                {
                    HTTPResponseCode = 403;
                }
                else
                    if (ex.ToString().Contains("503"))
                    {
                        HTTPResponseCode = 503;
                    }
                    else if (ex.ToString().Contains("404"))
                    {
                        HTTPResponseCode = 404;
                    }
                    else
                        HTTPResponseCode = 0;
            }
            return res;
        }
        /// <summary>
        /// Get the charset parameter from the "meta" HTML tag
        /// </summary>
        private static string GetPageCharset(string PageText)
        {
            // search for content-type meta-element
            string tmpstr, charset = "";
            // The text is lowercased and every meta tag is scanned. The first tag whose http-equiv
            // is content-type and whose content is non-empty supplies the charset. For content
            // "text/html; charset=windows-1251" the result is "windows-1251". A tag without
            // http-equiv, or no match at all, gives "".
            MatchCollection mc = Regex.Matches(PageText.ToLower(), "(<meta.*?>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match m in mc)
            {
                tmpstr = m.Groups[1].Value;
                string httpequiv = "";
                // The value may be double-quoted, or unquoted and running to the next whitespace.
                Match ma = Regex.Match(tmpstr, @"http-equiv\s*=\s*(?:""(?<1>[^""]*)""|(?<1>\S+))", RegexOptions.Singleline);
                if (ma.Success) httpequiv = ma.Groups[1].Value;
                // meta tag isn't content-type, request next meta tag
                if (httpequiv.ToLower() != "content-type") continue;
                string content = "";
                ma = Regex.Match(tmpstr, @"content\s*=\s*(?:""(?<1>[^""]*)""|(?<1>\S+))", RegexOptions.Singleline);
                if (ma.Success) content = ma.Groups[1].Value;
                // meta tag has no content-type param?
                if (content == "") continue;
                // extract charset parameter
                charset = GetParamValueFromText(content.ToLower(), "charset=", ';');
                break;
            }
            return charset;
        }
        public static string GetParamValueFromText(string Text, string ParamName)
        {
            return GetParamValueFromText(Text, ParamName, ' ');
        }
        /// <summary>
        /// Takes the text after the first occurrence of ParamName and cuts it at EndChar, else at
        /// the first CR, LF or double quote, else keeps it whole. "text/html; charset=utf-8" with
        /// "charset=" and ';' gives "utf-8". A missing ParamName gives "".
        /// </summary>
        public static string GetParamValueFromText(string Text, string ParamName, char EndChar)
        {
            string srch = ParamName;
            int pos = Text.IndexOf(srch);
            if (pos == -1) return "";
            string s = Text.Substring(pos + srch.Length).Trim();
            int pos1 = s.IndexOf(EndChar);
            if (pos1 == -1) pos1 = s.IndexOf('\r');
            if (pos1 == -1) pos1 = s.IndexOf('\n');
            if (pos1 == -1) pos1 = s.IndexOf('"');
            if (pos1 == -1) return s.Trim();
            else
                return s.Substring(0, pos1).Trim();
        }

        /// <summary>
        /// Returns the 20-byte SHA-1 digest of the UTF-8 bytes of the input.
        /// </summary>
        public static byte[] GetHash(string inputString)
        {
            HashAlgorithm algorithm = System.Security.Cryptography.SHA1.Create();
            return algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString));
        }

        /// <summary>
        /// Hashes the text wrapped between two fixed strings. The 20-byte digest encodes as 28
        /// Base64 characters ending in one '='. Replacing '+', '/' and '=' with letters leaves only
        /// letters and digits. Any exception returns "".
        /// </summary>
        public string ar_generate_salt(string text)
        {
            try
            {
                string code = Convert.ToBase64String(GetHash("SALT_PREFIX_PLACEHOLDER" + text + "SALT_SUFFIX_PLACEHOLDER"));
                code = code.Replace('+', 'A').Replace('/', 'N').Replace('=', 'T');
                return code;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the SHA-1 digest as 40 uppercase hex characters.
        /// </summary>
        public static string GetHashString(string inputString)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in GetHash(inputString))
                sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        public static string GetDateTimeSQL(DateTime datetime)
        {
            // The H specifier gives the hour without a leading zero, so 9 a.m. prints as
            // "9:05:00". In a custom format the ':' is replaced by the current culture's time
            // separator.
            return datetime.ToString("yyyy-MM-dd H:mm:ss");
        }

        public static string GetDateSQL(DateTime datetime)
        {
            return datetime.ToString("yyyy-MM-dd");
        }

        public static string GetDateTimeSQL_UtcNow()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd H:mm:ss");
        }
        #endregion
        #region Files and Orientation

        /// <summary>
        /// A null or empty extension gives UNKNOWN. Otherwise the extension is uppercased and
        /// stripped of one leading dot, so ".jpg" is tested as "JPG". Every list is checked with no
        /// else, so an extension found in several lists gets the format of the last list that
        /// matches.
        /// </summary>
        public ENUM_CXIMAGE_FORMATS GetFileTypeByExtension(string strExt) {

            ENUM_CXIMAGE_FORMATS ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_UNKNOWN;

            if (strExt != null) {
                if (strExt.Length != 0) {
                    strExt = strExt.ToUpper();
                    if (strExt[0] == '.') {
                        strExt = strExt.Substring(1);
                    }

                    if (ext_BMP.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_BMP;
                    }

                    if (ext_GIF.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_GIF;
                    }

                    if (ext_ICO.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_ICO;
                    }

                    if (ext_JP2.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JP2;
                    }

                    if (ext_JPC.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPC;
                    }

                    if (ext_JPG.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPG;
                    }

                    if (ext_MNG.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_MNG;
                    }

                    if (ext_PCX.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PCX;
                    }

                    if (ext_PGX.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PGX;
                    }

                    if (ext_PNG.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PNG;
                    }

                    if (ext_PNM.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PNM;
                    }

                    if (ext_RAS.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAS;
                    }

                    if (ext_RAW.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAW;
                    }

                    if (ext_SKA.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_SKA;
                    }

                    if (ext_TGA.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_TGA;
                    }

                    if (ext_TIF.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_TIF;
                    }

                    if (ext_WBMP.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_WBMP;
                    }

                    if (ext_WMF.Contains(strExt)) {
                        ret = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_WMF;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads EXIF only for files whose extension maps to JPG or JP2 and that exist. It returns
        /// the parsed value of the first "Orientation" pair, or 0 when there is none. int.Parse
        /// throws if that value is not an integer.
        /// </summary>
        public int GetOrientationFromExif(string strFullFileName) {

            int Orientation = 0;

            ENUM_CXIMAGE_FORMATS imgType = GetFileTypeByExtension(Path.GetExtension(strFullFileName));
            if ((imgType == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JP2) || (imgType == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPG)) {
                if (File.Exists(strFullFileName)) {
                    EXIFextractor exifEx = new EXIFextractor(strFullFileName, "", "");
                    foreach (System.Web.UI.Pair p in exifEx) {
                        if (((string)p.First).Equals("Orientation")) {
                            Orientation = int.Parse((string)p.Second);
                            break;
                        }
                    }
                }
            }
            return Orientation;
        }
        #endregion

        #region Handlers of keystrokes, handler of Locks
        void MainForm_Activated(object sender, EventArgs e) {
            CheckLocksStatus();
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e) {
            // Insert has no lock state to read back, so the form tracks it in isInsOn and toggles
            // it on each key release.
            if (e.KeyCode == Keys.Insert) {
                isInsOn = !isInsOn;
                CheckLocksStatus();
            }
            else {
                if ((e.KeyCode == Keys.NumLock) || (e.KeyCode == Keys.Scroll) || (e.KeyCode == Keys.Capital)) {
                    CheckLocksStatus();
                }
            }
        }

        private void toolStripStatusKeyboardIndicator_Click(object sender, EventArgs e) {
            // The clicked label's Tag chooses the toggle: "0" Caps Lock, "1" Num Lock, "2" Scroll
            // Lock and "3" the form's Insert flag. Other tags do nothing.
            switch ((sender as ToolStripStatusLabel).Tag.ToString()) {
                case "0":
                    Reestr.Keyboard.CapsLockState = !Reestr.Keyboard.CapsLockState;
                    break;
                case "1":
                    Reestr.Keyboard.NumLockState = !Reestr.Keyboard.NumLockState;
                    break;
                case "2":
                    Reestr.Keyboard.ScrollLockState = !Reestr.Keyboard.ScrollLockState;
                    break;
                case "3":
                    isInsOn = !isInsOn;
                    CheckLocksStatus();
                    break;
                default:
                    break;
            }
        }

        void CheckLocksStatus() {
        }
        #endregion

        #region IniFile
        public string GetStrParameterFromIni(string strCategory, string strNameOfParam) {
            return iniFileWorker_Options.IniReadValue(strCategory, strNameOfParam);
        }

        /// <summary>
        /// An empty value returns -1, so a missing key and a stored -1 look the same. Any other
        /// text goes through Int32.Parse, which throws if it is not an integer.
        /// </summary>
        public int GetintParameterFromIni(string strCategory, string strNameOfParam) {
            string str = iniFileWorker_Options.IniReadValue(strCategory, strNameOfParam);
            int intRetValue = -1;
            if (str.Length == 0) {
                intRetValue = -1;
            }
            else {
                intRetValue = Int32.Parse(str);
            }
            return intRetValue;
        }

        public void SetStrParameterToIni(string strCategory, string strNameOfParam, string str) {
            iniFileWorker_Options.IniWriteValue(strCategory, strNameOfParam, str);
        }

        public void SetintParameterToIni(string strCategory, string strNameOfParam, int param) {
            // Stores the integer as decimal text, which GetintParameterFromIni parses back.
            iniFileWorker_Options.IniWriteValue(strCategory, strNameOfParam, string.Format("{0}", param));
        }
        #endregion

        #region Help Static Methods

        /// <summary>
        /// Any failure to open or hash the file, such as a missing file or denied access, returns
        /// "".
        /// </summary>
        public string GetMD5FromFileName(string filename) {

            string str = "";

            try {
                FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
                str = GetMD5FromStream(file);

                file.Close();
                file.Dispose();
            }
            catch {

            }

            return str;
        }


        public string GetMD5FromStream(FileStream fs1) {

            System.Security.Cryptography.MD5 md5 = MD5.Create();

            // The stream is rewound so the whole file is hashed regardless of earlier reads. The
            // stream is closed afterwards, so the caller must not use it again.
            fs1.Position = 0;

            byte[] retVal = md5.ComputeHash(fs1);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++) {
                // Each byte becomes two lowercase hex digits, 32 characters in all.
                sb.Append(retVal[i].ToString("x2"));
            }

            if (fs1 != null) {
                fs1.Close();
                fs1.Dispose();
            }
            md5.Clear();

            return sb.ToString();
        }

        public string GetMegapixelSizeByVIO(int width, int height) {

            string strRet = "";

            double width_value = (double)width;
            double height_value = (double)height;

            // Megapixels are width times height divided by one million. 4000x3000 gives 12.00,
            // formatted with the current culture's decimal separator and followed by the localized
            // unit.
            double ostat = (width_value * height_value) / 1000000;

            strRet += string.Format("{0:F2}", ostat) + " " + GS("sizevalue_MP");

            return strRet;
        }

        /// <summary>
        /// Keeps about three significant digits. 123.7 gives "123" because of truncation, 45.67
        /// gives "45.7" and 3.456 gives "3.46" by rounding. Negative values fall to the last
        /// branch, so -5 gives "-5.00".
        /// </summary>
        static String ThreeNonZeroDigits(double value) {
            if (value >= 100)
                return ((int)value).ToString();
            else if (value >= 10)
                return value.ToString("0.0");
            else
                return value.ToString("0.00");

        }

        public string GetFullStrOfDate(DateTime indatetime) {
            // Joins the long date, the time of day as hh:mm:ss (with a fraction when present) and
            // the weekday name in the current culture, which is put in parentheses.
            return indatetime.ToLongDateString() + " " + indatetime.TimeOfDay.ToString() + " (" + indatetime.ToString("dddd", CultureInfo.CurrentCulture) + ")";
        }
        #endregion
    }
}
