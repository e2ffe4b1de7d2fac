// Repeats of declarations from MainForm.SafeSetters.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

        /// <summary>
        /// Both the text and the title come from the GS string table through Instance. This
        /// two-argument call shows the "warning1" text under the shared "warning" title.
        /// </summary>
        public void MESSAGE_Internet_Connection_Problems()
        {
            UserMessages.CustomMessageShow(Instance.GS("warning1"), Instance.GS("warning"));

        }
        /// <summary>
        /// Same pattern as the other warnings, with the "warning2" text under the shared "warning"
        /// title.
        /// </summary>
        public void MESSAGE_License_Key_Blocked()
        {
            UserMessages.CustomMessageShow(Instance.GS("warning2"), Instance.GS("warning"));

        }
        public void MESSAGE_Need_new_License_key()
        {
            // current_version is spliced between the "warning3" and "warning4" texts behind the
            // fixed "ver *.*." prefix, so a version of "12" reads "(ver *.*.12)". The same web
            // address is appended to the text and also passed as the third argument.
            UserMessages.CustomMessageShow(Instance.GS("warning3") + " (ver *.*." + current_version + "). " + Instance.GS("warning4") + " \n\nwww.vendor.example/special.php?utm_campaign=oblaria",
                                             Instance.GS("warning"), "www.vendor.example/special.php?utm_campaign=oblaria");
        }
        public void MESSAGE_License_Key_Not_Correct()
        {
            // Same pattern as the other warnings, with the "warning5" text.
            UserMessages.CustomMessageShow(Instance.GS("warning5"), Instance.GS("warning"));
        }

        public string Init_IP()
        {
            // The empty string is also what GetURLData returns on any failure, so callers cannot
            // tell a skipped call from a failed one.
            string resultstring = "";

            // While developing is true no network request is made at all.
            if (!developing)
            {
                resultstring = GetURLData("http://www.vendor.example/core/init_ip.php");
            }

            return resultstring;
        }

        public string SentandGetURLData(string type)
        {
            // Only the types "3", "11" and "7" add an "n" parameter. They are distinct literals,
            // so at most one branch matches, and any other type sends the request without "n".
            string AdditionalParams = "";

            if (type == "3")
            {
                // The values are joined behind fixed tags with no separators or encoding. With
                // intMasterImageSizeInCells 20, intLevels 3, intRadiusOfDuplicates 5 and
                // master_image_md5 "abc", the suffix after master_image_size is
                // "_BB20_L3_D5_MIHabc".
                AdditionalParams += "&n=MI" + master_image_size + "_BB" + intMasterImageSizeInCells.ToString() + "_L" + intLevels.ToString() + "_D" + intRadiusOfDuplicates.ToString() + "_MIH" + master_image_md5;

            }
            if (type == "11")
            {

                // Example: 40 images give "&n=I40".
                AdditionalParams += "&n=I" + number_of_images;

            }
            if (type == "7")    // if user want to sed information about bad algoritm and photour collage 
            {
                // notes is free text, so it is URL-encoded. Every other value in this query is
                // inserted as it stands.
                AdditionalParams += "&n=" + HttpUtility.UrlEncode(this.notes);
            }

            // Every request carries the fixed program name plus license_key, collage_id,
            // algorithmhash, version_x86_or_x64 and current_version. The result is the response
            // body, or "" on failure.
            string resultstring = GetURLData("http://www.vendor.example/core/get_registration_info.php?type=" + type +
               "&program=OBLARIA" + AdditionalParams
                               + "&license_key=" + license_key
                               + "&cid=" + collage_id.ToString()
                               + "&ha=" + algorithmhash
                               + "&vop=" + version_x86_or_x64
                               + "&v=" + current_version
                               );
            return resultstring;
        }
        /// <summary>
        /// Получить данные из URL
        /// </summary>
        /// <param name="URL">URL для получения данных</param>
        public static string GetURLData(string URL)
        {
            CookieContainer HTTPCookies = null;
            int HTTPResponseCode = 0;
            // The defaults are: no cookie container, no proxy, no Referer or Accept-Language
            // header, HTML charset analysis on, a 30 s request timeout and a 60 s read/write
            // timeout. The status code is read into a local and then discarded.
            return GetURLData(URL, ref HTTPCookies, null, 0, "", "", true, ref HTTPResponseCode, 30000, 60000);
        }
        /// <summary>
        /// Получить данные из URL
        /// </summary>
        /// <param name="URL">URL для получения данных</param>
        public static string GetURLData(
            string URL,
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
            // Text stays "" unless a body is read. Exceptions thrown inside the try below do not
            // reach the caller; they end up as HTTPResponseCode values, so that code is the only
            // way to tell an empty page from a failure.
            string Text = "";
            if (!URL.ToLower().Contains("http://") && !URL.ToLower().Contains("https://"))
            {
                if (URL.StartsWith("//"))
                {
                    URL = "http:" + URL;
                }
                else
                {
                    URL = "http://" + URL;
                }
            }
            try
            {
                HttpWebRequest HWReq = (HttpWebRequest)WebRequest.Create(URL);
                // Passing the caller's container lets cookies set by this response be reused in
                // later calls that share it.
                if (HTTPCookies != null)
                {
                    HWReq.CookieContainer = HTTPCookies;
                }
                HWReq.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:18.0) Gecko/20100101 Firefox/18.0";
                HWReq.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                // Only a gzip Content-Encoding is unwrapped further down; a response with any
                // other encoding is read as it arrives.
                HWReq.Headers.Add("Accept-Encoding", "gzip, deflate");
                if (AcceptLanguage != "")
                {
                    HWReq.Headers.Add("Accept-Language", AcceptLanguage);
                }
                HWReq.KeepAlive = true;
                if (Referer != "")
                {
                    HWReq.Referer = Referer;
                }

                // Both values are in milliseconds. Timeout bounds GetResponse, and
                // ReadWriteTimeout bounds each read from the response stream.
                HWReq.Timeout = RequestTimeout;
                HWReq.ReadWriteTimeout = ReadTimeout;
                // ProxyPort matters only when ProxyIP is non-empty; otherwise the request uses the
                // default proxy settings.
                if (ProxyIP != null && ProxyIP != "")
                {
                    WebProxy proxyobject = new WebProxy(ProxyIP, ProxyPort);
                    HWReq.Proxy = proxyobject;
                }
                HttpWebResponse HWRes = null;
                try
                {
                    HWRes = (HttpWebResponse)HWReq.GetResponse();
                }
                catch (WebException ex)
                {
                    // A 404 error response is kept and its body is read like a normal page, with
                    // the code preset to 404. Any other WebException, including one with no
                    // response, is rethrown into the outer catch.
                    HWRes = ex.Response as HttpWebResponse;
                    if (HWRes != null && HWRes.StatusCode == HttpStatusCode.NotFound)
                    {
                        HTTPResponseCode = 404; // 404 error
                    }
                    else
                    {
                        throw ex;
                    }
                }
                Stream HWStream = HWRes.GetResponseStream();
                StreamReader HWStreamReader;
                // The charset comes from the Content-Type header, and ASCII is the default. A "cp"
                // name is parsed as a code page number, so "cp1252" becomes GetEncoding(1252);
                // other names are looked up as they are. Any failure here, including a null or
                // unknown charset, silently keeps ASCII.
                string HeaderCharset = HWRes.CharacterSet;
                Encoding HeaderEnc = Encoding.ASCII;
                try
                {
                    if (HeaderCharset.ToLower().StartsWith("cp"))
                    {
                        HeaderEnc = Encoding.GetEncoding(Convert.ToInt32(HeaderCharset.Substring(2)));
                    }
                    else if (HeaderCharset.Length > 0)
                    {
                        HeaderEnc = Encoding.GetEncoding(HeaderCharset);
                    }
                }
                catch
                {
                }
                if (HWRes.ContentEncoding == "gzip")
                {
                    HWStreamReader = new StreamReader(new GZipStream(HWRes.GetResponseStream(), CompressionMode.Decompress), HeaderEnc);
                }
                else
                {
                    HWStreamReader = new StreamReader(HWStream, HeaderEnc);
                }
                // With analysis on, the body is read line by line so that meta tags in the head
                // can be checked before the rest is consumed. Lines are rejoined with "\n", so
                // "\r\n" endings become "\n".
                if (AnalyzeHTMLCharset)
                {
                    string HWTmp;
                    // For non-HTML content types the loop just copies every line.
                    bool IsHTML = HWRes.ContentType.Contains("html");
                    bool CharsetWasChanged = false;
                    string NewCharset = "";
                    while ((HWTmp = HWStreamReader.ReadLine()) != null)
                    {
                        if (IsHTML)
                        {
                            // Once a "<body" line is seen, no more meta tags are examined. That
                            // line and the remainder are appended in one read and the loop ends.
                            if (HWTmp.ToLower().Contains("<body"))
                            {
                                if (Text.Length > 0)
                                {
                                    Text += "\n";
                                }
                                Text += HWTmp;
                                Text += "\n" + HWStreamReader.ReadToEnd();
                                break;
                            }
                            else if (HWTmp.ToLower().Contains("<meta"))
                            {
                                // A meta charset that differs, ignoring case, from the header
                                // charset stops reading so that the page can be fetched again. For
                                // example, a "windows-1251" header with a "utf-8" meta triggers
                                // this. A matching meta line falls through and is appended like
                                // any other line.
                                NewCharset = GetPageCharset(HWTmp);
                                if (NewCharset != "" && NewCharset.ToLower() != HeaderCharset.ToLower())
                                {
                                    CharsetWasChanged = true;
                                    break;
                                }
                            }
                        }
                        if (Text.Length > 0)
                        {
                            Text += "\n";
                        }
                        Text += HWTmp;
                    }
                    // The second request carries only the cookie container, a different fixed user
                    // agent and fixed 30 s and 60 s timeouts. No proxy, referer, language or
                    // Accept headers are sent, and its whole body replaces Text.
                    if (CharsetWasChanged)
                    {
                        HWStreamReader.Close();
                        HWRes.Close();
                        HWReq = (HttpWebRequest)WebRequest.Create(URL);
                        HWReq.CookieContainer = HTTPCookies;
                        HWReq.UserAgent = "Mozilla/5.0 (Macintosh; Intel 112 Mac OS X 10.5; rv:15.0) Gecko/20100101 Firefox/15.0.1";
                        HWReq.Timeout = 30000;
                        HWReq.ReadWriteTimeout = 60000;
                        HWRes = (HttpWebResponse)HWReq.GetResponse();
                        HWStream = HWRes.GetResponseStream();
                        if (HWRes.ContentEncoding == "gzip")
                        {
                            // GetEncoding here sits outside the charset try. An unrecognized meta
                            // charset therefore throws into the outer catch, and the lines
                            // gathered before the meta tag are returned as they are.
                            HWStreamReader = new StreamReader(new GZipStream(HWRes.GetResponseStream(), CompressionMode.Decompress), NewCharset.Length > 0 ? Encoding.GetEncoding(NewCharset) : HeaderEnc);
                        }
                        else
                        {
                            HWStreamReader = new StreamReader(HWStream, NewCharset.Length > 0 ? Encoding.GetEncoding(NewCharset) : HeaderEnc);
                        }
                        Text = HWStreamReader.ReadToEnd();
                    }
                }
                else
                {
                    Text = HWStreamReader.ReadToEnd();
                }
                HWStreamReader.Close();
                HWRes.Close();
                // On success this is the real status, for example 200. In the kept-404 path the
                // response reports NotFound, so the code stays 404.
                HTTPResponseCode = (int)HWRes.StatusCode;
            }

            catch (Exception exc)
            {
                // The exception's full text, message and stack trace included, is searched with
                // case-sensitive substring tests in this order. "virus" or "forbidden" gives 403,
                // then "503" gives 503, then "404" gives 404; everything else, such as a timeout
                // or DNS failure, gives 0.
                if (exc.ToString().Contains("virus") || exc.ToString().Contains("forbidden"))
                {
                    HTTPResponseCode = 403; // 403 error
                }
                else if (exc.ToString().Contains("503"))
                {
                    HTTPResponseCode = 503; // 503 error - ограничение на стороне сервера
                }
                else if (exc.ToString().Contains("404"))
                {
                    HTTPResponseCode = 404; // 404 error
                }
                else
                {
                    // Ошибки соединения вернуть число 0
                    HTTPResponseCode = 0;
                }
            }
            return Text;
        }
        private static string GetPageCharset(string PageText)
        {
            string Charset = "";
            // The text is lowercased before matching, so attribute names and values are compared
            // in lower case. Every "<meta ...>" tag in the line is examined in order.
            MatchCollection matches = Regex.Matches(PageText.ToLower(), @"(<meta.*?>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match match in matches)
            {
                string metaTagString = match.Groups[1].Value;
                string httpEquivParam = "";
                // Both alternatives capture into group 1, so a quoted value yields the text
                // between the quotes and an unquoted one yields the text up to the next
                // whitespace.
                Match m = Regex.Match(metaTagString, "http-equiv\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))", RegexOptions.Singleline);
                if (m.Success)
                {
                    httpEquivParam = m.Groups[1].Value;
                }
                // Only an http-equiv content-type tag is used. A tag such as <meta
                // charset="utf-8"> has no http-equiv, so it yields "".
                if (httpEquivParam.ToLower() == "content-type")
                {
                    string content = "";
                    m = Regex.Match(metaTagString, "content\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))", RegexOptions.Singleline);
                    if (m.Success)
                    {
                        content = m.Groups[1].Value;
                    }
                    if (content != "")
                    {
                        // Example: content "text/html; charset=windows-1251" yields
                        // "windows-1251".
                        Charset = GetParamValueFromText(content.ToLower(), "charset=", ';');
                        // The loop stops at the first content-type tag with content, even when
                        // that content has no "charset=" and the result is "".
                        break;
                    }
                }
            }
            return Charset;
        }
        public static string GetParamValueFromText(string Text, string ParamName)
        {
            // The default terminator is a space.
            return GetParamValueFromText(Text, ParamName, ' ');
        }
        public static string GetParamValueFromText(string Text, string ParamName, char EndChar)
        {
            string fullParamName = ParamName;
            // Only the first occurrence of ParamName is used, and the search is case-sensitive,
            // which is why GetPageCharset lowercases its input first.
            int startIndex = Text.IndexOf(fullParamName);
            if (startIndex == -1)
                return "";
            string retVal = Text.Substring(startIndex + fullParamName.Length).Trim();
            // The cut falls at EndChar if it appears anywhere in the rest of the text. Only if it
            // does not appear is the first '\r', then '\n', then '"' used. Example: rest "utf-8"
            // has none of these, so "utf-8" is returned whole.
            int i = retVal.IndexOf(EndChar);
            if (i == -1)
            {
                i = retVal.IndexOf('\r');
            }
            if (i == -1)
            {
                i = retVal.IndexOf('\n');
            }
            if (i == -1)
            {
                i = retVal.IndexOf('"');
            }
            if (i == -1)
            {
                return retVal.Trim();
            }
            return retVal.Substring(0, i).Trim();
        }

        public static byte[] GetHash(string inputString)
        {
            // SHA-1 is applied to the UTF-8 bytes of the input, which gives 20 bytes.
            HashAlgorithm algorithm = SHA1.Create();
            return algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString));
        }

        public string ar_generate_salt(string text)
        {
            try
            {
                // The text is hashed between two fixed strings. Its 20-byte digest Base64-encodes
                // to 28 characters ending in one '='.
                string base64hash = Convert.ToBase64String(GetHash("SALT_PREFIX_PLACEHOLDER" + text + "SALT_SUFFIX_PLACEHOLDER"));

                // Mapping '+', '/' and '=' to letters leaves only letters and digits, so the
                // 28-character result always ends in 'T'. It is no longer valid Base64 and cannot
                // be decoded back to the digest.
                base64hash = base64hash.Replace('+', 'A').Replace('/', 'N').Replace('=', 'T');

                return base64hash;
            }
            catch
            {
                // Any exception yields "", so callers get an empty salt rather than an error.
                return "";
            }
        }

        public static string GetHashString(string inputString)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte becomes two uppercase hex digits, so the result is 40 characters long.
            foreach (byte b in GetHash(inputString))
                sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        public static string GetDateTimeSQL(DateTime datetime)
        {	// from DateTime to SQL datetime (2004-05-23 14:25:10)
            // "H" is the 24-hour hour without a leading zero, so 9 am gives "2004-05-23 9:25:10".
            // The ":" in a custom format is the culture's time separator.
            return datetime.ToString("yyyy-MM-dd H:mm:ss");
        }
        public static string GetDateSQL(DateTime datetime)
        {	// from DateTime to SQL date (2004-05-23)
            return datetime.ToString("yyyy-MM-dd");
        }


        public static string GetDateTimeSQL_UtcNow()
        {	// from DateTime to SQL datetime (2004-05-23 14:25:10)
            // Same format as GetDateTimeSQL, applied to the current UTC time.
            return DateTime.UtcNow.ToString("yyyy-MM-dd H:mm:ss");
        }

        public ENUM_CXIMAGE_FORMATS GetFileTypeByExtension(string strExt)
        {
            // A null or empty extension returns CXIMAGE_FORMAT_UNKNOWN.
            ENUM_CXIMAGE_FORMATS imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_UNKNOWN;
            if ((strExt != null) && (strExt.Length > 0))
            {
                strExt = strExt.ToUpper();
                // One leading dot is dropped and the text is uppercased, so ".jpg", "JPG" and
                // "jpg" all give the same result.
                if ((strExt[0]) == '.')
                {
                    strExt = strExt.Substring(1);
                }
                // The checks are independent ifs with no else. If an extension passes more than
                // one ext_ Contains test, the last matching test in this order decides the format.
                if (ext_BMP.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_BMP;
                }
                if (ext_GIF.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_GIF;
                }
                if (ext_ICO.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_ICO;
                }
                if (ext_JP2.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JP2;
                }
                if (ext_JPC.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPC;
                }
                if (ext_JPG.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPG;
                }
                if (ext_MNG.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_MNG;
                }
                if (ext_PCX.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PCX;
                }
                if (ext_PGX.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PGX;
                }
                if (ext_PNG.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PNG;
                }
                if (ext_PNM.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PNM;
                }
                if (ext_RAS.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAS;
                }
                if (ext_RAW.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAW;
                }
                if (ext_SKA.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_SKA;
                }
                if (ext_TGA.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_TGA;
                }
                if (ext_TIF.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_TIF;
                }
                if (ext_WBMP.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_WBMP;
                }
                if (ext_WMF.Contains(strExt))
                {
                    imageformat = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_WMF;
                }
            }
            return imageformat;
        }

        public int GetOrientationFromExif(string strFullFileName)
        {
            int intOrientation = 0;
            ENUM_CXIMAGE_FORMATS Format = GetFileTypeByExtension(Path.GetExtension(strFullFileName));
            // Only JP2 and JPG extensions are opened for EXIF. Every other format, and any missing
            // file, returns 0.
            if ((Format == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JP2) || (Format == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPG))
            {
                if (File.Exists(strFullFileName))
                {
                    EXIFextractor exif = new EXIFextractor(strFullFileName, "", "");
                    
                    foreach(Pair p in exif)
                    {
                        if(((string)p.First).Equals("Orientation"))
                        {
                          // The first "Orientation" pair wins. int.Parse throws on a non-integer
                          // value, and nothing here catches it.
                          intOrientation = int.Parse((string)p.Second);
                          break;
                        }
                    }
                   
                }
            }
            return intOrientation;
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Each time the form is activated, the keyboard indicators are refreshed.
            CheckLocksStatus();
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Handling this on KeyUp means the lock keys have already changed state when the
            // refresh runs. Insert has no system state, so isInsOn tracks it here.
            if (e.KeyCode == Keys.Insert)
            {
                isInsOn = !isInsOn;
                CheckLocksStatus();
            }
            else
                if (e.KeyCode == Keys.NumLock || e.KeyCode == Keys.Scroll || e.KeyCode == Keys.Capital)
                {
                    CheckLocksStatus();
                }
        }

        private void toolStripStatusKeyboardIndicator_Click(object sender, EventArgs e)
        {
            // The label's Tag string selects which indicator was clicked: "0" is Caps Lock, "1"
            // Num Lock, "2" Scroll Lock and "3" Insert. Any other tag does nothing, and a label
            // with a null Tag throws.
            switch ((sender as ToolStripStatusLabel).Tag.ToString())
            {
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
                    // Only the Insert case calls CheckLocksStatus directly; the other three cases
                    // change the lock state through Reestr.Keyboard.
                    isInsOn = !isInsOn;
                    CheckLocksStatus();
                    break;
            }
        }

        private void CheckLocksStatus()
        {
        }

        public string GetStrParameterFromIni(string strCategory, string strNameOfParam)
        {
            // Missing keys come back as whatever IniReadValue returns; nothing is checked here.
            return iniFileWorker_Options.IniReadValue(strCategory, strNameOfParam);
        }
        public int GetintParameterFromIni(string strCategory, string strNameOfParam)
        {
            string strTemp1 = iniFileWorker_Options.IniReadValue(strCategory, strNameOfParam);
            int IntTemp = -1;
            // An empty value maps to -1, so -1 means both "absent" and a stored "-1". A non-empty
            // value that is not an integer makes int.Parse throw.
            if (strTemp1.Length == 0)
            {
                IntTemp = -1;
            }
            else
            {
                IntTemp = int.Parse(strTemp1);
            }
            return IntTemp;
        }
        public void SetStrParameterToIni(string strCategory, string strNameOfParam, string str)
        {
            iniFileWorker_Options.IniWriteValue(strCategory, strNameOfParam, str);
        }
        public void SetintParameterToIni(string strCategory, string strNameOfParam, int param)
        {
            // The int is formatted with "{0}" in the current culture, which for an int gives plain
            // digits with an optional minus sign.
            iniFileWorker_Options.IniWriteValue(strCategory, strNameOfParam, string.Format("{0}", param));
        }

        public string GetMD5FromFileName(string filename)
        {
            string md5res = "";
            try
            {
                // Any failure, such as a missing or locked file, returns "". The stream is already
                // closed by GetMD5FromStream, and the second Close/Dispose on it does nothing.
                FileStream fs1 = new FileStream(filename, FileMode.Open, FileAccess.Read);
                md5res = GetMD5FromStream(fs1);
                fs1.Close();
                fs1.Dispose();
            }
            catch
            {
            }
            return md5res;
        }
        public string GetMD5FromStream(FileStream fs1)
        {
            MD5 md5 = MD5.Create();

            // The stream is rewound first, so the hash always covers the whole file whatever its
            // position was.
            fs1.Position = 0;
            byte[] hash1 = md5.ComputeHash(fs1);
            StringBuilder paddedHexValue1 = new StringBuilder();

            for (int i = 0; i < hash1.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, giving 32 characters. This is
                // lowercase, unlike GetHashString's uppercase output.
                paddedHexValue1.Append(hash1[i].ToString("x2"));
            }

            if (fs1 != null)
            {
                // The stream passed in is closed here, so the caller cannot use it after this
                // call.
                fs1.Close();
                fs1.Dispose();
            }

            md5.Clear();
            return paddedHexValue1.ToString();
        }

        public string GetMegapixelSizeByVIO(int width, int height)
        {
            string strResult = "";
            double dblWidth1 = width;
            double dblHeight1 = height;
            // Example: 4000 x 3000 gives 12, shown as "12.00" followed by the localized unit. F2
            // uses the current culture's decimal separator.
            double resMegaPixel = dblWidth1 * dblHeight1 / 1000000;
            strResult += string.Format("{0:F2}", resMegaPixel) + " " + GS("sizevalue_MP");
            return strResult;
        }


        private static string ThreeNonZeroDigits(double value)
        {
            // Examples: 123.7 is truncated to "123", 12.345 becomes "12.3" and 1.234 becomes
            // "1.23". Negative values always take the two-decimal branch.
            if (value >= 100)
            {
                // No digits after the decimal.
                return ((int)value).ToString();
            }
            else if (value >= 10)
            {
                // One digit after the decimal.
                return value.ToString("0.0");
            }
            else
            {
                // Two digits after the decimal.
                return value.ToString("0.00");
            }
        }

        public string GetFullStrOfDate(DateTime indatetime)
        {
            // TimeSpan.ToString adds a seven-digit fraction when the time has sub-second ticks.
            // The weekday name is taken from the current culture.
            return indatetime.ToLongDateString() + " " + indatetime.TimeOfDay.ToString() + " (" + indatetime.ToString("dddd", CultureInfo.CurrentCulture) + ")";
        }

        // AD AREAS ///////////

        public void initAreas()
        {
            // Mode 1 includes both area kinds, mode 2 only black areas and mode 3 only wait areas.
            // Any other value leaves both flags as they were.
            if (intTypeOfAreasIncluded == 1)
            {
                isWaitAreasInclude = true;
                isBlackAreasInclude = true;
            }
            else if (intTypeOfAreasIncluded == 2)
            {
                isWaitAreasInclude = false;
                isBlackAreasInclude = true;
            }
            else if (intTypeOfAreasIncluded == 3)
            {
                isWaitAreasInclude = true;
                isBlackAreasInclude = false;
            }
        }
        public void regprogforgiveawayoftheday()
        {
            // do nothings
        }

        public void init0()
        {

            // The handler only writes terminating exceptions to the debug output. It does not stop
            // the process from ending.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                if (e.IsTerminating)
                {
                    object er1 = e.ExceptionObject;

                    Debug.WriteLine(er1.ToString());
                }
            };

            // Relative paths then resolve against the executable's folder.
            // testConfigurationFolders_FirstStart and testConfigurationFolders build their
            // InitialFiles paths from strCurrentDirectoryOfEXELocation2, so this method must run
            // before them.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));

            strCurrentDirectoryOfEXELocation2 = Path.GetDirectoryName(Application.ExecutablePath);
        }

        public void testConfigurationFolders_FirstStart()
        {
            // Each directory step has its own empty catch, so one failure does not stop the
            // others. The file copies further down have no guard, and a missing source or folder
            // throws to the caller.
            try
            {
                if (!Directory.Exists(GetCurrentApplicationDataFolderWithDatabase()))
                {
                    Directory.CreateDirectory(GetCurrentApplicationDataFolderWithDatabase());
                }
            }
            catch (Exception) { }

            try
            {
                if (!Directory.Exists(GetCurrentApplicationDataFolder_SAVE()))
                {
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_SAVE());
                }
            }
            catch (Exception) { }

            try
            {
                if (!Directory.Exists(GetCurrentApplicationDataFolder_TEMP()))
                {
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_TEMP());
                }
            }
            catch (Exception) { }

            try
            {
                if (!Directory.Exists(GetCurrentApplicationDataFolder_PARAMS()))
                {
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_MyPictures1());
                }
            }
            catch (Exception) { }

            if (!File.Exists(GetCurrentMyPicturesFolder() + @"\database\maindb2.db"))
            {
                // The maindb0.db template is copied only when maindb2.db is absent, so an existing
                // database is never overwritten. File.Copy needs the database folder to exist
                // already.
                File.Copy(strCurrentDirectoryOfEXELocation2 + @"\InitialFiles\maindb0.db", GetCurrentMyPicturesFolder() + @"\database\maindb2.db");
            }

            if (File.Exists(GetCurrentMyPicturesFolder() + @"\database\maindb.db"))
            {
                // Any maindb.db left in the database folder is deleted on every call.
                File.Delete(GetCurrentMyPicturesFolder() + @"\database\maindb.db");
            }

            if (!File.Exists(GetCurrentApplicationDataFolder_PARAMS() + @"\Options.ini"))
            {
                string FileName1 = strCurrentDirectoryOfEXELocation2 + @"\InitialFiles\Options.ini";
                string FileName2 = GetCurrentApplicationDataFolder_PARAMS() + @"\Options.ini";

                // This collapses doubled backslashes, for example when the folder already ends in
                // "\", so "...\params\\Options.ini" becomes "...\params\Options.ini".
                FileName2 = FileName2.Replace("\\\\", "\\");

                File.Copy(FileName1, FileName2);
            }


            if (!File.Exists(GetCurrentApplicationDataFolder_PARAMS() + @"\InitParams.ini"))
            {
                string FileName1 = strCurrentDirectoryOfEXELocation2 + @"\InitParams.ini";
                string FileName2 = GetCurrentApplicationDataFolder_PARAMS() + @"\InitParams.ini";

                FileName2 = FileName2.Replace("\\\\", "\\");

                File.Copy(FileName1, FileName2);
            }
        }

        public void testConfigurationFolders()
        {
            // The first-start steps run first, and then this method creates the database and
            // params folders and seeds the same files again if any are still missing.
            testConfigurationFolders_FirstStart();

            try
            {
                if (!Directory.Exists(GetCurrentMyPicturesFolder() + @"\database"))
                {
                    Directory.CreateDirectory(GetCurrentMyPicturesFolder() + @"\database");
                }
            }
            catch (Exception) { }

            try
            {
                if (!Directory.Exists(GetCurrentApplicationDataFolder_PARAMS()))
                {
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_PARAMS());
                }
            }
            catch (Exception) { }


            if (!File.Exists(GetCurrentMyPicturesFolder() + @"\database\maindb2.db"))
            {
                File.Copy(strCurrentDirectoryOfEXELocation2 + @"\InitialFiles\maindb0.db", GetCurrentMyPicturesFolder() + @"\database\maindb2.db");

            }

            if (!File.Exists(GetCurrentApplicationDataFolder_PARAMS() + @"\Options.ini"))
            {
                File.Copy(strCurrentDirectoryOfEXELocation2 + @"\InitialFiles\Options.ini", GetCurrentApplicationDataFolder_PARAMS() + @"\Options.ini");
            }

            // Windows file names are case-insensitive, so this lowercase check finds an existing
            // InitParams.ini.
            if (!File.Exists(GetCurrentApplicationDataFolder_PARAMS() + @"\initparams.ini"))
            {
                File.Copy(strCurrentDirectoryOfEXELocation2 + @"\InitParams.ini", GetCurrentApplicationDataFolder_PARAMS() + @"\InitParams.ini");
            }
        }
        public void SetUserInterfaseToRegister()
        {
            // The label and link are visible only while the program is unregistered.
            label17.Visible = !Instance.boolIsProgramRegistered;
            linkLabel1.Visible = !Instance.boolIsProgramRegistered;

            // When bool_IsSaveButtonAnableAllTheTime is set, saving is enabled regardless of
            // registration. Otherwise the program must be registered, and when id_enable is on,
            // boolIsEnableSaveButton_id_entered must also be true.
            if (bool_IsSaveButtonAnableAllTheTime)
            {
                SetSaveElemetsEnable(true);
            }
            else
            {
                if (id_enable)
                {
                    bSave.Enabled = Instance.boolIsProgramRegistered && boolIsEnableSaveButton_id_entered;
                }
                else
                {
                    bSave.Enabled = Instance.boolIsProgramRegistered;
                }
            }


            // The caption is rebuilt so that it shows the registration state and the masked key.
            SetCaptionOfMainWindow("");
        }

        public void SetCaptionOfMainWindow(string additionalString)
        {
            Assembly thisAssembly = this.GetType().Assembly;

            object[] customAttributes;
            customAttributes = thisAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            // customAttributes[0] throws if the assembly lacks the attribute.
            string company = ((AssemblyCompanyAttribute)customAttributes[0]).Company;

            customAttributes = thisAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            string product = ((AssemblyProductAttribute)customAttributes[0]).Product;
            string licence_key_some_hides = "";
            // Keys of 30 or more characters keep their first 18 characters and everything from
            // index 23 on, with five asterisks in between. A 30-character key shows 18 characters,
            // then "*****", then the last 7. Shorter keys show nothing after "key: ".
            if ((license_key != "") && (license_key.Length >= 30))
            {
                licence_key_some_hides = license_key.Substring(0, 18) + "*****" + license_key.Substring(23, license_key.Length - (23));
            }

            if (!boolIsProgramRegistered)
            {
                // The caption always starts with additionalString and a space, even when
                // additionalString is empty.
                SetFormText(this, additionalString + " " + product + "  " + GS("mdUnregisteredversion") + " (version " + current_version + ")");
            }
            else
            {
                SetFormText(this, additionalString + " " + product + " (version " + current_version + ")" + " key: " + licence_key_some_hides);
            }
        }
        public string GetCurrentApplicationDataFolder_MyPictures1()
        {

            // Application.UserAppDataPath is a per-user folder built from the company, product and
            // version names, so this path changes whenever the product version changes.
            return Application.UserAppDataPath  + @"\params";

        }

        public string GetCurrentMyPicturesFolder_MyPictures1()
        {
            // This returns the same per-user folder as
            // GetCurrentApplicationDataFolder_MyPictures1, without the "params" subfolder.
            return Application.UserAppDataPath;
        }
}
}
