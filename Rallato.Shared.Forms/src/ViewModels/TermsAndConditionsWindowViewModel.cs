/*
 * Picks the end-user license file to show from the 'Licenses' folder under the FileSystemHelper
 * path: EULA-LE.rtf for the learning edition and EULA.rtf otherwise.
 */
using Rallato.Shared.Forms.HelpAbout;
using Rallato.Common;
using System;
using System.IO;
using Rallato.Shared.Legacy;

namespace Rallato.Shared.Forms.ViewModels
{
    /// <summary>
    /// Points to the terms and conditions file in the 'Licenses' folder.
    /// </summary>
    public class TermsAndConditionsWindowViewModel
    {
        public string FileName { get; set; }

        public TermsAndConditionsWindowViewModel()
        {
            try
            {
                var helper = new FileSystemHelper();
                var directoryPath = Path.Combine(helper.FilesFoundInPath, "Licenses");
                var tncFilePath = Path.Combine(directoryPath, "EULA.rtf");
                var learnEditionTnC = Path.Combine(directoryPath, "EULA-LE.rtf");
                // Only the path is built; the file's existence is not checked, and a failure while
                // resolving it leaves FileName null.
                this.FileName = LearningEditionService.IsLearnEdition() ? learnEditionTnC : tncFilePath;
            }
            catch
            {
                Console.WriteLine("[E]TermsAndConditionsWindowViewModel: Constructor fail.");
            }
        }
    }
}
