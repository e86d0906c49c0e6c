namespace Rallato.POAssist.Progress.Types { class ZZ9 {} }
