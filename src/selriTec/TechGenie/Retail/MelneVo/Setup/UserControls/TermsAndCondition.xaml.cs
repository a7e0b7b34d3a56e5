/*
 * Shows an EULA.txt file from the process's current directory in the RTB rich text box. The
 * constructor starts a BackgroundWorker whose work step checks for the file off the UI thread. The
 * read itself is queued onto the control's Dispatcher, because RTB may only be touched on the UI
 * thread. The completion handler does nothing.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    /// <summary>
    /// Interaction logic for TermsAndCondition.xaml
    /// </summary>
    public partial class TermsAndCondition : UserControl
    {
        public TermsAndCondition()
        {
            InitializeComponent();

            BackgroundWorker bgReadLicence = new BackgroundWorker();
            bgReadLicence.DoWork += new DoWorkEventHandler(bgReadLicence_DoWork);
            bgReadLicence.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgReadLicence_RunWorkerCompleted);
            // Runs ReadContent on a pool thread; if EULA.txt is absent, RTB simply stays empty and
            // no error is shown.
            bgReadLicence.RunWorkerAsync();

        }

        void bgReadLicence_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        void bgReadLicence_DoWork(object sender, DoWorkEventArgs e)
        {
            ReadContent();
        }

        public void ReadContent()
        {
            // Resolved against the current working directory, not the executable's folder, so the
            // result depends on where the process was started from.
            string fileName = System.Environment.CurrentDirectory+"\\EULA.txt";
            if (File.Exists(fileName))
            {
                
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        TextRange textRange = new TextRange(RTB.Document.ContentStart, RTB.Document.ContentEnd);
                        FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                        // Loading as DataFormats.Text treats the file as plain text and replaces
                        // the whole range, which is the document's entire current content.
                        textRange.Load(fStream, DataFormats.Text);
                        fStream.Close();
                    })); 
            }
        }
    }
}
