/*
 * Builds the per-tooth mesh list for the permanent teeth, choosing placement data by the current
 * view level. LoadPermanentTeethMMF appends thirty-two MeshGroup entries to m_toothlist, at
 * indices 0 through 31. Each group gets a crown object and a root object, built from the
 * same-index entries of newCrowns and newRoots. The arch view branch takes per-tooth data from
 * ArchPerms and the 3D view branch takes it from ThreeDPerms; apart from that the two branches are
 * identical. The method reads m_currentLevel, device, the mesh arrays and the placement arrays and
 * writes only to m_toothlist, so all of these must be set up before it runs.
 */
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	public partial class World
	{
		#region Operations
		/// <summary>
		/// Adds 32 groups when m_currentLevel is ArchView or ThreeDView, and adds nothing for any
		/// other level without raising an error. Each group is reached by position right after its
		/// Add, so m_toothlist must be empty on entry. If one stale group were already present, the
		/// first new group would sit at index 1 while m_toothlist[0] still pointed at the stale
		/// one, and every crown and root would go into the wrong group. newCrowns, newRoots and the
		/// chosen placement array each need at least 32 entries; otherwise an out-of-range
		/// exception stops the build partway and leaves the groups already appended in the list.
		/// </summary>
		private void LoadPermanentTeethMMF()
		{
			// Arch view
			if( m_currentLevel == ELevel.ArchView ) {
				// Maxillary
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Each group receives the crown first and then the root. Both objects get the same
				// first argument and the same ArchPerms entry, so the two parts of a tooth share
				// that data. The as cast yields null instead of throwing when an entry is not a
				// Mesh, and that null is passed straight to MeshObject.
				m_toothlist[0].Add( new MeshObject(1, device, ArchPerms[0], newCrowns[0] as Mesh) );
				m_toothlist[0].Add( new MeshObject(1, device, ArchPerms[0], newRoots[0] as Mesh) );
				// Every later group repeats this pattern: add the group, then fill index k with
				// entry k of ArchPerms, newCrowns and newRoots. Where the first argument is a
				// literal it equals k plus one, so group 1 passes 2.
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[1].Add( new MeshObject(2, device, ArchPerms[1], newCrowns[1] as Mesh) );
				m_toothlist[1].Add( new MeshObject(2, device, ArchPerms[1], newRoots[1] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[2].Add( new MeshObject(3, device, ArchPerms[2], newCrowns[2] as Mesh) );
				m_toothlist[2].Add( new MeshObject(3, device, ArchPerms[2], newRoots[2] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[3].Add( new MeshObject(4, device, ArchPerms[3], newCrowns[3] as Mesh) );
				m_toothlist[3].Add( new MeshObject(4, device, ArchPerms[3], newRoots[3] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[4].Add( new MeshObject(5, device, ArchPerms[4], newCrowns[4] as Mesh) );
				m_toothlist[4].Add( new MeshObject(5, device, ArchPerms[4], newRoots[4] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[5].Add( new MeshObject(6, device, ArchPerms[5], newCrowns[5] as Mesh) );
				m_toothlist[5].Add( new MeshObject(6, device, ArchPerms[5], newRoots[5] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[6].Add( new MeshObject(7, device, ArchPerms[6], newCrowns[6] as Mesh) );
				m_toothlist[6].Add( new MeshObject(7, device, ArchPerms[6], newRoots[6] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 7 follows the literal rule: index 7 passes 8 and reads entry 7 of
				// ArchPerms, newCrowns and newRoots.
				m_toothlist[7].Add( new MeshObject(8, device, ArchPerms[7], newCrowns[7] as Mesh) );
				m_toothlist[7].Add( new MeshObject(8, device, ArchPerms[7], newRoots[7] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[8].Add( new MeshObject(9, device, ArchPerms[8], newCrowns[8] as Mesh) );
				m_toothlist[8].Add( new MeshObject(9, device, ArchPerms[8], newRoots[8] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 9 passes a named constant as its first argument where its neighbours pass
				// literals. Its array entries still come from index 9.
				m_toothlist[9].Add( new MeshObject(MAXILLARY_MAX_NUM_PRIM, device, ArchPerms[9], newCrowns[9] as Mesh) );
				m_toothlist[9].Add( new MeshObject(MAXILLARY_MAX_NUM_PRIM, device, ArchPerms[9], newRoots[9] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[10].Add( new MeshObject(11, device, ArchPerms[10], newCrowns[10] as Mesh) );
				m_toothlist[10].Add( new MeshObject(11, device, ArchPerms[10], newRoots[10] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[11].Add( new MeshObject(12, device, ArchPerms[11], newCrowns[11] as Mesh) );
				m_toothlist[11].Add( new MeshObject(12, device, ArchPerms[11], newRoots[11] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 12 also uses a named constant for the first argument and reads entry 12 of
				// each array.
				m_toothlist[12].Add( new MeshObject(END_PRIMARY_TEETH_MAXIL, device, ArchPerms[12], newCrowns[12] as Mesh) );
				m_toothlist[12].Add( new MeshObject(END_PRIMARY_TEETH_MAXIL, device, ArchPerms[12], newRoots[12] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[13].Add( new MeshObject(14, device, ArchPerms[13], newCrowns[13] as Mesh) );
				m_toothlist[13].Add( new MeshObject(14, device, ArchPerms[13], newRoots[13] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[14].Add( new MeshObject(15, device, ArchPerms[14], newCrowns[14] as Mesh) );
				m_toothlist[14].Add( new MeshObject(15, device, ArchPerms[14], newRoots[14] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 15 closes the maxillary run with a named constant as its first argument.
				// The sixteen maxillary groups fill indices 0 through 15 in order, so the
				// mandibular run must start at 16.
				m_toothlist[15].Add( new MeshObject(MAXILLARY_MAX_NUM, device, ArchPerms[15], newCrowns[15] as Mesh) );
				m_toothlist[15].Add( new MeshObject(MAXILLARY_MAX_NUM, device, ArchPerms[15], newRoots[15] as Mesh) );

				// Mandibular
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 16 opens the mandibular run. Numbering carries on from the maxillary
				// groups instead of restarting, so index 16 passes 17 and uses entry 16 of each
				// array.
				m_toothlist[16].Add( new MeshObject(17, device, ArchPerms[16], newCrowns[16] as Mesh) );
				m_toothlist[16].Add( new MeshObject(17, device, ArchPerms[16], newRoots[16] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[17].Add( new MeshObject(18, device, ArchPerms[17], newCrowns[17] as Mesh) );
				m_toothlist[17].Add( new MeshObject(18, device, ArchPerms[17], newRoots[17] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[18].Add( new MeshObject(19, device, ArchPerms[18], newCrowns[18] as Mesh) );
				m_toothlist[18].Add( new MeshObject(19, device, ArchPerms[18], newRoots[18] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[19].Add( new MeshObject(20, device, ArchPerms[19], newCrowns[19] as Mesh) );
				m_toothlist[19].Add( new MeshObject(20, device, ArchPerms[19], newRoots[19] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[20].Add( new MeshObject(21, device, ArchPerms[20], newCrowns[20] as Mesh) );
				m_toothlist[20].Add( new MeshObject(21, device, ArchPerms[20], newRoots[20] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[21].Add( new MeshObject(22, device, ArchPerms[21], newCrowns[21] as Mesh) );
				m_toothlist[21].Add( new MeshObject(22, device, ArchPerms[21], newRoots[21] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 22 uses a named constant for the first argument and reads entry 22 of each
				// array.
				m_toothlist[22].Add( new MeshObject(PRIMARY_OFFSET_MANDIB, device, ArchPerms[22], newCrowns[22] as Mesh) );
				m_toothlist[22].Add( new MeshObject(PRIMARY_OFFSET_MANDIB, device, ArchPerms[22], newRoots[22] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[23].Add( new MeshObject(24, device, ArchPerms[23], newCrowns[23] as Mesh) );
				m_toothlist[23].Add( new MeshObject(24, device, ArchPerms[23], newRoots[23] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[24].Add( new MeshObject(25, device, ArchPerms[24], newCrowns[24] as Mesh) );
				m_toothlist[24].Add( new MeshObject(25, device, ArchPerms[24], newRoots[24] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[25].Add( new MeshObject(26, device, ArchPerms[25], newCrowns[25] as Mesh) );
				m_toothlist[25].Add( new MeshObject(26, device, ArchPerms[25], newRoots[25] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[26].Add( new MeshObject(27, device, ArchPerms[26], newCrowns[26] as Mesh) );
				m_toothlist[26].Add( new MeshObject(27, device, ArchPerms[26], newRoots[26] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[27].Add( new MeshObject(28, device, ArchPerms[27], newCrowns[27] as Mesh) );
				// By this point 28 groups exist. The mandibular groups keep the same
				// crown-then-root order as the maxillary ones.
				m_toothlist[27].Add( new MeshObject(28, device, ArchPerms[27], newRoots[27] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[28].Add( new MeshObject(29, device, ArchPerms[28], newCrowns[28] as Mesh) );
				m_toothlist[28].Add( new MeshObject(29, device, ArchPerms[28], newRoots[28] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[29].Add( new MeshObject(30, device, ArchPerms[29], newCrowns[29] as Mesh) );
				m_toothlist[29].Add( new MeshObject(30, device, ArchPerms[29], newRoots[29] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[30].Add( new MeshObject(31, device, ArchPerms[30], newCrowns[30] as Mesh) );
				m_toothlist[30].Add( new MeshObject(31, device, ArchPerms[30], newRoots[30] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// The last group, index 31, passes a named constant as its first argument. After
				// this line m_toothlist holds 32 more groups than it did on entry, each with two
				// objects.
				m_toothlist[31].Add( new MeshObject(NUM_PERM_TEETH, device, ArchPerms[31], newCrowns[31] as Mesh) );
				m_toothlist[31].Add( new MeshObject(NUM_PERM_TEETH, device, ArchPerms[31], newRoots[31] as Mesh) );
			}
			// 3D view
			else if( m_currentLevel == ELevel.ThreeDView ) {
				// Maxillary
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// The 3D view branch repeats the arch view layout group for group, swapping only
				// ArchPerms for ThreeDPerms. Index k therefore reuses the same newCrowns and
				// newRoots meshes in both views. A change to a tooth's first argument or mesh
				// index here must also be made in the arch view branch, or the two views will
				// disagree about that tooth.
				m_toothlist[0].Add( new MeshObject( 1, device, ThreeDPerms[0], newCrowns[0] as Mesh ) );
				m_toothlist[0].Add( new MeshObject( 1, device, ThreeDPerms[0], newRoots[0] as Mesh ) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[1].Add( new MeshObject( 2, device, ThreeDPerms[1], newCrowns[1] as Mesh) );
				m_toothlist[1].Add( new MeshObject( 2, device, ThreeDPerms[1], newRoots[1] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[2].Add( new MeshObject( 3, device, ThreeDPerms[2], newCrowns[2] as Mesh) );
				m_toothlist[2].Add( new MeshObject( 3, device, ThreeDPerms[2], newRoots[2] as Mesh ) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[3].Add( new MeshObject( 4, device, ThreeDPerms[3], newCrowns[3] as Mesh) );
				m_toothlist[3].Add( new MeshObject( 4, device, ThreeDPerms[3], newRoots[3] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[4].Add( new MeshObject( 5, device, ThreeDPerms[4], newCrowns[4] as Mesh) );
				// In this branch the mesh index and the ThreeDPerms index always match the group
				// index; for example, group 4 reads entry 4 of all three arrays.
				m_toothlist[4].Add( new MeshObject( 5, device, ThreeDPerms[4], newRoots[4] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[5].Add( new MeshObject( 6, device, ThreeDPerms[5], newCrowns[5] as Mesh) );
				m_toothlist[5].Add( new MeshObject( 6, device, ThreeDPerms[5], newRoots[5] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[6].Add( new MeshObject( 7, device, ThreeDPerms[6], newCrowns[6] as Mesh) );
				m_toothlist[6].Add( new MeshObject( 7, device, ThreeDPerms[6], newRoots[6] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[7].Add( new MeshObject( 8, device, ThreeDPerms[7], newCrowns[7] as Mesh) );
				m_toothlist[7].Add( new MeshObject( 8, device, ThreeDPerms[7], newRoots[7] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[8].Add( new MeshObject( 9, device, ThreeDPerms[8], newCrowns[8] as Mesh) );
				m_toothlist[8].Add( new MeshObject( 9, device, ThreeDPerms[8], newRoots[8] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// As in the arch view, group 9 takes a named constant as its first argument and
				// index 9 for the arrays.
				m_toothlist[9].Add( new MeshObject( MAXILLARY_MAX_NUM_PRIM, device, ThreeDPerms[9], newCrowns[9] as Mesh) );
				m_toothlist[9].Add( new MeshObject( MAXILLARY_MAX_NUM_PRIM, device, ThreeDPerms[9], newRoots[9] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[10].Add( new MeshObject( 11, device, ThreeDPerms[10], newCrowns[10] as Mesh) );
				m_toothlist[10].Add( new MeshObject( 11, device, ThreeDPerms[10], newRoots[10] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[11].Add( new MeshObject( 12, device, ThreeDPerms[11], newCrowns[11] as Mesh) );
				m_toothlist[11].Add( new MeshObject( 12, device, ThreeDPerms[11], newRoots[11] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 12 again takes a named constant as its first argument and reads entry 12
				// of each array.
				m_toothlist[12].Add( new MeshObject( END_PRIMARY_TEETH_MAXIL, device, ThreeDPerms[12], newCrowns[12] as Mesh) );
				m_toothlist[12].Add( new MeshObject( END_PRIMARY_TEETH_MAXIL, device, ThreeDPerms[12], newRoots[12] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[13].Add( new MeshObject( 14, device, ThreeDPerms[13], newCrowns[13] as Mesh) );
				m_toothlist[13].Add( new MeshObject( 14, device, ThreeDPerms[13], newRoots[13] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[14].Add( new MeshObject( 15, device, ThreeDPerms[14], newCrowns[14] as Mesh) );
				m_toothlist[14].Add( new MeshObject( 15, device, ThreeDPerms[14], newRoots[14] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 15 ends the maxillary run for the 3D view, using the same constant as the
				// arch view.
				m_toothlist[15].Add( new MeshObject( MAXILLARY_MAX_NUM, device, ThreeDPerms[15], newCrowns[15] as Mesh) );
				m_toothlist[15].Add( new MeshObject( MAXILLARY_MAX_NUM, device, ThreeDPerms[15], newRoots[15] as Mesh) );

				// Mandibular
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Mandibular groups continue at index 16 with first argument 17, matching the arch
				// view branch.
				m_toothlist[16].Add( new MeshObject( 17, device, ThreeDPerms[16], newCrowns[16] as Mesh) );
				m_toothlist[16].Add( new MeshObject( 17, device, ThreeDPerms[16], newRoots[16] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[17].Add( new MeshObject( 18, device, ThreeDPerms[17], newCrowns[17] as Mesh) );
				m_toothlist[17].Add( new MeshObject( 18, device, ThreeDPerms[17], newRoots[17] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[18].Add( new MeshObject( 19, device, ThreeDPerms[18], newCrowns[18] as Mesh) );
				m_toothlist[18].Add( new MeshObject( 19, device, ThreeDPerms[18], newRoots[18] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[19].Add( new MeshObject( 20, device, ThreeDPerms[19], newCrowns[19] as Mesh) );
				m_toothlist[19].Add( new MeshObject( 20, device, ThreeDPerms[19], newRoots[19] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[20].Add( new MeshObject( 21, device, ThreeDPerms[20], newCrowns[20] as Mesh) );
				m_toothlist[20].Add( new MeshObject( 21, device, ThreeDPerms[20], newRoots[20] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[21].Add( new MeshObject( 22, device, ThreeDPerms[21], newCrowns[21] as Mesh) );
				m_toothlist[21].Add( new MeshObject( 22, device, ThreeDPerms[21], newRoots[21] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 22 takes a named constant as its first argument, as it does in the arch
				// view.
				m_toothlist[22].Add( new MeshObject( PRIMARY_OFFSET_MANDIB, device, ThreeDPerms[22], newCrowns[22] as Mesh) );
				m_toothlist[22].Add( new MeshObject( PRIMARY_OFFSET_MANDIB, device, ThreeDPerms[22], newRoots[22] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[23].Add( new MeshObject( 24, device, ThreeDPerms[23], newCrowns[23] as Mesh) );
				m_toothlist[23].Add( new MeshObject( 24, device, ThreeDPerms[23], newRoots[23] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[24].Add( new MeshObject( 25, device, ThreeDPerms[24], newCrowns[24] as Mesh) );
				m_toothlist[24].Add( new MeshObject( 25, device, ThreeDPerms[24], newRoots[24] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[25].Add( new MeshObject( 26, device, ThreeDPerms[25], newCrowns[25] as Mesh) );
				m_toothlist[25].Add( new MeshObject( 26, device, ThreeDPerms[25], newRoots[25] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[26].Add( new MeshObject( 27, device, ThreeDPerms[26], newCrowns[26] as Mesh) );
				m_toothlist[26].Add( new MeshObject( 27, device, ThreeDPerms[26], newRoots[26] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[27].Add( new MeshObject( 28, device, ThreeDPerms[27], newCrowns[27] as Mesh) );
				// Group 27 passes 28 and reads entry 27 of ThreeDPerms, newCrowns and newRoots.
				m_toothlist[27].Add( new MeshObject( 28, device, ThreeDPerms[27], newRoots[27] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[28].Add( new MeshObject( 29, device, ThreeDPerms[28], newCrowns[28] as Mesh) );
				m_toothlist[28].Add( new MeshObject( 29, device, ThreeDPerms[28], newRoots[28] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[29].Add( new MeshObject( 30, device, ThreeDPerms[29], newCrowns[29] as Mesh) );
				m_toothlist[29].Add( new MeshObject( 30, device, ThreeDPerms[29], newRoots[29] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				m_toothlist[30].Add( new MeshObject( 31, device, ThreeDPerms[30], newCrowns[30] as Mesh) );
				m_toothlist[30].Add( new MeshObject( 31, device, ThreeDPerms[30], newRoots[30] as Mesh) );
				m_toothlist.Add( new MeshGroup( device, 2 ) );
				// Group 31 finishes the 3D view list with the same named constant used for the
				// last arch view group. Both branches end with 32 groups of two objects each.
				m_toothlist[31].Add( new MeshObject( NUM_PERM_TEETH, device, ThreeDPerms[31], newCrowns[31] as Mesh) );
				m_toothlist[31].Add( new MeshObject( NUM_PERM_TEETH, device, ThreeDPerms[31], newRoots[31] as Mesh) );
			}
		}
		#endregion
	}
}
