using System;
using System.Collections;
using System.Text;
using Rallato.Perio.Common;

namespace Rallato.Perio.Trails{

	/// <summary>
	/// A named entry script: the ordered tooth/side positions data entry follows, each with the
	/// path of measurements taken there, plus the recalculation mode and whether the positions
	/// are lettered. Its legacy string (as stored in the registry) is
	/// "recalculation|lettersTrail|tooth,side,path;tooth,side,path;...", side F or L.
	/// </summary>
	public class Script : IScript{

		private const char FieldSeparator = '|';
		private const char PositionSeparator = ';';
		private const char PartSeparator = ',';

		private ScriptName _name;
		private ArrayList _positions = new ArrayList();

		/// <summary>
		/// The script manager all scripts are kept in.
		/// </summary>
		public static IScriptManager ScriptManager{
			get{ return Rallato.Perio.Trails.ScriptManager.GetScriptManager(); }
		}

		public Script(ScriptName name){
			_name = name;
			Recalculation = RecalculationType.None;
		}

		public ScriptName Name{
			get{ return _name; }
		}

		public RecalculationType Recalculation{ get; set; }

		public bool LettersTrail{ get; set; }

		public int Length{
			get{ return _positions.Count; }
		}

		public IToothSidePath this[int index]{
			get{ return (IToothSidePath)_positions[index]; }
		}

		public ArrayList ToothSidePathList{
			get{ return _positions; }
			set{ _positions = value ?? new ArrayList(); }
		}

		public void AddPosition(IToothSidePath tsp){
			_positions.Add(tsp);
		}

		/// <summary>
		/// True when any position of the script follows the named path.
		/// </summary>
		public bool UsesPath(PathName pathName){
			foreach(IToothSidePath tsp in _positions){
				if(tsp.ThePath != null && tsp.ThePath.PathName.Equals(pathName)){
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reading builds the string from the positions; setting an empty or null string clears
		/// the script. Paths are looked up by name through the path manager.
		/// </summary>
		public ScriptLegacyString LegacyStringValue{
			get{
				StringBuilder text = new StringBuilder();
				text.Append((int)Recalculation).Append(FieldSeparator);
				text.Append(LettersTrail ? 1 : 0).Append(FieldSeparator);
				for(int i = 0; i < _positions.Count; i++){
					IToothSidePath tsp = (IToothSidePath)_positions[i];
					if(i > 0){ text.Append(PositionSeparator); }
					text.Append(tsp.ToothPosition).Append(PartSeparator);
					text.Append(tsp.Side == ToothSide.Lingual ? 'L' : 'F').Append(PartSeparator);
					text.Append(tsp.ThePath.PathName.Value);
				}
				return new ScriptLegacyString(text.ToString());
			}
			set{
				_positions = new ArrayList();
				Recalculation = RecalculationType.None;
				LettersTrail = false;
				if((object)value == null || string.IsNullOrEmpty(value.Value)){
					return;
				}
				string[] fields = value.Value.Split(new char[]{FieldSeparator}, 3);
				if(fields.Length != 3){
					throw new FormatException("Not a perio script: " + value.Value);
				}
				Recalculation = (RecalculationType)int.Parse(fields[0]);
				LettersTrail = fields[1] == "1";
				foreach(string position in fields[2].Split(new char[]{PositionSeparator}, StringSplitOptions.RemoveEmptyEntries)){
					string[] parts = position.Split(new char[]{PartSeparator}, 3);
					if(parts.Length != 3){
						throw new FormatException("Not a perio script position: " + position);
					}
					ToothSide side = parts[1] == "L" ? ToothSide.Lingual : ToothSide.Facial;
					AddPosition(new ToothSidePath(byte.Parse(parts[0]), side, new PathName(parts[2])));
				}
			}
		}
	}//Script

	/// <summary>
	/// The built-in scripts: one measurement all around the mouth, upper facial 1 to 16, upper
	/// lingual 16 to 1, lower lingual 17 to 32 and lower facial 32 to 17, each row walked in
	/// the direction it runs on the dentist's screen. The default script probes depths.
	/// </summary>
	public class StandardScript : Script{

		public static readonly ScriptName DefaultScriptName = new ScriptName("Pelnero Default Script");
		public static readonly ScriptName DefaultPDScriptName = new ScriptName("PD Script");
		public static readonly ScriptName DefaultGMScriptName = new ScriptName("GM Script");
		public static readonly ScriptName DefaultCALScriptName = new ScriptName("CAL Script");
		public static readonly ScriptName DefaultMGJScriptName = new ScriptName("MGJ Script");

		public StandardScript() : this(DefaultScriptName, "PD"){
		}

		public StandardScript(Measure measure) : this(NameFor(measure), PathPrefixFor(measure)){
		}

		private StandardScript(ScriptName name, string pathPrefix) : base(name){
			PathName forward = new PathName(pathPrefix + " Forward");
			PathName back = new PathName(pathPrefix + " Back");
			for(byte tooth = 1; tooth <= 16; tooth++){
				AddPosition(new ToothSidePath(tooth, ToothSide.Facial, forward));
			}
			for(byte tooth = 16; tooth >= 1; tooth--){
				AddPosition(new ToothSidePath(tooth, ToothSide.Lingual, back));
			}
			for(byte tooth = 17; tooth <= 32; tooth++){
				AddPosition(new ToothSidePath(tooth, ToothSide.Lingual, back));
			}
			for(byte tooth = 32; tooth >= 17; tooth--){
				AddPosition(new ToothSidePath(tooth, ToothSide.Facial, forward));
			}
		}

		private static ScriptName NameFor(Measure measure){
			switch(measure){
				case Measure.PocketDepth: return DefaultPDScriptName;
				case Measure.GingivalMargin: return DefaultGMScriptName;
				case Measure.ClinicalAttachmentLevel: return DefaultCALScriptName;
				case Measure.MucogingivalJunction: return DefaultMGJScriptName;
				default: throw new ArgumentOutOfRangeException("measure", measure, "No standard script for this measurement");
			}
		}

		private static string PathPrefixFor(Measure measure){
			switch(measure){
				case Measure.PocketDepth: return "PD";
				case Measure.GingivalMargin: return "GM";
				case Measure.ClinicalAttachmentLevel: return "CAL";
				case Measure.MucogingivalJunction: return "MGJ";
				default: throw new ArgumentOutOfRangeException("measure", measure, "No standard script for this measurement");
			}
		}
	}//StandardScript

	/// <summary>
	/// Walks the scripts a script manager knows, in the order of their names.
	/// </summary>
	public class ScriptIterator : IEnumerable{
		private readonly IScriptManager _manager;

		public ScriptIterator(IScriptManager manager){
			_manager = manager;
		}

		public IEnumerator GetEnumerator(){
			ArrayList names = _manager.CurrentScripts();
			names.Sort();
			foreach(string name in names){
				yield return _manager.GetScript(new ScriptName(name));
			}
		}
	}//ScriptIterator

	/// <summary>
	/// The eight built-in paths the path manager makes on request.
	/// </summary>
	public static class StandardPaths{
		public static readonly PathName[] StandardPathNames = {
			new PathName("PD Forward"), new PathName("PD Back"),
			new PathName("GM Forward"), new PathName("GM Back"),
			new PathName("CAL Forward"), new PathName("CAL Back"),
			new PathName("MGJ Forward"), new PathName("MGJ Back")
		};
	}//StandardPaths
}
