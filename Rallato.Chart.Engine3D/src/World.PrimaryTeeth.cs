/*
 * Builds the twenty primary-tooth mesh groups for tooth numbers 33 to 52 and appends them to
 * m_primarytoothlist, each group holding a crown mesh and a root mesh. Two loaders do this.
 * LoadPrimaryTeeth reads each part from an .x file named after the tooth number.
 * LoadPrimaryTeethMMF wraps Mesh objects already stored in newCrowns and newRoots. In both,
 * m_currentLevel decides whether the placements come from ArchPrimarys or ThreeDPrimarys. Group i
 * always stands for tooth 33 + i and uses placement entry i, so the two loaders produce the same
 * layout in m_primarytoothlist.
 */
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	public partial class World
	{
		#region Private/Internal Helper Functions
		/// <summary>
		/// Load primary teeth for use in the scene
		/// </summary>
		private void LoadPrimaryTeeth()
		{
			// Only ArchView and ThreeDView are handled. For any other level value the method
			// returns without adding anything, and m_primarytoothlist keeps whatever it already
			// held.
			if (m_currentLevel == ELevel.ArchView)
			{
				// Each group is appended and then filled by a literal index, so indexes 0 to 19
				// depend on m_primarytoothlist being empty when the method starts. If earlier
				// groups were still present, these meshes would be added to those older groups and
				// the newly appended groups would stay empty. The group is created with the
				// argument 2, and exactly two meshes are added to it.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Group i pairs tooth number 33 + i with placement ArchPrimarys[i]. Here i = 0
				// gives tooth 33 and the files "33crown.x" and "33root.x". ArchPrimarys must hold
				// at least twenty entries, indexes 0 to 19, or a later access throws partway
				// through and leaves only some groups built.
				m_primarytoothlist[0].Add(new MeshObject(33, "33crown.x", device, ArchPrimarys[0]));
				// The root takes the same tooth number and the same ArchPrimarys element as its
				// crown, so both parts of a tooth are placed from one entry. The crown is always
				// added before the root in every group of this file.
				m_primarytoothlist[0].Add(new MeshObject(33, "33root.x", device, ArchPrimarys[0]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[1].Add(new MeshObject(34, "34crown.x", device, ArchPrimarys[1]));
				m_primarytoothlist[1].Add(new MeshObject(34, "34root.x", device, ArchPrimarys[1]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[2].Add(new MeshObject(35, "35crown.x", device, ArchPrimarys[2]));
				m_primarytoothlist[2].Add(new MeshObject(35, "35root.x", device, ArchPrimarys[2]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Worked case of the same rule: group 3 holds tooth 36 (33 + 3), loads "36crown.x"
				// and "36root.x", and is placed by ArchPrimarys[3].
				m_primarytoothlist[3].Add(new MeshObject(36, "36crown.x", device, ArchPrimarys[3]));
				m_primarytoothlist[3].Add(new MeshObject(36, "36root.x", device, ArchPrimarys[3]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[4].Add(new MeshObject(37, "37crown.x", device, ArchPrimarys[4]));
				m_primarytoothlist[4].Add(new MeshObject(37, "37root.x", device, ArchPrimarys[4]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[5].Add(new MeshObject(38, "38crown.x", device, ArchPrimarys[5]));
				m_primarytoothlist[5].Add(new MeshObject(38, "38root.x", device, ArchPrimarys[5]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[6].Add(new MeshObject(39, "39crown.x", device, ArchPrimarys[6]));
				m_primarytoothlist[6].Add(new MeshObject(39, "39root.x", device, ArchPrimarys[6]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[7].Add(new MeshObject(40, "40crown.x", device, ArchPrimarys[7]));
				m_primarytoothlist[7].Add(new MeshObject(40, "40root.x", device, ArchPrimarys[7]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[8].Add(new MeshObject(41, "41crown.x", device, ArchPrimarys[8]));
				m_primarytoothlist[8].Add(new MeshObject(41, "41root.x", device, ArchPrimarys[8]));


				// for prime lower teeth.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// The group index keeps counting on from the earlier teeth rather than restarting.
				// Group 9 holds tooth 42 (33 + 9) and reads ArchPrimarys[9], so the lower set
				// takes entries 9 to 19 of the same placement array.
				m_primarytoothlist[9].Add(new MeshObject(42, "42crown.x", device, ArchPrimarys[9]));
				m_primarytoothlist[9].Add(new MeshObject(42, "42root.x", device, ArchPrimarys[9]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[10].Add(new MeshObject(43, "43crown.x", device, ArchPrimarys[10]));
				m_primarytoothlist[10].Add(new MeshObject(43, "43root.x", device, ArchPrimarys[10]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[11].Add(new MeshObject(44, "44crown.x", device, ArchPrimarys[11]));
				m_primarytoothlist[11].Add(new MeshObject(44, "44root.x", device, ArchPrimarys[11]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[12].Add(new MeshObject(45, "45crown.x", device, ArchPrimarys[12]));
				m_primarytoothlist[12].Add(new MeshObject(45, "45root.x", device, ArchPrimarys[12]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[13].Add(new MeshObject(46, "46crown.x", device, ArchPrimarys[13]));
				m_primarytoothlist[13].Add(new MeshObject(46, "46root.x", device, ArchPrimarys[13]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Group 14 holds tooth 47 and reads ArchPrimarys[14], matching the
				// tooth-number-minus-33 rule used throughout.
				m_primarytoothlist[14].Add(new MeshObject(47, "47crown.x", device, ArchPrimarys[14]));
				m_primarytoothlist[14].Add(new MeshObject(47, "47root.x", device, ArchPrimarys[14]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[15].Add(new MeshObject(48, "48crown.x", device, ArchPrimarys[15]));
				m_primarytoothlist[15].Add(new MeshObject(48, "48root.x", device, ArchPrimarys[15]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[16].Add(new MeshObject(49, "49crown.x", device, ArchPrimarys[16]));
				m_primarytoothlist[16].Add(new MeshObject(49, "49root.x", device, ArchPrimarys[16]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[17].Add(new MeshObject(50, "50crown.x", device, ArchPrimarys[17]));
				m_primarytoothlist[17].Add(new MeshObject(50, "50root.x", device, ArchPrimarys[17]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[18].Add(new MeshObject(51, "51crown.x", device, ArchPrimarys[18]));
				m_primarytoothlist[18].Add(new MeshObject(51, "51root.x", device, ArchPrimarys[18]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// The last group, index 19, holds tooth 52. After this branch the list holds
				// twenty groups and forty mesh objects in total.
				m_primarytoothlist[19].Add(new MeshObject(52, "52crown.x", device, ArchPrimarys[19]));
				m_primarytoothlist[19].Add(new MeshObject(52, "52root.x", device, ArchPrimarys[19]));

			}
			else if (m_currentLevel == ELevel.ThreeDView)
			{
				// Uses the same tooth numbers, file names and group order as the ArchView branch.
				// Only the placement source changes, to ThreeDPrimarys, which also needs at least
				// twenty entries. A change to numbering or file naming in one branch has to be
				// mirrored in the other, so that group i means the same tooth in both views.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Group 0 is tooth 33 placed by ThreeDPrimarys[0]. Crown and root share that
				// entry, just as in the ArchView branch.
				m_primarytoothlist[0].Add(new MeshObject(33, "33crown.x", device, ThreeDPrimarys[0]));
				m_primarytoothlist[0].Add(new MeshObject(33, "33root.x", device, ThreeDPrimarys[0]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[1].Add(new MeshObject(34, "34crown.x", device, ThreeDPrimarys[1]));
				m_primarytoothlist[1].Add(new MeshObject(34, "34root.x", device, ThreeDPrimarys[1]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[2].Add(new MeshObject(35, "35crown.x", device, ThreeDPrimarys[2]));
				m_primarytoothlist[2].Add(new MeshObject(35, "35root.x", device, ThreeDPrimarys[2]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[3].Add(new MeshObject(36, "36crown.x", device, ThreeDPrimarys[3]));
				m_primarytoothlist[3].Add(new MeshObject(36, "36root.x", device, ThreeDPrimarys[3]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[4].Add(new MeshObject(37, "37crown.x", device, ThreeDPrimarys[4]));
				m_primarytoothlist[4].Add(new MeshObject(37, "37root.x", device, ThreeDPrimarys[4]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[5].Add(new MeshObject(38, "38crown.x", device, ThreeDPrimarys[5]));
				m_primarytoothlist[5].Add(new MeshObject(38, "38root.x", device, ThreeDPrimarys[5]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[6].Add(new MeshObject(39, "39crown.x", device, ThreeDPrimarys[6]));
				m_primarytoothlist[6].Add(new MeshObject(39, "39root.x", device, ThreeDPrimarys[6]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[7].Add(new MeshObject(40, "40crown.x", device, ThreeDPrimarys[7]));
				m_primarytoothlist[7].Add(new MeshObject(40, "40root.x", device, ThreeDPrimarys[7]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[8].Add(new MeshObject(41, "41crown.x", device, ThreeDPrimarys[8]));
				m_primarytoothlist[8].Add(new MeshObject(41, "41root.x", device, ThreeDPrimarys[8]));


				// for prime lower teeth.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// The lower set again starts at group 9, which is tooth 42 placed by
				// ThreeDPrimarys[9]. It runs on to group 19 without any separate offset.
				m_primarytoothlist[9].Add(new MeshObject(42, "42crown.x", device, ThreeDPrimarys[9]));
				m_primarytoothlist[9].Add(new MeshObject(42, "42root.x", device, ThreeDPrimarys[9]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[10].Add(new MeshObject(43, "43crown.x", device, ThreeDPrimarys[10]));
				m_primarytoothlist[10].Add(new MeshObject(43, "43root.x", device, ThreeDPrimarys[10]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[11].Add(new MeshObject(44, "44crown.x", device, ThreeDPrimarys[11]));
				m_primarytoothlist[11].Add(new MeshObject(44, "44root.x", device, ThreeDPrimarys[11]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[12].Add(new MeshObject(45, "45crown.x", device, ThreeDPrimarys[12]));
				m_primarytoothlist[12].Add(new MeshObject(45, "45root.x", device, ThreeDPrimarys[12]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[13].Add(new MeshObject(46, "46crown.x", device, ThreeDPrimarys[13]));
				m_primarytoothlist[13].Add(new MeshObject(46, "46root.x", device, ThreeDPrimarys[13]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Group 14 holds tooth 47 and reads ThreeDPrimarys[14].
				m_primarytoothlist[14].Add(new MeshObject(47, "47crown.x", device, ThreeDPrimarys[14]));
				m_primarytoothlist[14].Add(new MeshObject(47, "47root.x", device, ThreeDPrimarys[14]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[15].Add(new MeshObject(48, "48crown.x", device, ThreeDPrimarys[15]));
				m_primarytoothlist[15].Add(new MeshObject(48, "48root.x", device, ThreeDPrimarys[15]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[16].Add(new MeshObject(49, "49crown.x", device, ThreeDPrimarys[16]));
				m_primarytoothlist[16].Add(new MeshObject(49, "49root.x", device, ThreeDPrimarys[16]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[17].Add(new MeshObject(50, "50crown.x", device, ThreeDPrimarys[17]));
				m_primarytoothlist[17].Add(new MeshObject(50, "50root.x", device, ThreeDPrimarys[17]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[18].Add(new MeshObject(51, "51crown.x", device, ThreeDPrimarys[18]));
				m_primarytoothlist[18].Add(new MeshObject(51, "51root.x", device, ThreeDPrimarys[18]));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Group 19 holds tooth 52. It is the last group and the end of the twenty-group
				// run for this view.
				m_primarytoothlist[19].Add(new MeshObject(52, "52crown.x", device, ThreeDPrimarys[19]));
				m_primarytoothlist[19].Add(new MeshObject(52, "52root.x", device, ThreeDPrimarys[19]));
			}
		}
		/// <summary>
		/// Produces the same twenty crown-and-root groups as LoadPrimaryTeeth, but wraps meshes
		/// already held in newCrowns and newRoots instead of loading files by name. Those
		/// collections must be filled before this runs. Group i is still tooth 33 + i with
		/// placement entry i, so code that reads m_primarytoothlist sees the same layout from
		/// either loader. Like LoadPrimaryTeeth, it appends with literal indexes and so expects an
		/// empty list.
		/// </summary>
		private void LoadPrimaryTeethMMF()
		{
			// Same level check as the file-based loader. Any level other than ArchView or
			// ThreeDView adds no groups.
			if (m_currentLevel == ELevel.ArchView)
			{
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Tooth 33 takes its crown and root from the slot at NUM_PERM_TEETH, unlike every
				// later tooth. The "as Mesh" cast gives null instead of throwing when the slot is
				// null or holds something that is not a Mesh. A wrong entry is therefore passed on
				// as null to the MeshObject constructor rather than failing at this line.
				m_primarytoothlist[0].Add(new MeshObject(33, device, ArchPrimarys[0], newCrowns[NUM_PERM_TEETH] as Mesh));
				m_primarytoothlist[0].Add(new MeshObject(33, device, ArchPrimarys[0], newRoots[NUM_PERM_TEETH] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// From tooth 34 on, the slot is the tooth number minus one: tooth 34 reads
				// newCrowns[33] and newRoots[33]. Both collections must reach at least index 51
				// for tooth 52, as well as the NUM_PERM_TEETH slot used for tooth 33.
				m_primarytoothlist[1].Add(new MeshObject(34, device, ArchPrimarys[1], newCrowns[33] as Mesh));
				m_primarytoothlist[1].Add(new MeshObject(34, device, ArchPrimarys[1], newRoots[33] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[2].Add(new MeshObject(35, device, ArchPrimarys[2], newCrowns[34] as Mesh));
				m_primarytoothlist[2].Add(new MeshObject(35, device, ArchPrimarys[2], newRoots[34] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[3].Add(new MeshObject(36, device, ArchPrimarys[3], newCrowns[35] as Mesh));
				m_primarytoothlist[3].Add(new MeshObject(36, device, ArchPrimarys[3], newRoots[35] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Tooth 37 reads slot 36 of both collections and placement ArchPrimarys[4]. The
				// slot index and the group index differ by 32 here, so the two must not be
				// confused when editing.
				m_primarytoothlist[4].Add(new MeshObject(37, device, ArchPrimarys[4], newCrowns[36] as Mesh));
				m_primarytoothlist[4].Add(new MeshObject(37, device, ArchPrimarys[4], newRoots[36] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[5].Add(new MeshObject(38, device, ArchPrimarys[5], newCrowns[37] as Mesh));
				m_primarytoothlist[5].Add(new MeshObject(38, device, ArchPrimarys[5], newRoots[37] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[6].Add(new MeshObject(39, device, ArchPrimarys[6], newCrowns[38] as Mesh));
				m_primarytoothlist[6].Add(new MeshObject(39, device, ArchPrimarys[6], newRoots[38] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[7].Add(new MeshObject(40, device, ArchPrimarys[7], newCrowns[39] as Mesh));
				m_primarytoothlist[7].Add(new MeshObject(40, device, ArchPrimarys[7], newRoots[39] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[8].Add(new MeshObject(41, device, ArchPrimarys[8], newCrowns[40] as Mesh));
				m_primarytoothlist[8].Add(new MeshObject(41, device, ArchPrimarys[8], newRoots[40] as Mesh));


				// for prime lower teeth.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// The lower set follows the same minus-one rule. Tooth 42 is group 9, reads slot
				// 41, and is placed by ArchPrimarys[9].
				m_primarytoothlist[9].Add(new MeshObject(42, device, ArchPrimarys[9], newCrowns[41] as Mesh));
				m_primarytoothlist[9].Add(new MeshObject(42, device, ArchPrimarys[9], newRoots[41] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[10].Add(new MeshObject(43, device, ArchPrimarys[10], newCrowns[42] as Mesh));
				m_primarytoothlist[10].Add(new MeshObject(43, device, ArchPrimarys[10], newRoots[42] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[11].Add(new MeshObject(44, device, ArchPrimarys[11], newCrowns[43] as Mesh));
				m_primarytoothlist[11].Add(new MeshObject(44, device, ArchPrimarys[11], newRoots[43] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[12].Add(new MeshObject(45, device, ArchPrimarys[12], newCrowns[44] as Mesh));
				m_primarytoothlist[12].Add(new MeshObject(45, device, ArchPrimarys[12], newRoots[44] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[13].Add(new MeshObject(46, device, ArchPrimarys[13], newCrowns[45] as Mesh));
				m_primarytoothlist[13].Add(new MeshObject(46, device, ArchPrimarys[13], newRoots[45] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Tooth 47 is group 14, reads newCrowns[46] and newRoots[46], and is placed by
				// ArchPrimarys[14].
				m_primarytoothlist[14].Add(new MeshObject(47, device, ArchPrimarys[14], newCrowns[46] as Mesh));
				m_primarytoothlist[14].Add(new MeshObject(47, device, ArchPrimarys[14], newRoots[46] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[15].Add(new MeshObject(48, device, ArchPrimarys[15], newCrowns[47] as Mesh));
				m_primarytoothlist[15].Add(new MeshObject(48, device, ArchPrimarys[15], newRoots[47] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[16].Add(new MeshObject(49, device, ArchPrimarys[16], newCrowns[48] as Mesh));
				m_primarytoothlist[16].Add(new MeshObject(49, device, ArchPrimarys[16], newRoots[48] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[17].Add(new MeshObject(50, device, ArchPrimarys[17], newCrowns[49] as Mesh));
				m_primarytoothlist[17].Add(new MeshObject(50, device, ArchPrimarys[17], newRoots[49] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[18].Add(new MeshObject(51, device, ArchPrimarys[18], newCrowns[50] as Mesh));
				m_primarytoothlist[18].Add(new MeshObject(51, device, ArchPrimarys[18], newRoots[50] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Tooth 52 is the last group, index 19. It reads slot 51, the highest index this
				// method touches in newCrowns and newRoots.
				m_primarytoothlist[19].Add(new MeshObject(52, device, ArchPrimarys[19], newCrowns[51] as Mesh));
				m_primarytoothlist[19].Add(new MeshObject(52, device, ArchPrimarys[19], newRoots[51] as Mesh));

			}
			else if (m_currentLevel == ELevel.ThreeDView)
			{
				// This branch mirrors the ArchView branch slot for slot and changes only the
				// placement source to ThreeDPrimarys. Edits to the slot mapping have to be made in
				// both branches.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// As in the ArchView branch, tooth 33 reads the NUM_PERM_TEETH slot, while tooth
				// 34 onward reads the slot at tooth number minus one.
				m_primarytoothlist[0].Add(new MeshObject(33, device, ThreeDPrimarys[0], newCrowns[NUM_PERM_TEETH] as Mesh));
				m_primarytoothlist[0].Add(new MeshObject(33, device, ThreeDPrimarys[0], newRoots[NUM_PERM_TEETH] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[1].Add(new MeshObject(34, device, ThreeDPrimarys[1], newCrowns[33] as Mesh));
				m_primarytoothlist[1].Add(new MeshObject(34, device, ThreeDPrimarys[1], newRoots[33] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[2].Add(new MeshObject(35, device, ThreeDPrimarys[2], newCrowns[34] as Mesh));
				m_primarytoothlist[2].Add(new MeshObject(35, device, ThreeDPrimarys[2], newRoots[34] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[3].Add(new MeshObject(36, device, ThreeDPrimarys[3], newCrowns[35] as Mesh));
				m_primarytoothlist[3].Add(new MeshObject(36, device, ThreeDPrimarys[3], newRoots[35] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[4].Add(new MeshObject(37, device, ThreeDPrimarys[4], newCrowns[36] as Mesh));
				m_primarytoothlist[4].Add(new MeshObject(37, device, ThreeDPrimarys[4], newRoots[36] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[5].Add(new MeshObject(38, device, ThreeDPrimarys[5], newCrowns[37] as Mesh));
				m_primarytoothlist[5].Add(new MeshObject(38, device, ThreeDPrimarys[5], newRoots[37] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[6].Add(new MeshObject(39, device, ThreeDPrimarys[6], newCrowns[38] as Mesh));
				m_primarytoothlist[6].Add(new MeshObject(39, device, ThreeDPrimarys[6], newRoots[38] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[7].Add(new MeshObject(40, device, ThreeDPrimarys[7], newCrowns[39] as Mesh));
				m_primarytoothlist[7].Add(new MeshObject(40, device, ThreeDPrimarys[7], newRoots[39] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[8].Add(new MeshObject(41, device, ThreeDPrimarys[8], newCrowns[40] as Mesh));
				m_primarytoothlist[8].Add(new MeshObject(41, device, ThreeDPrimarys[8], newRoots[40] as Mesh));


				// for prime lower teeth.
				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Tooth 42 is group 9, reads slot 41 of both collections, and is placed by
				// ThreeDPrimarys[9].
				m_primarytoothlist[9].Add(new MeshObject(42, device, ThreeDPrimarys[9], newCrowns[41] as Mesh));
				m_primarytoothlist[9].Add(new MeshObject(42, device, ThreeDPrimarys[9], newRoots[41] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[10].Add(new MeshObject(43, device, ThreeDPrimarys[10], newCrowns[42] as Mesh));
				m_primarytoothlist[10].Add(new MeshObject(43, device, ThreeDPrimarys[10], newRoots[42] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[11].Add(new MeshObject(44, device, ThreeDPrimarys[11], newCrowns[43] as Mesh));
				m_primarytoothlist[11].Add(new MeshObject(44, device, ThreeDPrimarys[11], newRoots[43] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[12].Add(new MeshObject(45, device, ThreeDPrimarys[12], newCrowns[44] as Mesh));
				m_primarytoothlist[12].Add(new MeshObject(45, device, ThreeDPrimarys[12], newRoots[44] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[13].Add(new MeshObject(46, device, ThreeDPrimarys[13], newCrowns[45] as Mesh));
				m_primarytoothlist[13].Add(new MeshObject(46, device, ThreeDPrimarys[13], newRoots[45] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				// Tooth 47 is group 14, reads slot 46, and is placed by ThreeDPrimarys[14].
				m_primarytoothlist[14].Add(new MeshObject(47, device, ThreeDPrimarys[14], newCrowns[46] as Mesh));
				m_primarytoothlist[14].Add(new MeshObject(47, device, ThreeDPrimarys[14], newRoots[46] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[15].Add(new MeshObject(48, device, ThreeDPrimarys[15], newCrowns[47] as Mesh));
				m_primarytoothlist[15].Add(new MeshObject(48, device, ThreeDPrimarys[15], newRoots[47] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[16].Add(new MeshObject(49, device, ThreeDPrimarys[16], newCrowns[48] as Mesh));
				m_primarytoothlist[16].Add(new MeshObject(49, device, ThreeDPrimarys[16], newRoots[48] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[17].Add(new MeshObject(50, device, ThreeDPrimarys[17], newCrowns[49] as Mesh));
				m_primarytoothlist[17].Add(new MeshObject(50, device, ThreeDPrimarys[17], newRoots[49] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
				m_primarytoothlist[18].Add(new MeshObject(51, device, ThreeDPrimarys[18], newCrowns[50] as Mesh));
				m_primarytoothlist[18].Add(new MeshObject(51, device, ThreeDPrimarys[18], newRoots[50] as Mesh));

				m_primarytoothlist.Add(new MeshGroup(device, 2));
                // Group 19 is tooth 52. It reads slot 51 and is placed by ThreeDPrimarys[19],
                // which completes the twenty groups for this view.
                m_primarytoothlist[19].Add(new MeshObject(52, device, ThreeDPrimarys[19], newCrowns[51] as Mesh));
                m_primarytoothlist[19].Add(new MeshObject(52, device, ThreeDPrimarys[19], newRoots[51] as Mesh));
            }
        }

		private void OnFrameUpdate()
		{
		}
        #endregion
    }
}
