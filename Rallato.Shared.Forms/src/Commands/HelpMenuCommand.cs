/*
 * A menu command that opens help for an EHelpURLType parameter. The support value opens the main
 * help topic, a fixed set of other values opens their URLs, and any other value or parameter type
 * throws ArgumentException. It can always execute.
 */
using System;
using System.Windows.Forms;
using Rallato.Common.Helpers;
using Rallato.Common.MVPCore.Commands;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms.Commands
{
    public class HelpMenuCommand : ICommand
    {
        private readonly Control _parent;

        /// <summary>
        /// Default relative help file paths used by the single-argument constructor.
        /// </summary>
        private const string MainHelpUS = @"us\pelnero.chm";
        private const string MainHelpCanada = @"canada\pelnero.chm";

        public string MainHelpUSURL { get; }
        public string MainHelpCanadaURL { get; }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter names equal the property names, so the this. prefix is needed to assign
        /// the properties rather than the parameters.
        /// </summary>
        public HelpMenuCommand(Control parent, string MainHelpUSURL, string MainHelpCanadaURL)
        {
            this._parent = parent;
            this.MainHelpUSURL = MainHelpUSURL;
            this.MainHelpCanadaURL = MainHelpCanadaURL;
        }

        public HelpMenuCommand(Control parent) : this(parent, MainHelpUS, MainHelpCanada) { }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Example: passing EHelpURLType.DTXNPIInfo launches its URL, while null or a string
            // throws the type error.
            if (parameter is RallatoLauncherFuncs.EHelpURLType)
            {
                RallatoLauncherFuncs.EHelpURLType helpLocation = (RallatoLauncherFuncs.EHelpURLType)parameter;
                switch (helpLocation)
                {
                    case RallatoLauncherFuncs.EHelpURLType.RALLATOSupport:
                        // Support opens the context help controller's main topic instead of a URL.
                        ContextSensitiveHelpController.OpenHelp(HelpTopic.PelneroHelp);
                        break;
                    case RallatoLauncherFuncs.EHelpURLType.RALLATOSalesInfo:
                    case RallatoLauncherFuncs.EHelpURLType.RALLATOSupportForum:
                    case RallatoLauncherFuncs.EHelpURLType.RALLATOMobileInfo:
                    case RallatoLauncherFuncs.EHelpURLType.RALLATOMeaningfulUse:
                    case RallatoLauncherFuncs.EHelpURLType.DTXTMPromo:
                    case RallatoLauncherFuncs.EHelpURLType.DTXNPIInfo:
                        RallatoLauncherFuncs.LaunchHelpURL(helpLocation);
                        break;
                    default:
                        // Enum values outside the listed cases, including undefined cast values,
                        // end here.
                        throw new ArgumentException("Command parameter value is incorrect.");
                }
            }
            else
            {
                throw new ArgumentException("Command parameter type is incorrect.");
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
