/*
 * Turns an RTF report into a Word .doc file by way of numbered pieces, driving Word through COM.
 * Setting RtfFileName records the target's folder and name and rebuilds a temporary folder with
 * Rtf and Doc subfolders. make_DevidedFilaName gives callers the numbered paths under Rtf where
 * pieces are to be written. Rtfs2Docs converts each piece into a file under Doc, starting and
 * quitting a separate Word instance per piece; DocsToDoc then joins the Doc files into one .doc
 * beside the original, and Move_Rtf2OutputFolder moves the RTF pieces back out. Each Word step
 * nudges a shared progress bar and pumps the UI message loop.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using NewVRF;
using ClsSTC_GLB;
using NewVRF.Modure;
using Word = Microsoft.Office.Interop.Word;

namespace ReportVRF
{
    class WordCnvrt_Class
    {
        /// <summary>
        /// Supplies the work and temporary folder paths used by the RtfFileName setter,
        /// make_rtfTempFolder and Move_Rtf2OutputFolder.
        /// </summary>
        CommonModule    CM = new CommonModule();
        /// <summary>
        /// Full path of the target file; Move_Rtf2OutputFolder overwrites it when there is only one
        /// piece.
        /// </summary>
        private string  gs_rtfFullName = "";
        /// <summary>
        /// Directory and file name split from gs_rtfFullName: the name's extension selects which
        /// pieces are picked up, and the directory receives the finished .doc.
        /// </summary>
        private string  gs_rtfPath = "";
        private string  gs_rtfName = "";
        
        private string  gs_rtfTmpPathName = "";
        /// <summary>
        /// Subfolder names under the temporary folder: RTF pieces go in Rtf and converted Word
        /// files go in Doc.
        /// </summary>
        private string gs_rtfTmpPathrtfName = "Rtf";
        private string gs_rtfTmpPathDocName = "Doc";
        /// <summary>
        /// Full paths of those two subfolders, filled by make_rtfTempFolder and empty until
        /// RtfFileName has been set.
        /// </summary>
        private string gs_rtfTmpPathRtf = "";
        private string gs_rtfTmpPathDoc = "";

        private string  gs_WorkPath = "";
        private ProgressBar p_prgrssBar = new ProgressBar();
        /// <summary>
        /// Shared by every IncreasePGB call and never reset in this class, so the bar keeps cycling
        /// across conversions.
        /// </summary>
        private int g_PgbVal;

        /// <summary>
        /// Setting this must come first, because the other methods read the folders and names it
        /// fills. It wipes and recreates the temporary folders, so setting it again discards any
        /// pieces and converted files left from an earlier run.
        /// </summary>
        public String RtfFileName { set {
            gs_rtfFullName =value;
            gs_WorkPath = CM.Make_WorkPath();
            Decomposit_Path();
            make_rtfTempFolder();

        } }

        public ProgressBar PrgrssBar {
            get { return p_prgrssBar; }
            set { p_prgrssBar = value; }
        }

        private void IncreasePGB()
        {
            // Steps by 2 and wraps past 100 to 1. From 0 the values run 2, 4, …, 100; then 102
            // becomes 1, followed by 3, 5, …, 99, and 101 becomes 1 again. The bar therefore loops
            // rather than showing real completion.
            g_PgbVal += 2;
            if ( g_PgbVal > 100 )  g_PgbVal = 1;
            p_prgrssBar.Value = g_PgbVal;
            // Lets the form repaint between long, blocking Word calls; other queued UI events can
            // also run mid-conversion.
            System.Windows.Forms.Application.DoEvents();
        }

        private void Decomposit_Path()
        {
            gs_rtfPath = Path.GetDirectoryName(gs_rtfFullName);
            gs_rtfName = Path.GetFileName(gs_rtfFullName);
        }

        //. rtf 문서가 한 페이지보다 많으면 IoUtils.ShellJob 실패함. 대책으로 페이지별 파일로 분할하여 작업한 뒤, 다시 합치는 기능
        private void make_rtfTempFolder()
        {
            // The temporary folder is deleted with its contents and recreated empty, so Rtfs2Docs
            // and DocsToDoc see only files from the current run.
            string ls_tmpPathName = CM.Make_WorkTmpPath(true);
            if (Directory.Exists(ls_tmpPathName)) Directory.Delete(ls_tmpPathName, true);
            Directory.CreateDirectory(ls_tmpPathName);

            gs_rtfTmpPathRtf = Utils.PathCombine(ls_tmpPathName, gs_rtfTmpPathrtfName);
            Directory.CreateDirectory(gs_rtfTmpPathRtf);
            gs_rtfTmpPathDoc = Utils.PathCombine(ls_tmpPathName, gs_rtfTmpPathDocName);
            Directory.CreateDirectory(gs_rtfTmpPathDoc);
        }

        public string make_DevidedFilaName(int pi_fNameExtNo)
        {
            string  ls_fNameWOExt = Path.GetFileNameWithoutExtension(gs_rtfName);
            string  ls_fNameExt = Path.GetExtension(gs_rtfName);
            // With gs_rtfName "Report.rtf" and 3, this gives Rtf\Report_0003.rtf. The four-digit
            // zero padding keeps numbers up to 9999 in numeric order when names are compared as
            // text.
            string  ls_devidedFName = ls_fNameWOExt + "_"
                        + pi_fNameExtNo.ToString().PadLeft(4, '0')
                        + ls_fNameExt;
            return Utils.PathCombine(gs_rtfTmpPathRtf, ls_devidedFName);
        }

        public bool Rtfs2Docs()
        {
            bool    lb_ret;
            // If Word cannot be started, nothing is converted and false is returned;
            // Check_OfficeCOM has already shown the error message.
            lb_ret = Check_OfficeCOM();
            if (lb_ret)
            {
                string ls_eName = Path.GetExtension(gs_rtfName);
                // Only files with the target's extension are picked up, so other files in the Rtf
                // folder are ignored.
                String[] fPaths = Directory.GetFiles(gs_rtfTmpPathRtf, "*" + ls_eName);
                foreach (string rtfDevidedPath in fPaths)
                {
                    // The Word file keeps the piece's base name without extension, e.g.
                    // Report_0003, so the numbering carries over into the Doc folder for
                    // DocsToDoc.
                    string ls_TargetFileName = Path.GetFileNameWithoutExtension(rtfDevidedPath);
                    // 변환 진행 사항 표시
                    IncreasePGB();
                    RtfToDoc(rtfDevidedPath, ls_TargetFileName);
                    // 2차 변환 진행 사항 표시
                    IncreasePGB();
                }
            }
            return lb_ret;
        }

        // rtf to Doc file
        private void RtfToDoc(string src, string dest)
        {
            Word.Application aWordApp = null;
            Word._Document aDoc = null;
            string ls_targetPath;

            // Each call starts its own Word instance and closes it in finally, so a failing piece
            // does not leave Word running. The exception still reaches Rtfs2Docs and stops the
            // remaining pieces.
            try
            {
                IncreasePGB();
                //Create an instance for word app
                aWordApp = new Word.Application();
                IncreasePGB();
                //Get the documents collection
                Word.Documents aDocs = aWordApp.Documents;
                // Open a existing document  
                object filename = src;
                // The optional Open arguments must be object variables because the interop
                // signature takes them by ref; Type.Missing lets Word apply its defaults.
                object newTemplate = System.Type.Missing;
                object docType = System.Type.Missing;
                object isVisible = System.Type.Missing;
                object readOnly = System.Type.Missing;
                object confirmConversions = System.Type.Missing;
                object addToRecentFiles = System.Type.Missing;
                object passwordDocument = System.Type.Missing;
                object passwordTemplate = System.Type.Missing;
                object revert = System.Type.Missing;
                object writePasswordDocument = System.Type.Missing;
                object writePasswordTemplate = System.Type.Missing;
                object format = System.Type.Missing;
                object encoding = System.Type.Missing;
                object visible = System.Type.Missing;
                object xmlTransform = System.Type.Missing;
                aDoc = aDocs.Open(ref filename, ref newTemplate, ref docType,
                                   ref isVisible, ref readOnly, ref confirmConversions,
                                   ref addToRecentFiles, ref passwordDocument,
                                   ref passwordTemplate, ref revert,
                                   ref writePasswordDocument, ref writePasswordTemplate,
                                   ref format, ref encoding, ref visible, ref xmlTransform
                                  );
                // make doc file name
                IncreasePGB();
                ls_targetPath = Utils.PathCombine(gs_rtfTmpPathDoc , dest);
                // save to word file.  ex) Doc\aaa_000x
                filename = ls_targetPath;
                // The same ref variables are reused for SaveAs, with wdFormatDocument selecting
                // the binary .doc format.
                format = WdSaveFormat.wdFormatDocument;
                passwordDocument = System.Type.Missing;
                writePasswordDocument = System.Type.Missing;
                visible = System.Type.Missing;
                readOnly = System.Type.Missing;
                writePasswordTemplate = System.Type.Missing;
                passwordTemplate = System.Type.Missing;
                addToRecentFiles = System.Type.Missing;
                encoding = System.Type.Missing;
                revert = System.Type.Missing;
                newTemplate = System.Type.Missing;
                docType = System.Type.Missing;
                aDoc.SaveAs(ref filename, ref format, ref passwordDocument,
                                  ref writePasswordDocument, ref visible, ref readOnly,
                                  ref writePasswordTemplate, ref passwordTemplate,
                                  ref addToRecentFiles, ref encoding,
                                  ref revert, ref newTemplate, ref docType,
                                  ref isVisible, ref confirmConversions, ref addToRecentFiles);
                IncreasePGB();
            }
            catch (Exception x)
            {
                throw x;
            }
            finally
            {
                // The document is closed before Quit so that no document is still open when the
                // instance shuts down.
                if (aDoc != null)
                {
                    //Close the current document
                    aDoc.Close();
                    aDoc = null;
                }
                if (aWordApp != null)
                {
                    //Close the word application
                    ((Word._Application)aWordApp).Quit();
                    aWordApp = null;
                }
            }
        }

        //. word 사용할 수 없으면 false 반환. 확인 Dummy 열고 닫기
        private bool Check_OfficeCOM()
        {
            // Starting and quitting a Word instance is the whole availability test. Any exception
            // while creating it shows the message returned by Get_Language(1525) and yields false.
            try
            {
                Word.Application aWordApp = null;
                Word._Document aDoc = null;
                IncreasePGB();
                //Create an instance for word app
                aWordApp = new Word.Application();

                if (aDoc != null)
                {
                    //Close the current document
                    aDoc.Close();
                    aDoc = null;
                }
                if (aWordApp != null)
                {
                    //Close the word application
                    ((Word._Application)aWordApp).Quit();
                    aWordApp = null;
                }
                return true;
            }
            catch( Exception ex )
            {
                Utils.ShowErrorMessage(STC_GLB.mgo_Dba.Get_Language(1525));

                return false;
            }
        }


        // Doc file + Doc file = Doc file... 다시 합침
        public string DocsToDoc()
        {
            string  ls_ret = "";
            string ls_targetPath;
            Word.Application aWordApp = null;
            Word._Document eDoc = null;
            object missing = System.Reflection.Missing.Value;
            object newTemplate = true;
            object breakType = Word.WdBreakType.wdSectionBreakNextPage;

            try
            {
                DirectoryInfo   aInfo = new DirectoryInfo( gs_rtfTmpPathDoc );
                FileInfo[] aFileInfo = aInfo.GetFiles();

                // A single converted file needs no merge and is moved directly. The Doc folder
                // must hold at least one file, because with none the else branch reads index -1
                // and throws.
                if( aFileInfo.Length == 1 )  // rtf파일 한개
                {
                    string  ls_old = Utils.PathCombine(gs_rtfTmpPathDoc, aFileInfo[0].Name);
                    // The extension becomes .doc in any case ("A.RTF" gives "A.doc"), so the
                    // source is never the target.
                    string  ls_new = Utils.PathCombine(gs_rtfPath, Path.ChangeExtension(gs_rtfName, ".doc"));
                    // Any existing output is deleted first because File.Move does not overwrite.
                    if (File.Exists(ls_new)) File.Delete(ls_new);
                    File.Move(ls_old, ls_new);
                    ls_ret = ls_new;
                }
                else // rtf파일 여러개
                {
                    //. 끝 파일 열기
                    object finalDivName = Utils.PathCombine(gs_rtfTmpPathDoc, aFileInfo[aFileInfo.Length - 1].Name);
                    // The last listed piece becomes the base document in a fresh Word instance,
                    // which is then hidden.
                    aWordApp = new Word.Application();
                    eDoc = aWordApp.Documents.Add(ref finalDivName, ref newTemplate, ref missing, ref missing);
                    aWordApp.Visible = false;

                    //. 나머지 파일 앞에 삽입
                    for (int i = 0; i < aFileInfo.Length - 1; i++)
                    {
                        // Each earlier piece is inserted at the current selection, followed by a
                        // next-page section break. This places those pieces ahead of the base
                        // piece's content, each starting on a new page, in the order GetFiles
                        // listed them.
                        ls_targetPath = Utils.PathCombine(gs_rtfTmpPathDoc, aFileInfo[i].Name);
                        aWordApp.Selection.InsertFile(ls_targetPath);
                        aWordApp.Selection.InsertBreak(ref breakType);
                    }

                    //. 최종 파일에 기록
                    string  ls_new = Utils.PathCombine(gs_rtfPath, Path.ChangeExtension(gs_rtfName, ".doc"));
                    // The result takes the original's folder and name with .doc, e.g.
                    // C:\out\Report.rtf gives C:\out\Report.doc, and it replaces any existing file
                    // there.
                    if (System.IO.File.Exists(ls_new)) System.IO.File.Delete(ls_new);
                    eDoc.SaveAs(ls_new);
                    ls_ret = ls_new;

                }
            }
            catch (Exception x)
            {
                throw x;
            }
            finally
            {
                // Runs on success and on failure, so the hidden Word instance never outlives the
                // merge.
                if (eDoc != null)
                {
                    //Close the current document
                    eDoc.Close();
                    eDoc = null;
                }
                if (aWordApp != null)
                {
                    //Close the word application
                    ((Word._Application)aWordApp).Quit();
                    aWordApp = null;
                }
            }
            // Returns the path of the written .doc; on failure the exception propagates after Word
            // has been closed.
            return ls_ret;
        }

        // 원본 파일 업데이트 하기
        public void Move_Rtf2OutputFolder( bool pb_move )
        {
            string ls_eName = Path.GetExtension(gs_rtfName);
            String[] fPaths = Directory.GetFiles(gs_rtfTmpPathRtf, "*" + ls_eName);
            // One piece means the report was not split, so it replaces the original file at
            // gs_rtfFullName.
            if (fPaths.Length == 1)
            {
                if (File.Exists(gs_rtfFullName)) File.Delete(gs_rtfFullName);
                File.Move(fPaths[0], gs_rtfFullName);
            }
            else if (fPaths.Length > 1)
            {
                // With several pieces the original is left untouched. If pb_move is true, each
                // piece is moved beside the original under its numbered name, e.g.
                // Report_0002.rtf, replacing any same-named file; if false, the pieces stay in the
                // temporary folder.
                if (pb_move)
                {
                    foreach (string ls_temp_path in fPaths)
                    {
                        string ls_des_path = Utils.PathCombine(gs_rtfPath, Path.GetFileName(ls_temp_path));
                        if (File.Exists(ls_des_path)) File.Delete(ls_des_path);
                        File.Move(ls_temp_path, ls_des_path);
                    }
                }
            }

            CM.Make_WorkTmpPath(false);
	    }
    }
}
