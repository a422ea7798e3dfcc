/*
 * Main converter window: picks a source file filtered by the checked document kind, then converts
 * it to PDF, sending PowerPoint and Excel through ConverterServices and every other kind through
 * Word automation. Each conversion is gated by a use counter in the registration XML, which is
 * written back incremented after the attempt; five or more uses open Register instead. A
 * background thread steps the progress bar and then shows a notify window with the output path,
 * and Kill ends WINWORD processes after each conversion. At startup the window also reports the
 * registration state and queries WMI for an installed antivirus product.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Diagnostics;
using System.Xml;
using com.gmail.nishantsinhaindia.DocumentConverter;
using System.Threading;
using System.Management;
using System.IO;
using System.Windows.Threading;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Media;
using System.Data;
using System.Reflection;
using WPFMessageBox;

namespace DOCTOPDF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();

        /// <summary>
        /// Registration XML shared with Help and Register. ReadRegistration reads it, and
        /// btnConvert_Click reads it and writes the use count back.
        /// </summary>
        string fileact = AppDomain.CurrentDomain.BaseDirectory + @"Sys_auth/Authentication/sys_auth_wd.xml";
        /// <summary>
        /// File name without its directory, set by btnBrowse_Click. btnConvert_Click uses the part
        /// before the first dot as the suggested save name, so a browse must happen before
        /// converting.
        /// </summary>
        string sourceFileName;
        DataSet ds_read;
        /// <summary>
        /// Use count loaded in btnConvert_Click and saved as uses + 1 after the attempt. It stays 0
        /// when the Uses element is empty.
        /// </summary>
        int uses;
        public MainWindow()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it sets Key.Content.
            ReadRegistration();
            
            // Returns "Name: value" lines, or an empty string when WMI reports no product of this
            // class.
            string result = GetAntiVirusInfoString("AntiVirusProduct");

            // Splitting on ':' puts the text after the first colon at index 1, so "displayName: X"
            // plus a newline gives " X" plus that newline. A value containing ':' is cut at that
            // colon.
            string[] resultParts = result.Split(':');
            
            // An empty result splits into a single element, so resultParts[1] is only read in the
            // else branch, where at least one colon exists.
            if (result == string.Empty)  
            {  
                Anti.Text = "No Antivirus Found !! Call now to get free copy";
                Anti.FontSize = 24;
                Anti.Foreground = new SolidColorBrush(Colors.Yellow);


                BitmapImage logo = new BitmapImage();
                logo.BeginInit();
                logo.UriSource = new Uri("img/Status-security-low-icon.png", UriKind.Relative);
                logo.EndInit();
                AVimg.Source = logo;
                SoundPlayer simpleSound = new SoundPlayer();
                // The wav file is expected beside the executable. Play loads it if needed and
                // plays it on another thread, so the constructor does not wait for it.
                simpleSound.SoundLocation = AppDomain.CurrentDomain.BaseDirectory + @"finetune.wav";
                simpleSound.Play();
            }
                
            else  
            {  
                Anti.FontSize = 18;
                Anti.Foreground = new SolidColorBrush(Colors.White);
                
                
                Anti.Text = "Antivirus Installed:  " + resultParts[1];
            } 

        }
        /// <summary>
        /// Sets the Key label from the registration XML: registered text when the Date is within a
        /// year and an ActivationCode is present, trial text when the Date is more than a year old.
        /// A missing file, an empty Date, or an empty code within the year leaves the label
        /// unchanged.
        /// </summary>
        private void ReadRegistration()
        {
            DataSet ds_read = new DataSet();
            try
            {
                ds_read.ReadXml(fileact);
            }
            catch { }

            if (ds_read.Tables.Count > 0 && ds_read.Tables[0].Rows.Count > 0)
            {
                if (ds_read.Tables[0].Rows[0]["Date"].ToString() != "")
                {

                    // Convert.ToDateTime parses with the current culture, so the dd-MMM-yyyy text
                    // that Register writes must parse under it, or the constructor throws.
                    if (Convert.ToDateTime(ds_read.Tables[0].Rows[0]["Date"].ToString()).AddYears(1) >= DateTime.Now)
                    {
                        if (ds_read.Tables[0].Rows[0]["ActivationCode"].ToString() != "")
                        {
                            string actcode = ds_read.Tables[0].Rows[0]["ActivationCode"].ToString();
                            try
                            {
                                Key.Content = ("Registerd");
                            }
                            catch { }
              
                        }
                    }
                    else
                    {
                        Key.Content = ("Trail Version");
                    }


                }

            }
        }


        /// <summary>
        /// Clears the previous result text and progress, then shows an open dialog whose filter
        /// depends on the checked option. With no option checked, no filter is set.
        /// </summary>
        public void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            pdfFileName.Text = "Click convert and save the file and you are done.";
            progressBar1.Value = 0;
            // Options are tested in order and only the first checked one sets the filter. Script
            // offers Word, Excel, PowerPoint and Visio filters together.
            if (Word.IsChecked == true)
            {
                   ofd.Filter = "Word Files (*.doc,*.docx,*.txt,*.rtf,*.xml)|*.doc;*.docx;*.txt;*.rtf;*.xml";
            }
            else if (Text.IsChecked == true)
            {
                ofd.Filter = "Text Document (*.txt)|*.txt";
            }
            else if (Excel.IsChecked == true)
            {
                ofd.Filter = "Excel Files (*.xls,*.xlsx,*.csv)|*.xls;*.xlsx;*.csv";
            }
            else if (PPT.IsChecked == true)
            {
                ofd.Filter = "PowerPoint Files (*.ppt,*.pptx)|*.ppt;*.pptx";
            }
            else if (Script.IsChecked == true)
            {
                ofd.Filter = "Word Files (*.doc,*.docx,*.txt,*.rtf,*.xml)|*.doc;*.docx;*.txt;*.rtf;*.xml" + "|Excel Files (*.xls,*.xlsx,*.csv)|*.xls;*.xlsx;*.csv" + "|PowerPoint Files (*.ppt,*.pptx)|*.ppt;*.pptx" + "|Visio Files (*.vsd;*.vdx)|*.vsd;*.vdx";
            }
            ofd.Title = "Browse file";
            Nullable<bool> result = ofd.ShowDialog();

            if (result == true)
            {
                string sourcePath = ofd.FileName;
                // Keeps the last backslash-separated segment, so "C:\docs\report.v2.docx" gives
                // "report.v2.docx".
                string[] sourcePathParts = sourcePath.Split('\\');
                int len = sourcePathParts.Length;
                sourceFileName = sourcePathParts[len - 1];
                 // FileNameTextBox holds the full path that btnConvert_Click converts.
                 FileNameTextBox.Text = sourcePath;
            }
         
        }
        public void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            // Unlike ReadRegistration, this read is not guarded. It needs the file to exist with
            // at least one row that has a Uses column.
            ds_read = new DataSet();
            ds_read.ReadXml(fileact);
            string test1 = "";
            // Five or more recorded uses open Register without converting. For example, Uses 4
            // allows this conversion and is then saved as 5, so the next click opens Register.
            if (ds_read.Tables[0].Rows[0]["Uses"].ToString() != "")
            {
                if (Convert.ToInt32(ds_read.Tables[0].Rows[0]["Uses"].ToString()) >= 5)
                {
                    test1 = "Trail Version";
                    Register reg = new Register();
                    reg.Show();
                    return;
                }
                else
                {
                    uses = Convert.ToInt32(ds_read.Tables[0].Rows[0]["Uses"].ToString());
                    test1 = "Free Trial";
                }
            }
            else if (test1== "Trail Version")
            {
                Register reg = new Register();
                reg.Show();
                return;
            }
            
            
            // The branches below catch their own conversion errors. This outer catch mainly
            // handles a failure while updating the use count and shows the Office message.
            try
            {

                // The first string is the box's placeholder text. An unchanged or empty box
                // returns before the counter update, so no use is recorded.
                if (FileNameTextBox.Text == "You can convert Batch, VBS, DOC, DOCX, RTF, HTML etc files into PDF" || FileNameTextBox.Text == "")
                {
                    WPFMessageBox.MessageBox.ShowInformation("Please select a word or rtf file first to convert", "", false, MessageBoxOptions.None);
                    return;

                }
                else
                {
                    // PowerPoint and Excel go through ConverterServices. Every other option,
                    // including Script, opens the file in Word.
                    if (PPT.IsChecked == true || Excel.IsChecked == true)
                    {
                        try
                        {
                            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                            sfd.Filter = "PDF Documents|*.pdf";
                            // The suggested name is the text before the first dot, so
                            // "report.v2.docx" suggests "report".
                            string[] sourceFileNameParts = sourceFileName.Split('.');

                            sfd.FileName = sourceFileNameParts[0];
                            string strInputFile = FileNameTextBox.Text;
                            string[] inputPathParts = strInputFile.Split('\\');

                            int len1 = inputPathParts.Length;
                            string fpath = "";
                            // Rebuilds the directory by joining every segment but the last, each
                            // followed by a backslash, so "C:\docs\a.xlsx" gives "C:\docs\".
                            for (int i = 0; i < len1; i++)
                            {
                                if (i < len1 - 1)
                                    fpath = fpath + inputPathParts[i] + "\\";
                            }



                            string strOutputPDFFilePath = Util.getTargetFileName(fpath, strInputFile, ContentType.PDF);
                            ConverterServices services = new ConverterServices();
                            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                 // The progress thread runs its full fixed loop whatever the
                                 // conversion does, then shows notify with the text pdfFileName
                                 // holds at that moment.
                                 StartProgress();
                                Int16 result = services.convert(strInputFile, sfd.FileName);
                                // Only a zero status puts the output path into pdfFileName, which
                                // notify later opens.
                                if (result == 0)
                                {
                                    pdfFileName.Text = sfd.FileName;
                                }

                            }
                            // Runs whether or not the dialog was confirmed, and ends every WINWORD
                            // process on the machine.
                            Kill();
                        }
                        catch (Exception ex1)
                        {
                            WPFMessageBox.MessageBox.ShowWarning("File corrupted or wrong file type, Please choose correct filetype.", "", false, MessageBoxOptions.None);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Word starts and the document opens before the save dialog appears. A
                            // failure to open lands in the ex2 catch with the file-type warning.
                            Microsoft.Office.Interop.Word.Application appWord = new Microsoft.Office.Interop.Word.Application();
                            // Kept in the wordDocument property so that the export below reads it.
                            wordDocument = appWord.Documents.Open(FileNameTextBox.Text);

                            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                            sfd.Filter = "PDF Documents|*.pdf";

                           string[] sourceFileNameParts = sourceFileName.Split('.');

                            sfd.FileName = sourceFileNameParts[0];
                            try
                            {
                                // This inner try catches errors from the dialog and the export and
                                // shows the raw exception message.
                                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    
                                    StartProgress();
                                    string extension = System.IO.Path.GetExtension(sfd.FileName);
                                    // Only a typed .pdf or .docx extension exports anything. With
                                    // .docx the path first becomes .pdf, so "out.docx" is written
                                    // as "out.pdf".
                                    switch (extension)
                                    {
                                        case ".pdf":
                                        // Exports the whole document as print-optimized PDF
                                        // without opening it afterwards. Document properties are
                                        // left out, IRM and structure tags are kept, missing fonts
                                        // are bitmapped, no bookmarks are made and the output is
                                        // not PDF/A. The page range 1 to 1 has no effect with an
                                        // all-document range.
                                        wordDocument.ExportAsFixedFormat(sfd.FileName,
                                       Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF, false,
                                       Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint, Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument, 1, 1,
                                       Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent, false, true,
                                       Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true,
                                       false, Missing.Value);
                                            break;
                                        case ".docx":
                                        sfd.FileName = System.IO.Path.ChangeExtension(sfd.FileName, ".pdf");
                                        wordDocument.ExportAsFixedFormat(sfd.FileName,
                                       Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF, false,
                                       Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint, Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument, 1, 1,
                                       Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent, false, true,
                                       Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true,
                                       false, Missing.Value);
                                            break;
                                    }



                                    pdfFileName.Text = sfd.FileName;

                                }
                                // Kill is what ends the Word instance started above; the document
                                // is not closed before that.
                                Kill();
                            }

                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);

                            }
                        }
                        catch (Exception ex2)
                        {
                            WPFMessageBox.MessageBox.ShowWarning("File corrupted or wrong file type, Please choose correct filetype.", "", false, MessageBoxOptions.None);
                        }
                    }
                }


                // Runs after either branch, including cancelled dialogs and caught conversion
                // errors, and writes uses + 1 into the Uses child of every Record/Code element.
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(fileact);
                XmlNodeList nodeLst = xDoc.SelectNodes("Record/Code");
                foreach (XmlElement node in nodeLst)
                {
                    // SelectSingleNode returns null when a Code element has no Uses child, and the
                    // resulting exception goes to the outer catch.
                    node.SelectSingleNode("Uses").InnerText = (uses + 1).ToString();
                }
                xDoc.Save(fileact);
            }

            catch (Exception ex)
            {
                WPFMessageBox.MessageBox.ShowWarning("Check your system exits Microsoft office or Not" + Environment.NewLine + ex.Message, "", false, MessageBoxOptions.None);

            }

        }


        /// <summary>
        /// Document opened by the Word branch, replaced on each conversion through that branch.
        /// </summary>
        public Microsoft.Office.Interop.Word.Document wordDocument { get; set; }


        /// <summary>
        /// Closes this window, then shuts down the whole application, which also closes any other
        /// open windows.
        /// </summary>
        private void btnBrowse_Copy_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            System.Windows.Application.Current.Shutdown();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so that failure is ignored.
            try { this.DragMove(); }
            catch { }
        }

        private void btnBrowse_Copy1_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        void Caluculate(int i)
        {
            double a = Math.Pow(i, i);
        }

        /// <summary>
        /// Starts WorkMethod on a new thread. Each call starts another thread, so overlapping
        /// conversions run several loops at once.
        /// </summary>
        protected void StartProgress()
        {
            Thread loadingThread = new Thread(WorkMethod);
            loadingThread.Start();
        }
     

        /// <summary>
        /// Steps the progress bar from 0 to 109 over about 5.5 seconds (110 steps of 50 ms),
        /// marshalling each update to the UI thread, then opens notify for the current pdfFileName
        /// text.
        /// </summary>
        void WorkMethod()
        {
            for (int i = 0; i < 110; i++)
            {
                Thread.Sleep(50);
                this.Dispatcher.Invoke(DispatcherPriority.Normal,
                                        new Action(delegate()
                                        {
                                            // The delegate captures i, but Invoke waits for it to
                                            // run, so it reads the value of the current iteration.
                                            progressBar1.Value = i;
                                        }));
            }
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                notify n = new notify(pdfFileName.Text.Trim());
                n.Show();
            }));



        }

        /// <summary>
        /// Ends every running process named WINWORD, including Word windows the user opened
        /// separately. An exception stops the loop and is shown in a message box.
        /// </summary>
        protected void Kill()
        {
            try
            {
                foreach (Process proc in Process.GetProcessesByName("WINWORD"))
                    proc.Kill();
            }
            catch (Exception ee)
            {
                System.Windows.MessageBox.Show(ee.Message);
            }
        }



        /// <summary>
        /// Opens another notify window for the current pdfFileName text.
        /// </summary>
        private void btnConvert_Copy_Click(object sender, RoutedEventArgs e)
        {
            notify n = new notify(pdfFileName.Text.Trim());
            n.Show();
        }
        
        private void Expander_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void Expander_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://software-vendor.example/download.html");
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://software-vendor.example/");
        }

        /// <summary>
        /// Opens fileName with the program the shell associates with it.
        /// </summary>
        private void ShowResult(string fileData, string fileName, string contentType)
        {
               Process.Start(fileName);       
             }

        /// <summary>
        /// Joins each key and value as "key: value" followed by Environment.NewLine. The result is
        /// empty when the collection has no keys.
        /// </summary>
        public static string GetAntiVirusInfoString(string product)
        {
            NameValueCollection antivirusInfo = MainWindow.GetAntiVirusInfo(product);
            string result = string.Empty;
            string[] allKeys = antivirusInfo.AllKeys;
            for (int i = 0; i < allKeys.Length; i++)
            {
                string key = allKeys[i];
                result = result + key + ": " + antivirusInfo[key] + Environment.NewLine;
            }
            return result;
        }

        /// <summary>
        /// Queries the SecurityCenter2 WMI namespace for the given class. It returns as soon as it
        /// adds the first property of the first object, so the collection holds at most one
        /// name/value pair.
        /// </summary>
        public static NameValueCollection GetAntiVirusInfo(string product = "AntiVirusProduct")
        {
            ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\SecurityCenter2", "SELECT * FROM " + product);
            NameValueCollection nameValueCollection = new NameValueCollection();
            foreach (ManagementObject managementObject in managementObjectSearcher.Get())
            {
                foreach (PropertyData propertyData in managementObject.Properties)
                {
                    nameValueCollection.Add(propertyData.Name, propertyData.Value.ToString());
                    return nameValueCollection;
                }
            }
            return nameValueCollection;
        }

        /// <summary>
        /// Opens Help without closing or disabling this window.
        /// </summary>
        private void Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Help help = new Help();
            help.Show();
        }



    }
}
