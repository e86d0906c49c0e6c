/*
 * Builds the MeshObject entries for implants, bridges and soft tissues and appends them to World's
 * list fields. Implants, bridges and primary soft tissues each have two loaders: one takes meshes
 * already held in the implants, toothAdornments and pritongueGums arrays, and the other has
 * MeshObject load a named .x file through device. Mixed soft tissues are loaded here from files.
 * Paired loaders fill the same lists with the same ids in the same order. Nothing here clears a
 * list, so each call appends to whatever a list already holds. Adornment loaders let exceptions
 * escape, while the soft tissue loaders catch them and print them to the console.
 */
using System;
using System.Windows.Forms;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Rallato.Chart.Engine3D;
using Infragistics.Win.Misc;
using Rallato.Controls;

namespace Rallato.Chart.Engine3D
{
  public partial class World
  {   
    /// <summary>
    /// Needs implants to hold at least 4 elements, toothAdornments at least 48, Bridge3DPerms 30
    /// and Bridge3DPrimarys 18. A shorter array, or an element that is not a Mesh, throws here, and
    /// with no catch the exception reaches the caller after part of the lists has been filled.
    /// </summary>
    private void LoadToothAdornmentsMMF()
    {
      // Takes the implant meshes in reverse array order, so implants[3] becomes m_implantList[0]
      // and implants[0] becomes m_implantList[3].
      m_implantList.Add (new MeshObject ((Mesh)implants[3]));
      m_implantList.Add (new MeshObject ((Mesh)implants[2]));
      m_implantList.Add (new MeshObject ((Mesh)implants[1]));
      m_implantList.Add (new MeshObject ((Mesh)implants[0]));

      // Each bridge pairs the Bridge3DPerms entry and the toothAdornments mesh at the same index,
      // under the numeric id passed first.
      m_bridgeList.Add (new MeshObject (1, device, this.Bridge3DPerms[0], (Mesh)this.toothAdornments[0]));
      m_bridgeList.Add (new MeshObject (2, device, this.Bridge3DPerms[1], (Mesh)this.toothAdornments[1]));
      m_bridgeList.Add (new MeshObject (3, device, this.Bridge3DPerms[2], (Mesh)this.toothAdornments[2]));
      m_bridgeList.Add (new MeshObject (4, device, this.Bridge3DPerms[3], (Mesh)this.toothAdornments[3]));
      m_bridgeList.Add (new MeshObject (5, device, this.Bridge3DPerms[4], (Mesh)this.toothAdornments[4]));
      m_bridgeList.Add (new MeshObject (6, device, this.Bridge3DPerms[5], (Mesh)this.toothAdornments[5]));
      m_bridgeList.Add (new MeshObject (7, device, this.Bridge3DPerms[6], (Mesh)this.toothAdornments[6]));
      m_bridgeList.Add (new MeshObject (8, device, this.Bridge3DPerms[7], (Mesh)this.toothAdornments[7]));
      m_bridgeList.Add (new MeshObject (9, device, this.Bridge3DPerms[8], (Mesh)this.toothAdornments[8]));
      m_bridgeList.Add (new MeshObject (10, device, this.Bridge3DPerms[9], (Mesh)this.toothAdornments[9]));
      m_bridgeList.Add (new MeshObject (11, device, this.Bridge3DPerms[10], (Mesh)this.toothAdornments[10]));
      m_bridgeList.Add (new MeshObject (12, device, this.Bridge3DPerms[11], (Mesh)this.toothAdornments[11]));
      m_bridgeList.Add (new MeshObject (13, device, this.Bridge3DPerms[12], (Mesh)this.toothAdornments[12]));
      m_bridgeList.Add (new MeshObject (14, device, this.Bridge3DPerms[13], (Mesh)this.toothAdornments[13]));
      m_bridgeList.Add (new MeshObject (15, device, this.Bridge3DPerms[14], (Mesh)this.toothAdornments[14]));
      // Id 16 is skipped. Ids are index + 1 for indices 0 to 14 and index + 2 from here on, so
      // Bridge3DPerms[15] gets id 17 and Bridge3DPerms[29] gets id 31, giving 30 entries in all.
      m_bridgeList.Add (new MeshObject (17, device, this.Bridge3DPerms[15], (Mesh)this.toothAdornments[15]));

      m_bridgeList.Add (new MeshObject (18, device, this.Bridge3DPerms[16], (Mesh)this.toothAdornments[16]));
      m_bridgeList.Add (new MeshObject (19, device, this.Bridge3DPerms[17], (Mesh)this.toothAdornments[17]));
      m_bridgeList.Add (new MeshObject (20, device, this.Bridge3DPerms[18], (Mesh)this.toothAdornments[18]));
      m_bridgeList.Add (new MeshObject (21, device, this.Bridge3DPerms[19], (Mesh)this.toothAdornments[19]));
      m_bridgeList.Add (new MeshObject (22, device, this.Bridge3DPerms[20], (Mesh)this.toothAdornments[20]));
      m_bridgeList.Add (new MeshObject (23, device, this.Bridge3DPerms[21], (Mesh)this.toothAdornments[21]));
      m_bridgeList.Add (new MeshObject (24, device, this.Bridge3DPerms[22], (Mesh)this.toothAdornments[22]));
      m_bridgeList.Add (new MeshObject (25, device, this.Bridge3DPerms[23], (Mesh)this.toothAdornments[23]));
      m_bridgeList.Add (new MeshObject (26, device, this.Bridge3DPerms[24], (Mesh)this.toothAdornments[24]));
      m_bridgeList.Add (new MeshObject (27, device, this.Bridge3DPerms[25], (Mesh)this.toothAdornments[25]));
      m_bridgeList.Add (new MeshObject (28, device, this.Bridge3DPerms[26], (Mesh)this.toothAdornments[26]));
      m_bridgeList.Add (new MeshObject (29, device, this.Bridge3DPerms[27], (Mesh)this.toothAdornments[27]));
      m_bridgeList.Add (new MeshObject (30, device, this.Bridge3DPerms[28], (Mesh)this.toothAdornments[28]));
      m_bridgeList.Add (new MeshObject (31, device, this.Bridge3DPerms[29], (Mesh)this.toothAdornments[29]));

      // Primary bridges keep reading toothAdornments from index 30 (toothAdornments index =
      // Bridge3DPrimarys index + 30). They go into the separate m_primaryBridgeList, with ids
      // starting at 33.
      m_primaryBridgeList.Add (new MeshObject (33, device, this.Bridge3DPrimarys[0], (Mesh)this.toothAdornments[30]));
      m_primaryBridgeList.Add (new MeshObject (34, device, this.Bridge3DPrimarys[1], (Mesh)this.toothAdornments[31]));
      m_primaryBridgeList.Add (new MeshObject (35, device, this.Bridge3DPrimarys[2], (Mesh)this.toothAdornments[32]));
      m_primaryBridgeList.Add (new MeshObject (36, device, this.Bridge3DPrimarys[3], (Mesh)this.toothAdornments[33]));
      m_primaryBridgeList.Add (new MeshObject (37, device, this.Bridge3DPrimarys[4], (Mesh)this.toothAdornments[34]));
      m_primaryBridgeList.Add (new MeshObject (38, device, this.Bridge3DPrimarys[5], (Mesh)this.toothAdornments[35]));
      m_primaryBridgeList.Add (new MeshObject (39, device, this.Bridge3DPrimarys[6], (Mesh)this.toothAdornments[36]));
      m_primaryBridgeList.Add (new MeshObject (40, device, this.Bridge3DPrimarys[7], (Mesh)this.toothAdornments[37]));
      m_primaryBridgeList.Add (new MeshObject (41, device, this.Bridge3DPrimarys[8], (Mesh)this.toothAdornments[38]));
      // Id 42 is skipped the same way. Before this line the id is index + 33, so
      // Bridge3DPrimarys[8] gets 41. From here it is index + 34, so Bridge3DPrimarys[9] gets 43
      // and Bridge3DPrimarys[17] gets 51, giving 18 entries.
      m_primaryBridgeList.Add (new MeshObject (43, device, this.Bridge3DPrimarys[9], (Mesh)this.toothAdornments[39]));
      m_primaryBridgeList.Add (new MeshObject (44, device, this.Bridge3DPrimarys[10], (Mesh)this.toothAdornments[40]));
      m_primaryBridgeList.Add (new MeshObject (45, device, this.Bridge3DPrimarys[11], (Mesh)this.toothAdornments[41]));
      m_primaryBridgeList.Add (new MeshObject (46, device, this.Bridge3DPrimarys[12], (Mesh)this.toothAdornments[42]));
      m_primaryBridgeList.Add (new MeshObject (47, device, this.Bridge3DPrimarys[13], (Mesh)this.toothAdornments[43]));
      m_primaryBridgeList.Add (new MeshObject (48, device, this.Bridge3DPrimarys[14], (Mesh)this.toothAdornments[44]));
      m_primaryBridgeList.Add (new MeshObject (49, device, this.Bridge3DPrimarys[15], (Mesh)this.toothAdornments[45]));
      m_primaryBridgeList.Add (new MeshObject (50, device, this.Bridge3DPrimarys[16], (Mesh)this.toothAdornments[46]));
      m_primaryBridgeList.Add (new MeshObject (51, device, this.Bridge3DPrimarys[17], (Mesh)this.toothAdornments[47]));
    }

    /// <summary>
    /// Loads the top gums, bottom gums and tongue from .x files into m_primarySoftTissuelist, at
    /// the positions held in the three primary location fields.
    /// </summary>
    private void LoadPrimarySoftTissues()
    {
      // The three adds run in order inside one try. If one fails, the earlier entries stay in the
      // list and the later ones are never attempted; a failure on the bottom gums, for example,
      // leaves only the top gums entry.
      try
      {
        // Both gums get the (0,1,0) vector, a 0 value and three 1 values, while the tongue uses
        // the shorter constructor that takes only the file name, device and location.
        m_primarySoftTissuelist.Add (new MeshObject ("Primary_Top_Gums.x", this.device, m_topPrimaryGumsLoc, new Vector3 (0f,1f,0f), 0f, 1f, 1f, 1f));
        m_primarySoftTissuelist.Add (new MeshObject ("Primary_Bottom_Gums.x", this.device, m_bottomPrimaryGumsLoc, new Vector3 (0f,1f,0f), 0f, 1f, 1f, 1f));
        m_primarySoftTissuelist.Add (new MeshObject ("Primary_tongue.x", this.device, m_primaryTongueLoc));
      }
      catch(System.Exception exc)
      {
        // The exception is only written to the console and not rethrown, so the caller carries on
        // with a list that may be short or empty.
        string msg = exc.ToString();
        System.Console.WriteLine (msg);
      }
    }

    /// <summary>
    /// Fills m_mixedSoftTissuelist from the mixed gum files and tongue.x with the same argument
    /// pattern and the same console-only handling. A failure here also leaves a partial list.
    /// </summary>
    private void LoadMixedSoftTissues()
    {
      try
      {
        m_mixedSoftTissuelist.Add (new MeshObject ("mixed_UpperGums.x", this.device, m_topMixedGumsLoc, new Vector3 (0f,1f,0f), 0f, 1f, 1f, 1f));
        m_mixedSoftTissuelist.Add (new MeshObject ("mixed_BottomGums.x", this.device, m_bottomMixedGumsLoc, new Vector3 (0f,1f,0f), 0f, 1f, 1f, 1f));
        m_mixedSoftTissuelist.Add (new MeshObject ("tongue.x", this.device, m_mixedTongueLoc));
      }
      catch(System.Exception exc)
      {
        string msg = exc.ToString();
        System.Console.WriteLine (msg);
      }
    }

    /// <summary>
    /// Adds the same three entries as LoadPrimarySoftTissues, in the same order, but builds them
    /// from pritongueGums[0], [1] and [2], so that array needs at least three Mesh elements.
    /// </summary>
    private void LoadPrimarySoftTissuesMMF()
    {
      // Vector3 is a struct, so each constructor call receives its own copy of this unit scale. It
      // matches the three 1 values passed separately in the file-based loader.
      Vector3 scale = new Vector3 (1f, 1f, 1f);
      try
      {
        m_primarySoftTissuelist.Add (new MeshObject (this.device, m_topPrimaryGumsLoc, new Vector3 (0f,1f,0f), 0f, scale, (Mesh)this.pritongueGums[0]));
        m_primarySoftTissuelist.Add (new MeshObject (this.device, m_bottomPrimaryGumsLoc, new Vector3 (0f,1f,0f), 0f, scale, (Mesh)this.pritongueGums[1]));
        // Unlike the file-based loader, the tongue here gets the same (0,1,0) vector, 0 value and
        // scale as the gums.
        m_primarySoftTissuelist.Add (new MeshObject (this.device, m_primaryTongueLoc, new Vector3 (0f,1f,0f), 0f, scale, (Mesh)this.pritongueGums[2]));
      }
      catch(System.Exception exc)
      {
        // An index or cast failure on pritongueGums is also caught here and only printed, not
        // rethrown.
        string msg = exc.ToString();
        System.Console.WriteLine (msg);
      }
    }

    /// <summary>
    /// File-based counterpart of LoadToothAdornmentsMMF. MeshObject loads each .x file with device,
    /// and the ids and the Bridge3DPerms and Bridge3DPrimarys indices match that method entry for
    /// entry.
    /// </summary>
    private void LoadToothAdornments()
    {
      // There is no try in this method, so any exception from a MeshObject constructor stops it
      // and leaves the later lists unfilled.
      m_implantList.Add (new MeshObject ("upperScrew.x", this.device));
      m_implantList.Add (new MeshObject ("lowerScrew.x", this.device));
      m_implantList.Add (new MeshObject ("upperBlade.x", this.device));
      m_implantList.Add (new MeshObject ("lowerBlade.x", this.device));

      // Each file name has the form b{id}_{id+1}.x, with the entry's id as its first number, which
      // is why no b16_17.x entry exists for the skipped id 16.
      m_bridgeList.Add (new MeshObject (1, "b1_2.x", this.device, this.Bridge3DPerms[0]));
      m_bridgeList.Add (new MeshObject (2, "b2_3.x", this.device, this.Bridge3DPerms[1]));
      m_bridgeList.Add (new MeshObject (3, "b3_4.x", this.device, this.Bridge3DPerms[2]));
      m_bridgeList.Add (new MeshObject (4, "b4_5.x", this.device, this.Bridge3DPerms[3]));
      m_bridgeList.Add (new MeshObject (5, "b5_6.x", this.device, this.Bridge3DPerms[4]));
      m_bridgeList.Add (new MeshObject (6, "b6_7.x", this.device, this.Bridge3DPerms[5]));
      m_bridgeList.Add (new MeshObject (7, "b7_8.x", this.device, this.Bridge3DPerms[6]));
      m_bridgeList.Add (new MeshObject (8, "b8_9.x", this.device, this.Bridge3DPerms[7]));
      m_bridgeList.Add (new MeshObject (9, "b9_10.x", this.device, this.Bridge3DPerms[8]));
      m_bridgeList.Add (new MeshObject (10, "b10_11.x", this.device, this.Bridge3DPerms[9]));
      m_bridgeList.Add (new MeshObject (11, "b11_12.x", this.device, this.Bridge3DPerms[10]));
      m_bridgeList.Add (new MeshObject (12, "b12_13.x", this.device, this.Bridge3DPerms[11]));
      m_bridgeList.Add (new MeshObject (13, "b13_14.x", this.device, this.Bridge3DPerms[12]));
      m_bridgeList.Add (new MeshObject (14, "b14_15.x", this.device, this.Bridge3DPerms[13]));
      m_bridgeList.Add (new MeshObject (15, "b15_16.x", this.device, this.Bridge3DPerms[14]));
      m_bridgeList.Add (new MeshObject (17, "b17_18.x", this.device, this.Bridge3DPerms[15]));

      m_bridgeList.Add (new MeshObject (18, "b18_19.x", this.device, this.Bridge3DPerms[16]));
      m_bridgeList.Add (new MeshObject (19, "b19_20.x", this.device, this.Bridge3DPerms[17]));
      m_bridgeList.Add (new MeshObject (20, "b20_21.x", this.device, this.Bridge3DPerms[18]));
      m_bridgeList.Add (new MeshObject (21, "b21_22.x", this.device, this.Bridge3DPerms[19]));
      m_bridgeList.Add (new MeshObject (22, "b22_23.x", this.device, this.Bridge3DPerms[20]));
      m_bridgeList.Add (new MeshObject (23, "b23_24.x", this.device, this.Bridge3DPerms[21]));
      m_bridgeList.Add (new MeshObject (24, "b24_25.x", this.device, this.Bridge3DPerms[22]));
      m_bridgeList.Add (new MeshObject (25, "b25_26.x", this.device, this.Bridge3DPerms[23]));
      m_bridgeList.Add (new MeshObject (26, "b26_27.x", this.device, this.Bridge3DPerms[24]));
      m_bridgeList.Add (new MeshObject (27, "b27_28.x", this.device, this.Bridge3DPerms[25]));
      m_bridgeList.Add (new MeshObject (28, "b28_29.x", this.device, this.Bridge3DPerms[26]));
      m_bridgeList.Add (new MeshObject (29, "b29_30.x", this.device, this.Bridge3DPerms[27]));
      m_bridgeList.Add (new MeshObject (30, "b30_31.x", this.device, this.Bridge3DPerms[28]));
      m_bridgeList.Add (new MeshObject (31, "b31_32.x", this.device, this.Bridge3DPerms[29]));

      // Primary bridges follow the same naming from b33_34.x onward. No b42_43.x entry exists
      // because id 42 is skipped, as in the other loader.
      m_primaryBridgeList.Add (new MeshObject (33, "b33_34.x", this.device, this.Bridge3DPrimarys[0]));
      m_primaryBridgeList.Add (new MeshObject (34, "b34_35.x", this.device, this.Bridge3DPrimarys[1]));
      m_primaryBridgeList.Add (new MeshObject (35, "b35_36.x", this.device, this.Bridge3DPrimarys[2]));
      m_primaryBridgeList.Add (new MeshObject (36, "b36_37.x", this.device, this.Bridge3DPrimarys[3]));
      m_primaryBridgeList.Add (new MeshObject (37, "b37_38.x", this.device, this.Bridge3DPrimarys[4]));
      m_primaryBridgeList.Add (new MeshObject (38, "b38_39.x", this.device, this.Bridge3DPrimarys[5]));
      m_primaryBridgeList.Add (new MeshObject (39, "b39_40.x", this.device, this.Bridge3DPrimarys[6]));
      m_primaryBridgeList.Add (new MeshObject (40, "b40_41.x", this.device, this.Bridge3DPrimarys[7]));
      m_primaryBridgeList.Add (new MeshObject (41, "b41_42.x", this.device, this.Bridge3DPrimarys[8]));
      m_primaryBridgeList.Add (new MeshObject (43, "b43_44.x", this.device, this.Bridge3DPrimarys[9]));
      m_primaryBridgeList.Add (new MeshObject (44, "b44_45.x", this.device, this.Bridge3DPrimarys[10]));
      m_primaryBridgeList.Add (new MeshObject (45, "b45_46.x", this.device, this.Bridge3DPrimarys[11]));
      m_primaryBridgeList.Add (new MeshObject (46, "b46_47.x", this.device, this.Bridge3DPrimarys[12]));
      m_primaryBridgeList.Add (new MeshObject (47, "b47_48.x", this.device, this.Bridge3DPrimarys[13]));
      m_primaryBridgeList.Add (new MeshObject (48, "b48_49.x", this.device, this.Bridge3DPrimarys[14]));
      m_primaryBridgeList.Add (new MeshObject (49, "b49_50.x", this.device, this.Bridge3DPrimarys[15]));
      m_primaryBridgeList.Add (new MeshObject (50, "b50_51.x", this.device, this.Bridge3DPrimarys[16]));
      m_primaryBridgeList.Add (new MeshObject (51, "b51_52.x", this.device, this.Bridge3DPrimarys[17]));
    }
  }
}
