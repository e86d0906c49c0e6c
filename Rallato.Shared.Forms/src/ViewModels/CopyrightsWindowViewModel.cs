using Rallato.Common;
using Rallato.Common.Helpers;
using Rallato.Shared.Forms.HelpAbout;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Rallato.Shared.Forms.ViewModels
{
    /// <summary>
    /// Lists the '.txt' and '.rtf' copyright files found in the 'Licenses' folder.
    /// </summary>
    public class CopyrightsWindowViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Pack URIs for the list icons; each file's extension picks one of them.
        /// </summary>
        private const string txtImagePath = "pack://application:,,,/Rallato.Shared.Forms;component/Resources/TXT-48.png";
        private const string rtfImagePath = "pack://application:,,,/Rallato.Shared.Forms;component/Resources/RTF-48.png";

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string FileName { get; set; }

        public ObservableCollection<HelpAboutACopyrightFile> CopyrightFileList { get; set; }

        private HelpAboutACopyrightFile selectedItem;
        /// <summary>
        /// Only a different value updates FileName. The change notice is raised for FileName, not
        /// for SelectedItem.
        /// </summary>
        public HelpAboutACopyrightFile SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                if (this.selectedItem != value)
                {
                    this.selectedItem = value;
                    this.FileName = this.selectedItem.FilePath;
                    OnPropertyChanged("FileName");
                }
            }
        }
        public string CopyrightFileName { get; set; }

        /// <summary>
        /// Default message; nothing in this class replaces it.
        /// </summary>
        public string Text { get; set; } = "\n<< No Copyright files found. >>";

        public CopyrightsWindowViewModel()
        {
            this.GetCopyrightFileList();
        }

        protected virtual void GetCopyrightFileList()
        {
            try
            {
                var helper = new FileSystemHelper();
                var txtFiles = Directory.GetFiles(Path.Combine(helper.FilesFoundInPath, "Licenses"), "*.txt", SearchOption.TopDirectoryOnly);
                var rtfFiles = Directory.GetFiles(Path.Combine(helper.FilesFoundInPath, "Licenses"), "*.rtf", SearchOption.TopDirectoryOnly);
                // Text files come before RTF files at this point, but the sort that follows orders
                // the merged array by full path, so the two kinds end up interleaved.
                var sortedFileList = txtFiles.Concat(rtfFiles).ToArray();

                Array.Sort(sortedFileList);
                this.CopyrightFileList = new ObservableCollection<HelpAboutACopyrightFile>();
                foreach (var filePath in sortedFileList)
                {
                    var fileInfo = new FileInfo(filePath);
                    // The two end-user license files are never listed, whatever their letter case.
                    if (!fileInfo.Name.Equals("Eula.rtf", StringComparison.InvariantCultureIgnoreCase) &&
                        !fileInfo.Name.Equals("Eula-le.rtf", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // CDT.txt is listed in every region except CAN.
                        if (fileInfo.Name.Equals("CDT.txt", StringComparison.InvariantCultureIgnoreCase) == false ||
                            BussinessRegionGetter.BusinessRuleRegion != Rallato.Common.EBusinessRuleRegion.CAN)
                        {
                            this.CopyrightFileList.Add(new HelpAboutACopyrightFile()
                            {
                                FilePath = filePath,
                                FileName = fileInfo.Name,
                                FileExt = filePath.ToUpperInvariant().EndsWith(".TXT") ? "TXT" : "RTF",
                                Icon = filePath.ToUpperInvariant().EndsWith(".TXT") ? txtImagePath : rtfImagePath
                            });
                        }
                    }
                }
                // For an empty list FirstOrDefault returns null, which equals the field's starting
                // value, so the setter does nothing and FileName stays null.
                this.SelectedItem = this.CopyrightFileList.FirstOrDefault();
            }
            catch
            {
                Console.WriteLine("[E]CopyrightsWindowViewModel: Failed to build CopyrightFileList.");
            }
        }
    }
}
