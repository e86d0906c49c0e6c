using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// One treatment painted on a 3D tooth: tooth, paint type, surfaces and chart status. The 3D
	/// paint definitions (paint3d.dat, in the program's folder) say which paint types the 3D chart paints
	/// on a tooth and on which surfaces; a type drawn only as a group (an adornment mesh, such as the
	/// implant screw or blade) paints nothing on the tooth. Success tells whether the tooth gets the
	/// record: the type is defined, not group-only, and every surface asked for is one it paints.
	/// </summary>
	public class Paint3dRecord
	{
		private const string DataFile = "paint3d.dat";

		/// <summary>Per paint type: the surfaces it paints, and whether it is drawn only as a group.</summary>
		private static Dictionary<short, KeyValuePair<PaintSurfMaskFlags, bool>> s_definitions;
		private static readonly object s_lock = new object();

		public readonly short Tooth;
		public readonly short PaintType;
		public readonly PaintSurfMaskFlags Surfaces;
		public readonly short Status;
		public readonly bool GroupOnly;
		public readonly bool Success;

		public Paint3dRecord(short tooth, short paintType, short surfaces, short status)
		{
			Tooth = tooth;
			PaintType = paintType;
			// The surface mask comes as a short; it is read back unsigned.
			Surfaces = (PaintSurfMaskFlags)(ushort)surfaces;
			Status = status;
			KeyValuePair<PaintSurfMaskFlags, bool> definition;
			if (Definitions.TryGetValue(paintType, out definition))
			{
				GroupOnly = definition.Value;
				Success = !GroupOnly && (Surfaces & ~definition.Key) == 0;
			}
		}

		private static Dictionary<short, KeyValuePair<PaintSurfMaskFlags, bool>> Definitions
		{
			get
			{
				lock (s_lock)
				{
					if (s_definitions == null)
						s_definitions = Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFile));
					return s_definitions;
				}
			}
		}

		/// <summary>
		/// Lines "paint type, surfaces (hex), group only (0/1)", blank-separated; '#' starts a comment.
		/// A missing file defines nothing, so no treatment is painted.
		/// </summary>
		private static Dictionary<short, KeyValuePair<PaintSurfMaskFlags, bool>> Read(string file)
		{
			Dictionary<short, KeyValuePair<PaintSurfMaskFlags, bool>> definitions = new Dictionary<short, KeyValuePair<PaintSurfMaskFlags, bool>>();
			if (!File.Exists(file))
			{
				Console.WriteLine("Paint3dRecord: {0} not found", file);
				return definitions;
			}
			foreach (string line in File.ReadAllLines(file))
			{
				string text = line;
				int comment = text.IndexOf('#');
				if (comment >= 0)
					text = text.Substring(0, comment);
				string[] fields = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length < 3)
					continue;
				string mask = fields[1].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? fields[1].Substring(2) : fields[1];
				definitions[short.Parse(fields[0], CultureInfo.InvariantCulture)] = new KeyValuePair<PaintSurfMaskFlags, bool>(
					(PaintSurfMaskFlags)int.Parse(mask, NumberStyles.HexNumber, CultureInfo.InvariantCulture), fields[2] == "1");
			}
			return definitions;
		}
	}
}
