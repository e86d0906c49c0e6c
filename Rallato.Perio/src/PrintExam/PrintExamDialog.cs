/*
 * Builds a print-exam view and a navigator and links them to each other. When a voice provider is
 * supplied, it also adds a voice object that is wired to that navigator. The dialog then lets
 * callers show the view and read the view's letters data.
 */
namespace Rallato.Perio.PrintExam
{
    using Rallato.Perio.Common;
    using BRIVINO.Interfaces.Voice;
    using Rallato.Common.Reports.Perio;


    public class PrintExamDialog 
    {
        public PrintExamView view;
        private PrintExamNavigator _navigator;

        public PrintExamDialog(IReportOptionList list, IPrintExamData data, IExamInfoData examInfoData, IPrintFacade printData, IVoiceProvider voiceProvider, 
            PerioClasses.PerioToothImages images)
        {
            view = new PrintExamView();

            view.InjectPrintExamData(data);
            view.InjectPrintFacade(printData);
            view.InjectImages(images);

            // The navigator and the view each hold a reference to the other. Both injections are
            // needed so that calls can flow in either direction.
            _navigator = new PrintExamNavigator();
            view.InjectNavigator(_navigator);
            _navigator.InjectView(view);

            // only add navigator and voice if voice provider not null
            if (voiceProvider != null)
            {
                // Without this block the navigator's voice stays null, and its Close, Activate and
                // Deactivate then do nothing.
                PrintExamVoice voice = new PrintExamVoice();
                voice.InjectVoiceProvider(voiceProvider);
                voice.InjectNavigator(_navigator);
                _navigator.InjectVoice(voice);
            }		
        }


        public void ShowDialog()
        {
            view.ShowDialog();
        }

        public IPerioLetters PerioLettersData
        {
            get
            {
                // Yields null rather than throwing when there is no view.
                if (view != null)
                    return view.PerioLettersData;
                else
                    return null;
            }
        }



    }
}
