/*
 * Keeps a map from each representative tooth to its number, written to and read from
 * TeethCodes.dat with BinaryFormatter. Save rebuilds the map from ERallatoToothNumber and writes
 * it, Initialize loads it, and Item answers lookups from whichever map is held.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// The tooth codes of the paint-type images (TeethCodes.dat in the install folder), kept as
	/// PaintTypeCodesData and MODCodesData keep theirs.
	/// </summary>
	[Serializable]
	internal class TeethCodesData : DOImplementor, IDisposable, ISerializable
	{
		private Hashtable data;

		public TeethCodesData(){}

		public TeethCodesData(SerializationInfo info, StreamingContext context)
		{
			this.data = (Hashtable)info.GetValue("data", typeof(Hashtable));
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		public void Initialize()
		{
			// FileMode.Open throws when the file does not exist; Save is what creates it.
			using (FileStream fs = new FileStream(this.GetInstallDir() + "TeethCodes.dat", FileMode.Open))
			{
				this.data = (Hashtable)new BinaryFormatter().Deserialize(fs);
			}
		}

		public override void Save()
		{
			this.data = new Hashtable();
			// Keys are boxed ERallatoToothNumber values, so Item finds Permanent6 → 6 or PrimaryA
			// → 33 only when asked with the enum value, not with a plain int.
			foreach (ERallatoToothNumber tooth in Enum.GetValues(typeof(ERallatoToothNumber)))
				this.data.Add(tooth, (int)tooth);

			using (FileStream fs = new FileStream(this.GetInstallDir() + "TeethCodes.dat", FileMode.Create))
			{
				new BinaryFormatter().Serialize(fs, this.data);
			}
		}

		public override object Item(object key)
		{
			// Returns null until Initialize, Save or deserialization has filled the map, and also
			// for an unknown key.
			return this.data != null ? this.data[key] : null;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("data", this.data);
		}
	}
}
