/*
 * Builds the meshes for thirty-two permanent teeth by loading a crown model and a root model for
 * each tooth from files named after the tooth number. LoadPermanentTeeth reads the shared
 * m_currentLevel field to choose between two per-tooth tables, ArchPerms for the arch view and
 * ThreeDPerms for the 3D view. It appends one MeshGroup per tooth to the shared m_toothlist. The
 * device field is passed to every group and mesh, so it must be ready before the method runs. List
 * position, tooth number, file name prefix and table index stay in step: the tooth numbered n
 * lands at m_toothlist[n - 1] and uses table entry n - 1.
 */
namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// The World
	/// </summary>
	public partial class World
	{
		/// <summary>
		/// Fills m_toothlist in place and returns nothing. Both branches run the same thirty-two
		/// steps and differ only in which table supplies the last argument of each mesh. Each group
		/// is reached through a fixed index from 0 to 31 right after it is appended, so the method
		/// relies on m_toothlist being empty when it starts. If earlier groups were still present,
		/// each crown and root would be added to an older group while the group just appended
		/// stayed empty.
		/// </summary>
		private void LoadPermanentTeeth()
		{

			// Only the two named levels load anything. For any other value of m_currentLevel
			// neither branch runs, and m_toothlist is left as it was with no error raised.
			if(m_currentLevel == ELevel.ArchView)
			{
				// Each step appends a new group first and only then adds meshes to it, because
				// m_toothlist[0] does not exist until this Add has run. Reversing the two would
				// index a position the list does not have yet.
				m_toothlist.Add(new MeshGroup(device, 2));
				// The crown is added before the root in every group. Both meshes carry the same
				// tooth number and the same ArchPerms entry, so the two parts of one tooth share
				// one table value. For tooth 1 that is id 1, files 1crown.x and 1root.x, and
				// ArchPerms[0].
				m_toothlist[0].Add(new MeshObject(1, "1crown.x", device, ArchPerms[0]));
				m_toothlist[0].Add(new MeshObject(1, "1root.x", device, ArchPerms[0]));

				// The second tooth shows the offset that holds throughout: id 2 goes to
				// m_toothlist[1] and ArchPerms[1], one less than the number used for the id and
				// the file names.
				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[1].Add(new MeshObject(2, "2crown.x", device, ArchPerms[1]));
				m_toothlist[1].Add(new MeshObject(2, "2root.x", device, ArchPerms[1]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[2].Add(new MeshObject(3, "3crown.x", device, ArchPerms[2]));
				m_toothlist[2].Add(new MeshObject(3, "3root.x", device, ArchPerms[2]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[3].Add(new MeshObject(4, "4crown.x", device, ArchPerms[3]));
				m_toothlist[3].Add(new MeshObject(4, "4root.x", device, ArchPerms[3]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[4].Add(new MeshObject(5, "5crown.x", device, ArchPerms[4]));
				m_toothlist[4].Add(new MeshObject(5, "5root.x", device, ArchPerms[4]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[5].Add(new MeshObject(6, "6crown.x", device, ArchPerms[5]));
				m_toothlist[5].Add(new MeshObject(6, "6root.x", device, ArchPerms[5]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[6].Add(new MeshObject(7, "7crown.x", device, ArchPerms[6]));
				m_toothlist[6].Add(new MeshObject(7, "7root.x", device, ArchPerms[6]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[7].Add(new MeshObject(8, "8crown.x", device, ArchPerms[7]));
				m_toothlist[7].Add(new MeshObject(8, "8root.x", device, ArchPerms[7]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[8].Add(new MeshObject(9, "9crown.x", device, ArchPerms[8]));
				m_toothlist[8].Add(new MeshObject(9, "9root.x", device, ArchPerms[8]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[9].Add(new MeshObject(10, "10crown.x", device, ArchPerms[9]));
				m_toothlist[9].Add(new MeshObject(10, "10root.x", device, ArchPerms[9]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[10].Add(new MeshObject(11, "11crown.x", device, ArchPerms[10]));
				m_toothlist[10].Add(new MeshObject(11, "11root.x", device, ArchPerms[10]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[11].Add(new MeshObject(12, "12crown.x", device, ArchPerms[11]));
				m_toothlist[11].Add(new MeshObject(12, "12root.x", device, ArchPerms[11]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[12].Add(new MeshObject(13, "13crown.x", device, ArchPerms[12]));
				m_toothlist[12].Add(new MeshObject(13, "13root.x", device, ArchPerms[12]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[13].Add(new MeshObject(14, "14crown.x", device, ArchPerms[13]));
				m_toothlist[13].Add(new MeshObject(14, "14root.x", device, ArchPerms[13]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[14].Add(new MeshObject(15, "15crown.x", device, ArchPerms[14]));
				m_toothlist[14].Add(new MeshObject(15, "15root.x", device, ArchPerms[14]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[15].Add(new MeshObject(16, "16crown.x", device, ArchPerms[15]));
				m_toothlist[15].Add(new MeshObject(16, "16root.x", device, ArchPerms[15]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[16].Add(new MeshObject(17, "17crown.x", device, ArchPerms[16]));
				m_toothlist[16].Add(new MeshObject(17, "17root.x", device, ArchPerms[16]));


				// Worked case: for tooth 18 the list already holds seventeen groups at indices 0
				// to 16. The new group therefore takes index 17, which is the index written on the
				// next two lines and the ArchPerms index used for both meshes.
				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[17].Add(new MeshObject(18, "18crown.x", device, ArchPerms[17]));
				m_toothlist[17].Add(new MeshObject(18, "18root.x", device, ArchPerms[17]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[18].Add(new MeshObject(19, "19crown.x", device, ArchPerms[18]));
				m_toothlist[18].Add(new MeshObject(19, "19root.x", device, ArchPerms[18]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[19].Add(new MeshObject(20, "20crown.x", device, ArchPerms[19]));
				m_toothlist[19].Add(new MeshObject(20, "20root.x", device, ArchPerms[19]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[20].Add(new MeshObject(21, "21crown.x", device, ArchPerms[20]));
				m_toothlist[20].Add(new MeshObject(21, "21root.x", device, ArchPerms[20]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[21].Add(new MeshObject(22, "22crown.x", device, ArchPerms[21]));
				m_toothlist[21].Add(new MeshObject(22, "22root.x", device, ArchPerms[21]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[22].Add(new MeshObject(23, "23crown.x", device, ArchPerms[22]));
				m_toothlist[22].Add(new MeshObject(23, "23root.x", device, ArchPerms[22]));


				// Every mesh receives the same device object as its group. The method creates no
				// device of its own and passes along whatever the device field holds at call time.
				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[23].Add(new MeshObject(24, "24crown.x", device, ArchPerms[23]));
				m_toothlist[23].Add(new MeshObject(24, "24root.x", device, ArchPerms[23]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[24].Add(new MeshObject(25, "25crown.x", device, ArchPerms[24]));
				m_toothlist[24].Add(new MeshObject(25, "25root.x", device, ArchPerms[24]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[25].Add(new MeshObject(26, "26crown.x", device, ArchPerms[25]));
				m_toothlist[25].Add(new MeshObject(26, "26root.x", device, ArchPerms[25]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[26].Add(new MeshObject(27, "27crown.x", device, ArchPerms[26]));
				m_toothlist[26].Add(new MeshObject(27, "27root.x", device, ArchPerms[26]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[27].Add(new MeshObject(28, "28crown.x", device, ArchPerms[27]));
				m_toothlist[27].Add(new MeshObject(28, "28root.x", device, ArchPerms[27]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[28].Add(new MeshObject(29, "29crown.x", device, ArchPerms[28]));
				m_toothlist[28].Add(new MeshObject(29, "29root.x", device, ArchPerms[28]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[29].Add(new MeshObject(30, "30crown.x", device, ArchPerms[29]));
				m_toothlist[29].Add(new MeshObject(30, "30root.x", device, ArchPerms[29]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[30].Add(new MeshObject(31, "31crown.x", device, ArchPerms[30]));
				m_toothlist[30].Add(new MeshObject(31, "31root.x", device, ArchPerms[30]));


				// The last step reads ArchPerms[31], so ArchPerms must hold entries for every
				// index from 0 through 31 for this branch to complete.
				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[31].Add(new MeshObject(32, "32crown.x", device, ArchPerms[31]));
				m_toothlist[31].Add(new MeshObject(32, "32root.x", device, ArchPerms[31]));

			}
			else if(m_currentLevel == ELevel.ThreeDView)
			{
				// The 3D view branch builds the same thirty-two groups, ids and file names as the
				// arch view branch. The same model files are loaded here, and only the value
				// passed with each mesh comes from ThreeDPerms instead of ArchPerms.
				m_toothlist.Add(new MeshGroup(device, 2));
				// As in the arch branch, the crown and then the root share id 1 and
				// ThreeDPerms[0]. Each later step repeats this with the tooth number and the index
				// both raised by one.
				m_toothlist[0].Add(new MeshObject(1, "1crown.x", device, ThreeDPerms[0]));
				m_toothlist[0].Add(new MeshObject(1, "1root.x", device, ThreeDPerms[0]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[1].Add(new MeshObject(2, "2crown.x", device, ThreeDPerms[1]));
				m_toothlist[1].Add(new MeshObject(2, "2root.x", device, ThreeDPerms[1]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[2].Add(new MeshObject(3, "3crown.x", device, ThreeDPerms[2]));
				m_toothlist[2].Add(new MeshObject(3, "3root.x", device, ThreeDPerms[2]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[3].Add(new MeshObject(4, "4crown.x", device, ThreeDPerms[3]));
				m_toothlist[3].Add(new MeshObject(4, "4root.x", device, ThreeDPerms[3]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[4].Add(new MeshObject(5, "5crown.x", device, ThreeDPerms[4]));
				m_toothlist[4].Add(new MeshObject(5, "5root.x", device, ThreeDPerms[4]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[5].Add(new MeshObject(6, "6crown.x", device, ThreeDPerms[5]));
				m_toothlist[5].Add(new MeshObject(6, "6root.x", device, ThreeDPerms[5]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[6].Add(new MeshObject(7, "7crown.x", device, ThreeDPerms[6]));
				m_toothlist[6].Add(new MeshObject(7, "7root.x", device, ThreeDPerms[6]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[7].Add(new MeshObject(8, "8crown.x", device, ThreeDPerms[7]));
				m_toothlist[7].Add(new MeshObject(8, "8root.x", device, ThreeDPerms[7]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[8].Add(new MeshObject(9, "9crown.x", device, ThreeDPerms[8]));
				m_toothlist[8].Add(new MeshObject(9, "9root.x", device, ThreeDPerms[8]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[9].Add(new MeshObject(10, "10crown.x", device, ThreeDPerms[9]));
				m_toothlist[9].Add(new MeshObject(10, "10root.x", device, ThreeDPerms[9]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[10].Add(new MeshObject(11, "11crown.x", device, ThreeDPerms[10]));
				m_toothlist[10].Add(new MeshObject(11, "11root.x", device, ThreeDPerms[10]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[11].Add(new MeshObject(12, "12crown.x", device, ThreeDPerms[11]));
				m_toothlist[11].Add(new MeshObject(12, "12root.x", device, ThreeDPerms[11]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[12].Add(new MeshObject(13, "13crown.x", device, ThreeDPerms[12]));
				m_toothlist[12].Add(new MeshObject(13, "13root.x", device, ThreeDPerms[12]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[13].Add(new MeshObject(14, "14crown.x", device, ThreeDPerms[13]));
				m_toothlist[13].Add(new MeshObject(14, "14root.x", device, ThreeDPerms[13]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[14].Add(new MeshObject(15, "15crown.x", device, ThreeDPerms[14]));
				m_toothlist[14].Add(new MeshObject(15, "15root.x", device, ThreeDPerms[14]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[15].Add(new MeshObject(16, "16crown.x", device, ThreeDPerms[15]));
				m_toothlist[15].Add(new MeshObject(16, "16root.x", device, ThreeDPerms[15]));

				m_toothlist.Add(new MeshGroup(device, 2));
				// Tooth 17 sits at m_toothlist[16] and takes ThreeDPerms[16], the same offset of
				// one traced above. This keeps a tooth at the same list position in both views.
				m_toothlist[16].Add(new MeshObject(17, "17crown.x", device, ThreeDPerms[16]));
				m_toothlist[16].Add(new MeshObject(17, "17root.x", device, ThreeDPerms[16]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[17].Add(new MeshObject(18, "18crown.x", device, ThreeDPerms[17]));
				m_toothlist[17].Add(new MeshObject(18, "18root.x", device, ThreeDPerms[17]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[18].Add(new MeshObject(19, "19crown.x", device, ThreeDPerms[18]));
				m_toothlist[18].Add(new MeshObject(19, "19root.x", device, ThreeDPerms[18]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[19].Add(new MeshObject(20, "20crown.x", device, ThreeDPerms[19]));
				m_toothlist[19].Add(new MeshObject(20, "20root.x", device, ThreeDPerms[19]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[20].Add(new MeshObject(21, "21crown.x", device, ThreeDPerms[20]));
				m_toothlist[20].Add(new MeshObject(21, "21root.x", device, ThreeDPerms[20]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[21].Add(new MeshObject(22, "22crown.x", device, ThreeDPerms[21]));
				m_toothlist[21].Add(new MeshObject(22, "22root.x", device, ThreeDPerms[21]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[22].Add(new MeshObject(23, "23crown.x", device, ThreeDPerms[22]));
				m_toothlist[22].Add(new MeshObject(23, "23root.x", device, ThreeDPerms[22]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[23].Add(new MeshObject(24, "24crown.x", device, ThreeDPerms[23]));
				m_toothlist[23].Add(new MeshObject(24, "24root.x", device, ThreeDPerms[23]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[24].Add(new MeshObject(25, "25crown.x", device, ThreeDPerms[24]));
				m_toothlist[24].Add(new MeshObject(25, "25root.x", device, ThreeDPerms[24]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[25].Add(new MeshObject(26, "26crown.x", device, ThreeDPerms[25]));
				m_toothlist[25].Add(new MeshObject(26, "26root.x", device, ThreeDPerms[25]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[26].Add(new MeshObject(27, "27crown.x", device, ThreeDPerms[26]));
				m_toothlist[26].Add(new MeshObject(27, "27root.x", device, ThreeDPerms[26]));

				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[27].Add(new MeshObject(28, "28crown.x", device, ThreeDPerms[27]));
				m_toothlist[27].Add(new MeshObject(28, "28root.x", device, ThreeDPerms[27]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[28].Add(new MeshObject(29, "29crown.x", device, ThreeDPerms[28]));
				m_toothlist[28].Add(new MeshObject(29, "29root.x", device, ThreeDPerms[28]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[29].Add(new MeshObject(30, "30crown.x", device, ThreeDPerms[29]));
				m_toothlist[29].Add(new MeshObject(30, "30root.x", device, ThreeDPerms[29]));


				m_toothlist.Add(new MeshGroup(device, 2));
				m_toothlist[30].Add(new MeshObject(31, "31crown.x", device, ThreeDPerms[30]));
				m_toothlist[30].Add(new MeshObject(31, "31root.x", device, ThreeDPerms[30]));


				m_toothlist.Add(new MeshGroup(device, 2));
				// The final group brings the list to thirty-two entries, indices 0 to 31.
				// ThreeDPerms must likewise provide an entry at index 31.
				m_toothlist[31].Add(new MeshObject(32, "32crown.x", device, ThreeDPerms[31]));
				m_toothlist[31].Add(new MeshObject(32, "32root.x", device, ThreeDPerms[31]));
			}
		}
	}
}

// END OF FILE
