/*
 * Builds a graphical chart view and gives it the chart data, print facade, tooth images and entry
 * settings. It then links the view and a navigator both ways. When a voice provider is given, a
 * voice object is also bound to that same navigator. ShowDialog shows the view.
 */
using Rallato.Perio.Common;
using Rallato.Perio.PerioClasses;
using Rallato.Perio.GraphicalPerio;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Perio.GraphicalPerio
{
    public class GraphicalChartDialog
    {
        GraphicalChartView view;
        public GraphicalChartDialog(
		  IGraphicalPerioData data, 
		  IVoiceProvider voiceProvider, 
          IPrintFacade printer, 
          PerioToothImages images,
          IEntrySettingsData esData)
        {
            IGraphicalChartNavigator navigator = new GraphicalChartNavigator();
            bool showOptions = false;
            IAppSettings optionsFile = null;
            view = new GraphicalChartView(optionsFile, showOptions);
            view.InjectNavigator(navigator);
            view.InjectGraphicalPerioData(data);
            view.InjectPrintFacade(printer);
            view.InjectImages(images);
            view.InjectEntrySettingsData(esData);
            if (voiceProvider != null)
            {
                GraphicalChartVoice voice = new GraphicalChartVoice();
                voice.InjectNavigator(navigator);
                voice.InjectVoiceSend(voiceProvider);
            }
            // The navigator receives the view last, after the view already holds every injected
            // part, so the calls it forwards reach a fully set-up view.
            navigator.InjectView(view);
        }

        public void ShowDialog()
        {
            view.Show();
        }
    }
}
