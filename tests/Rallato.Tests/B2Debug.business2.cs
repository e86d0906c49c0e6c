using System;
using System.Linq;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist.Core;
using Rallato.PORep.Progress;
using Xunit;
using Xunit.Abstractions;
namespace Rallato.Tests
{
	public class B2Debug
	{
		private readonly ITestOutputHelper o;
		public B2Debug(ITestOutputHelper o) { this.o = o; }
		[Fact]
		public void Dbg()
		{
			var patient = new Patient(3);
			var note = new ClinicalNoteContainer(new ClinicalNoteRecord());
			note.PatientId = 3; note.ProviderId = "DR1 "; note.Date = DateTime.Today; note.Note = "A";
			o.WriteLine("add " + note.DbAdd(patient).Result + " key " + note.Key);
			using (var con = Manager.GetNewConnection())
			{
				var r = con.ExecuteSQLScalarQuery(string.Format("SELECT TOP 1 cnotesid FROM admin.ClinicalNote WHERE patid = {0} AND provid = '{1}' AND signatureid = 0 AND CAST(EntryDateTime AS DATE) = SYSDATE AND DATALENGTH(notetext) + {2} < {3} ORDER BY createdatetime DESC", 3, "DR1 ", 5, 32000));
				o.WriteLine("scalar " + (r == null ? "null" : r.GetType() + " " + r));
				var cn = patient.Progress.Items.ClinicalNotes;
				o.WriteLine("notes " + cn.Length + " keys " + string.Join(",", cn.OfType<ClinicalNoteContainer>().Select(c => c.Key)));
				var c1 = cn.OfType<ClinicalNoteContainer>().First(c => c.Key == note.Key);
				c1.Note += " B";
				var res = c1.DbUpdate(con, patient);
				o.WriteLine("upd " + res.Result + " " + res.AdditionalInfoText);
			}
			new ClinicalNoteRecord(note.Key).Delete(null);
		}
	}
}
