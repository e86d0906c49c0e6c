// Stand-in for the DirectX SDK sample framework's GraphicsUtility (D3DUtil), of which the 3D chart
// engine's trackball (MyTrackBall) uses the quaternion that turns one axis onto another.
using Microsoft.DirectX;

public static class GraphicsUtility
{
    /// <summary>The shortest rotation taking the direction of fromVector onto that of toVector.</summary>
    public static Quaternion D3DXQuaternionAxisToAxis(Vector3 fromVector, Vector3 toVector)
    {
        Vector3 vA = fromVector, vB = toVector;
        vA.Normalize();
        vB.Normalize();
        Vector3 vHalf = vA + vB;
        vHalf.Normalize();
        // Unit axis to unit axis: the half-way vector gives half the angle.
        Vector3 axis = Vector3.Cross(vA, vHalf);
        return new Quaternion(axis.X, axis.Y, axis.Z, Vector3.Dot(vA, vHalf));
    }
}
