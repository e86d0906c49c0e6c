using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms
{
    /// <summary>Topics of the program help.</summary>
    public enum HelpTopic
    {
        PelneroHelp,
        PatientAccountSetup
    }

    /// <summary>
    /// Opens the program help (the compiled help file of the practice's region, in the program
    /// folder) at a topic: the contents for the main help, the index entry of the topic otherwise.
    /// </summary>
    public static class ContextSensitiveHelpController
    {
        private const string MainHelpUS = @"us\pelnero.chm";
        private const string MainHelpCanada = @"canada\pelnero.chm";

        public static void OpenHelp(HelpTopic topic)
        {
            string exePath = RegFuncs.GetAppSettingsString("General", "EXEPATH", AppDomain.CurrentDomain.BaseDirectory);
            string helpFile = Path.Combine(exePath, BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.Canada ? MainHelpCanada : MainHelpUS);
            if (topic == HelpTopic.PelneroHelp)
                Help.ShowHelp(null, helpFile, HelpNavigator.TableOfContents);
            else
                Help.ShowHelp(null, helpFile, HelpNavigator.KeywordIndex, Regex.Replace(topic.ToString(), "(?<=[a-z])(?=[A-Z])", " "));
        }
    }
}
