/*
 * Draws the chart as a flat view: the background goes first with depth testing off, then the two
 * mesh groups in the scene graph under one grey material. Select marks the nearest tooth of the
 * first group that a pick ray hits.
 */
namespace Rallato.Chart.Engine3D
{
    using System;
    using Microsoft.DirectX.Direct3D;
    using Microsoft.DirectX;
    using Microsoft.Samples.DirectX.UtilityToolkit;

    public class LinearView : View
    {
        private const Int32 DEFAULT_MATERIAL_COLOR = 120;

        private const Single SCREEN_MIDDLE = 0.5f;

        public LinearView(Device dv)
            : base(dv)
        {
            m_backVerts = new VertexBuffer(typeof(CustomVertex.TransformedTextured), 4, device,
                Usage.WriteOnly, CustomVertex.TransformedTextured.Format, Pool.Default);

            m_backImage = TextureLoader.FromFile(device, "ChartBack_Numbers.bmp");

        }

        public override void Render(Int32 Width, Int32 Height)
        {
            // Depth testing and writes are off for the background, so it leaves no depth behind
            // and cannot hide the teeth drawn after it.
            device.RenderState.ZBufferEnable = false;
            device.RenderState.ZBufferWriteEnable = false;

            RenderBackground();

            Material material = new Material();
            material.AmbientColor = new ColorValue(DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
            material.DiffuseColor = new ColorValue(DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
            device.Material = material;
            // Clears any texture the background may have left bound, so the teeth are drawn with
            // only this flat material.
            device.SetTexture(0, null);

            device.RenderState.ShadeMode = ShadeMode.Gouraud;
            device.RenderState.ZBufferEnable = true;
            device.RenderState.ZBufferWriteEnable = true;

            ((MeshGroup)m_sceneGraph[0]).Render();
            ((MeshGroup)m_sceneGraph[1]).RenderCrowns();  // Has test for visability...
        }

        public override void Select(Ray r)
        {
            Single MaxDist = Single.MaxValue;
            IntersectInformation info;
            // 100 means no hit. count tracks each tooth's index in the group, so the nearest tooth
            // can be picked by index afterwards.
            Int32 hit = 100;
            Int32 count = 0;

            foreach (MeshObject t in (MeshGroup)m_sceneGraph[0])
            {
                info = new IntersectInformation();

                if (t.theMesh.Intersect(r.Origin, r.Dir, out info))
                {
                    // Only a closer hit replaces the best one: hits at 3.2 and then 2.7 leave hit
                    // at the second tooth's index.
                    if (info.Dist < MaxDist)
                    {
                        MaxDist = info.Dist;
                        t.Distance = info.Dist;
                        hit = count;
                    }
                }
                count++;      // Index of the next tooth in the group
            }

            // At most one tooth is marked, and the Selected flags of the other teeth are left as
            // they were.
            if (hit != 100)
            {
                ((MeshGroup)m_sceneGraph[0])[hit].Selected = true;
            }
        }
    }
}
