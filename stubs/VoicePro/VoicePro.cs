// Stand-in for the VoicePro speech engine's API (VoicePro\VoicePro.API.dll), the device host that
// VoiceDynLoad loads and the voice classes talk to through BRIVINO.Interfaces.Voice. It keeps the
// commands the window in front registers and, for the words heard (Hear, where the engine's
// recognizer hands them on), calls back that window's command whose recognition text they say.
// There is no microphone, no speech output and no dictation here. Written from the callers; not
// the vendor's code.
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;

[assembly: System.Reflection.AssemblyVersion("6.0.0.0")]

namespace VoicePro.API
{
	public class VoiceProvider : IVoiceProvider01
	{
		readonly Engine engine = new Engine();

		public ISendToVoice Voice => engine;
		public void InitializeVoice(string AppName, ISynchronizeInvoke WindowsForm) => engine.Window = WindowsForm;
		public bool VoiceIsInitialized() => engine.Window != null;
		public void CloseVoice() { engine.Window = null; engine.Listener = null; }

		public bool ActivateWindow(IntPtr HWnd)
		{
			Form form = Control.FromHandle(HWnd) as Form;
			form?.Activate();
			return form != null;
		}

		public bool SupportVoiceProInterface01() => true;
		public string GetVoiceProVersion() => typeof(VoiceProvider).Assembly.GetName().Version.ToString();

		public void GetVoiceProVersion(out int nMajor, out int nMinor, out int nSub, out int nBuild)
		{
			Version v = typeof(VoiceProvider).Assembly.GetName().Version;
			nMajor = v.Major; nMinor = v.Minor; nSub = v.Build; nBuild = v.Revision;
		}

		/// <summary>The words recognized: the registered command they say is called back; false when none is.</summary>
		public bool Hear(string words) => engine.Hear(words);
	}

	/// <summary>The engine's side of the protocol: vocabularies in, recognized commands out.</summary>
	class Engine : ISendToVoice
	{
		internal ISynchronizeInvoke Window;
		internal IReceiveFromVoice Listener;
		string context;
		CommandList commands;

		/// <summary>
		/// GetCurOpts registers the list as the commands of the window in front; any other code
		/// from that window (inactive, closed) stops its commands being heard.
		/// </summary>
		public int SendCommand(string DialogName, IReceiveFromVoice RetLoc, string Context, long SendCmd, CommandList ArrCommandItems)
		{
			if (SendCmd == (long)GData.vRC.GetCurOpts)
			{
				Listener = RetLoc; context = Context; commands = ArrCommandItems;
			}
			else if (RetLoc == Listener)
				Listener = null;
			return 1;
		}

		public bool RefreshVocab() => Listener != null;
		public int Speak(string text) => 0;
		public void StartDictationMode(Control ctrl, EndDictationDelegate endCall, int caretLoc, int selectionLen) { }
		public void StartDictationMode(Control ctrl, EndDictationDelegate endCall) { }
		public void StartEditMode(Control ctrl, EndDictationDelegate endCall, int caretLoc, int selectionLen) { }
		public void StartEditMode(Control ctrl, EndDictationDelegate endCall) { }

		internal bool Hear(string words)
		{
			IReceiveFromVoice listener = Listener;
			Command command = commands?.Cast<Command>().FirstOrDefault(c => c.Show && c.TItm.ArrRecogText.Any(t => Says(t, words)));
			if (listener == null || command == null)
				return false;
			// the callback named by the command: bool Name(Command, string context, string recognizedText)
			var callback = listener.GetType().GetMethod(command.CallBackFunc, new[] { typeof(Command), typeof(string), typeof(string) });
			Func<object> call = () => callback.Invoke(listener, new object[] { command, context, words });
			if (Window != null && Window.InvokeRequired)
				Window.Invoke(call, null);
			else
				call();
			return true;
		}

		/// <summary>
		/// Whether the words say the recognition text: its words in order, in any case; "&lt;a-b&gt;" is
		/// a number from a to b, "&lt;[opt]a-b&gt;" such a number or none.
		/// </summary>
		static bool Says(string grammar, string words)
		{
			string[] said = words.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int w = 0;
			foreach (Match part in Regex.Matches(grammar, @"<[^>]*>|[^\s<]+"))
			{
				if (part.Value.StartsWith("<"))
				{
					string[] range = part.Value.Trim('<', '>').Replace("[opt]", "").Replace(" ", "").Split('-', '~');
					int n;
					if (w < said.Length && range.Length == 2 && int.TryParse(said[w], out n) && n >= int.Parse(range[0]) && n <= int.Parse(range[1]))
						w++;
					else if (!part.Value.StartsWith("<[opt]"))
						return false;
				}
				else if (w < said.Length && string.Equals(part.Value, said[w], StringComparison.OrdinalIgnoreCase))
					w++;
				else
					return false;
			}
			return w == said.Length;
		}
	}
}
