/*
 * Updates an installed application from a web server. On load it requires administrator rights and
 * a reachable connection-check URL, exiting otherwise, then reads the target version from the
 * server's version.txt. Clicking the button shows the progress controls and downloads
 * versions/<version>.zip into an Installer folder under the install path. When the download
 * completes, a worker thread extracts the archive over the install path and launches the
 * executable there. Download and extraction progress arrive on non-UI threads, so both are
 * marshalled through Invoke and mirrored on the taskbar.
 */
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;

namespace Prima_Nota_Updater
{
    public partial class Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays true until the update starts; Form_Closing asks for confirmation only when it is
        /// false.
        /// </summary>
        private bool canQuit = true;
        /// <summary>
        /// Read once from app settings; it is both the extraction target and the parent of the
        /// Installer download folder.
        /// </summary>
        private String path = ConfigurationManager.AppSettings["InstallPath"];
        private WebClient client;
        private String version;

        public Form()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Environment.Exit ends the process from inside Load, so the window is never shown to
            // a non-administrator or when offline.
            bool adminAccess = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            if (adminAccess == false)
            {
                // L'app non è stata avviata con credenziali da amministratore.
                MessageBox.Show($"Per poter aggiornare Prima Nota è necessario avviare l'app con credenziali da amministratore.", "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
            }
            
            if (isConnected() == false)
            {
                // Nessuna connessione a Internet
                MessageBox.Show("Nessuna connessione a Internet.", "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
            }

            client = new WebClient();
            Stream stream = client.OpenRead(ConfigurationManager.AppSettings["UpdateServer"] + "version.txt");
            StreamReader reader = new StreamReader(stream);
            // The version is the text before the first '!': "2.1!notes" gives "2.1". With no '!'
            // the whole response is kept, and it becomes part of the zip URL and file name.
            version = reader.ReadToEnd().Split('!')[0];
            reader.Close();
        }

        private void button_Click(object sender, EventArgs e)
        {
            Console.WriteLine(version);
            // Set before the download starts so that closing the window from now on asks before
            // exiting.
            canQuit = false;
            button.Visible = false;
            tLabel.Visible = true;
            tdLabel.Visible = true;
            teLabel.Visible = true;
            pdLabel.Visible = true;
            peLabel.Visible = true;
            dBar.Visible = true;
            eBar.Visible = true;

            // Replaces the client from Form_Load, and both handlers are attached before
            // DownloadFileAsync so no progress or completion event is missed.
            client = new WebClient();
            client.DownloadProgressChanged += Client_DownloadProgressChanged;
            client.DownloadFileCompleted += Client_DownloadFileCompleted;

            // DownloadFileAsync returns immediately, so this thread only creates the folder and
            // starts the transfer; the rest is driven by the two client events.
            Thread thread = new Thread(() =>
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Indeterminate);
                 
                if (Directory.Exists(path + @"\Installer") == false) {
                    Directory.CreateDirectory(path + @"\Installer");
                }
                
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);

                Uri site = new Uri(ConfigurationManager.AppSettings["UpdateServer"] + "versions/" + version + ".zip");
                client.DownloadFileAsync(site, path + @"\Installer\" + version + ".zip");
            });
            thread.Start();
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                dBar.Minimum = 0;
                double bytesIn = e.BytesReceived;
                double totalBytes = e.TotalBytesToReceive;

                // For example, 512 of 2048 bytes gives 25, shown as "25%" and as bar value 25 out
                // of the default maximum of 100.
                double percentage = bytesIn / totalBytes * 100;
                pdLabel.Text = string.Format("{0:0.##}", percentage) + "%";

                dBar.Value = (int)percentage;

                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
                TaskbarManager.Instance.SetProgressValue((int)percentage, 100);
            }));
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed download exits with code 1 before any extraction, leaving the installed
            // files untouched.
            if (e.Error != null)
            {
                // Download non riuscito: l'archivio manca o è incompleto.
                MessageBox.Show("Download dell'aggiornamento non riuscito: " + e.Error.Message, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            // Extraction runs off the UI thread, which keeps the UI thread free to run the Invoke
            // calls made by Zip_ExtractProgress.
            Thread thread = new Thread(() =>
            {
                using (ZipFile zip = ZipFile.Read(path + @"\Installer\" + version + ".zip"))
                {
                    zip.ExtractProgress += Zip_ExtractProgress;

                    // Archive entries are written relative to the install path, replacing existing
                    // files without asking.
                    zip.ExtractAll(path, ExtractExistingFileAction.OverwriteSilently);
                }

                MessageBox.Show("Installazione completata", "Installazione", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Process.Start(path  + @"\Prima Nota.exe");
                Environment.Exit(0);
            });
            thread.Start();
        }

        private void Zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            // Only the after-entry events are counted, so the progress reflects entries already
            // written.
            if (e.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
            {
                Invoke(new MethodInvoker(() =>
                {
                    TaskbarManager.Instance.SetProgressValue(e.EntriesExtracted, e.EntriesTotal);

                    eBar.Value = e.EntriesExtracted;
                    eBar.Maximum = e.EntriesTotal;
                    
                    double entriesExtracted = e.EntriesExtracted;
                    double entriesTotal = e.EntriesTotal;

                    // For example, 3 of 12 entries gives 25, shown as "25%".
                    double percentage = entriesExtracted / entriesTotal * 100;
                    peLabel.Text = string.Format("{0:0.##}", percentage) + "%";
                }));
            }
        }

        /// <summary>
        /// Reports true only if the ConnectionCheck URL opens; any exception, including a missing
        /// setting, gives false.
        /// </summary>
        private static bool isConnected()
        {
            try
            {
                using (var client = new WebClient())
                using (client.OpenRead(ConfigurationManager.AppSettings["ConnectionCheck"]))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // Answering Yes ends the whole process, including any running download or extraction
            // thread; No cancels the close.
            if (canQuit == false) { 
                DialogResult dialog = MessageBox.Show($"Sei sicuro di uscire e annullare l'installazione?", "Chiusura", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialog)
                {
                    case DialogResult.Yes:
                        Environment.Exit(0);
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        break;
                }
            }
        }
    }
}
