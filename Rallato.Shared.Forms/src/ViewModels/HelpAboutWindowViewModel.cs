using Rallato.Shared.Forms.Commands;
using Rallato.Shared.Forms.HelpAbout;
using Rallato.Shared.Legacy;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Rallato.Shared.Forms.ViewModels
{
    public class HelpAboutWindowViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Each command is created once in the constructor and has no setter, so a view binds to
        /// the same instance for the object's lifetime.
        /// </summary>
        public System.Windows.Input.ICommand WhatsNewCommand { get; }
        public System.Windows.Input.ICommand CheckUpdatesCommand { get; }
        public System.Windows.Input.ICommand SystemInfoCommand { get; }
        public System.Windows.Input.ICommand RunExportCommand { get; }
        public System.Windows.Input.ICommand CopyrightsCommand { get; }
        public System.Windows.Input.ICommand TermsCommand { get; }
        public System.Windows.Input.ICommand OnCloseCommand { get; }

        public string Title { get; set; } = "About Pelnero";
        public string CustomerID { get; protected set;  } = "...loading...";
        public string SerialNumber { get; protected set; }
        public string InstalledVersion { get; protected set;  }

        /// <summary>
        /// Set only during construction and never announced through PropertyChanged.
        /// </summary>
        public string PelneroCopyrightNotice { get; private set;  }

        /// <summary>
        /// Keeps the worker started by the most recent GetCustomerID call.
        /// </summary>
        private System.ComponentModel.BackgroundWorker customerIDThread = null;
        private List<HelpAboutAssemblyColumns> listViewItems;
        private readonly FileSystemHelper fileSystemHelper;
        private readonly RegistryHelper registryHelper;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every caller here passes the name explicitly. During construction no handler is attached
        /// yet, so the null-conditional call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Built once on first read and cached; on an IO error the partly filled list is kept and
        /// never rebuilt.
        /// </summary>
        public System.Collections.Generic.List<Rallato.Shared.Forms.HelpAbout.HelpAboutAssemblyColumns> AssemblyVersions
        {
            get
            {
                // The null test is the only cache check. Assigning null through the setter makes
                // the next read rebuild the list.
                if (this.listViewItems == null)
                {
                    this.listViewItems = new List<HelpAboutAssemblyColumns>();
                    try
                    {
                        // Directory.GetFiles throws if the subfolder is missing. The catch then
                        // leaves the list empty, because the root folder scan comes after this
                        // call.
                        var updaterServiceFiles = Directory.GetFiles(Path.Combine(this.fileSystemHelper.FilesFoundInPath, "Updater_Service"), "*.exe", SearchOption.TopDirectoryOnly);
                        // Files from both folders are merged and sorted by file name,
                        // case-insensitive, so paths with the same name sit next to each other.
                        var pelneroUpdaterServicerFiles = Directory.GetFiles(this.fileSystemHelper.FilesFoundInPath, "*.exe", SearchOption.TopDirectoryOnly);
                        var files = updaterServiceFiles.Concat(pelneroUpdaterServicerFiles).ToArray();

                        foreach (var filePath in files)
                        {
                            var fileInfo = new FileInfo(filePath);

                            string assemblyName = fileInfo.Name;
                            // FileDescription and FileVersion are null for a file with no version
                            // resource, so those columns show blank rather than failing.
                            var versionInfo = FileVersionInfo.GetVersionInfo(filePath);
                            this.listViewItems.Add(new HelpAboutAssemblyColumns()
                            {
                                AssemblyName = assemblyName,
                                CommonName = versionInfo.FileDescription,
                                AssemblyVersion = versionInfo.FileVersion,
                                AssemblyFullPath = filePath
                            });
                        }
                        // Sorting runs only if every file was read. For example, "b.exe" and
                        // "A.exe" come out as "A.exe" then "b.exe". After a failure, the partial
                        // list stays in discovery order.
                        this.listViewItems = this.listViewItems.OrderBy(s => s.AssemblyName, StringComparer.InvariantCultureIgnoreCase).ToList();
                    }
                    catch
                    {
                        Console.WriteLine("[E]HelpAboutWindowViewModel: Failed to build AssemblyVersions list.");
                    }
                }
                return this.listViewItems;
            }
            set { this.listViewItems = value; }
        }

        public HelpAboutWindowViewModel(FileSystemHelper fsHelper, RegistryHelper registryHelper)
        {
            this.fileSystemHelper = fsHelper;
            this.registryHelper = registryHelper;
            this.WhatsNewCommand = new WhatsNewCommand();
            this.CheckUpdatesCommand = new CheckUpdatesCommand();
            this.SystemInfoCommand = new SystemInfoCommand();
            this.RunExportCommand = new RunExportCommand();
            this.CopyrightsCommand = new CopyrightsCommand();
            this.TermsCommand = new TermsCommand();
            this.OnCloseCommand = new Rallato.Common.Commands.OnCloseCommand();

            // Order matters: GetCustomerID passes SerialNumber to the worker, so GetSerialNumber
            // must run first.
            this.GetPelneroCopyrightNotice();
            this.GetInstalledVersion();
            this.GetSerialNumber();
            this.GetCustomerID();
        }

        /// <summary>
        /// Each call creates a new worker. A second call replaces the field while the first worker
        /// can still complete and set CustomerID.
        /// </summary>
        protected virtual void GetCustomerID()
        {
            this.customerIDThread = new System.ComponentModel.BackgroundWorker();
            this.customerIDThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CustomerIDThread_DoWork);
            this.customerIDThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CustomerIDThread_RunWorkerCompleted);
            // The lookup runs off the UI thread; CustomerID shows "...loading..." until the
            // completion handler replaces it.
            this.customerIDThread.RunWorkerAsync(this.SerialNumber);
        }

        private void CustomerIDThread_DoWork(object sender, DoWorkEventArgs eventArgs)
        {
            // Runs on a thread-pool thread. BackgroundWorker captures any exception here into
            // e.Error for the completion handler instead of letting it escape.
            eventArgs.Result = CustomerInfo.GetCustomerID((string)eventArgs.Argument);
        }

        // This event handler deals with the results of the background operation
        private void CustomerIDThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the worker threw, e.Result is not read, since reading it would rethrow that
            // exception here; the lookup then counts as a null result.
            var customerID = e.Error == null ? (string)e.Result : null;
            // A null, empty or whitespace result shows "<UNABLE TO READ>".
            this.CustomerID = string.IsNullOrWhiteSpace(customerID) ? "<UNABLE TO READ>" : customerID;
            // BackgroundWorker raises RunWorkerCompleted on the synchronization context that
            // called RunWorkerAsync. Under a UI dispatcher, this notification therefore arrives on
            // the UI thread.
            OnPropertyChanged("CustomerID");
        }

        protected virtual void GetPelneroCopyrightNotice()
        {
            this.PelneroCopyrightNotice = "UNABLE TO READ PROGRAM COPYRIGHT";
            try
            {
                // The year is read from the file of the assembly that contains this class, not
                // from the calling executable.
                string fullCopyrightYear = this.fileSystemHelper.GetCopyrightYear(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // Only a four-character year is used; anything else keeps the fallback text set
                // above.
                if (fullCopyrightYear?.Length == 4)
                {
                    this.PelneroCopyrightNotice = "© 1987-" + fullCopyrightYear + " Henry Cyterio, Inc.";
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("[E]Error reading copyright : {0}", ex);
                Console.WriteLine(message);
            }
        }

        protected virtual void GetInstalledVersion()
        {
            // Assigned before the call so the property is never null, even when the registry read
            // throws.
            this.InstalledVersion = "<UNABLE TO READ>";
            try
            {
                // The third argument is the default passed to the registry helper; the fallback
                // above stays only if the call throws.
                this.InstalledVersion = this.registryHelper.GetPelneroValue("General", "Installed Version", "MM.m.bbb.0");
            }
            catch (Exception ex)
            {
                var message = string.Format("[E]Error reading registry value : {0}", ex);
                Console.WriteLine(message);
            }
            // Raised on both paths, so a bound view receives either the read value or the
            // fallback.
            OnPropertyChanged("InstalledVersion");
        }

        protected virtual void GetSerialNumber()
        {
            try
            {
                // Any exception maps to the fallback text without being logged, unlike the other
                // two readers.
                this.SerialNumber = LegacyFuncs.GetSerialNumber();
            }
            catch
            {
                this.SerialNumber = "<UNABLE TO READ>";
            }
            OnPropertyChanged("SerialNumber");
        }
    }
}
