public partial class Handle : global::UnityEngine.MonoBehaviour
{
    public void Expand(global::System.Single expandValue) {
        // MeshFilter.mesh gives this filter its own mesh instance, so other objects using the same
        // asset are not reshaped.
        global::UnityEngine.Mesh sharedMesh = this.GetComponentInChildren<global::UnityEngine.MeshFilter>().mesh;
        global::UnityEngine.Vector3[] vertices = sharedMesh.vertices;
        for (int i = 0; i < this.expandIndex.Length; i++) {
            int num = this.expandIndex[i];
            // normalized uses the whole vertex, y included, so the new radius depends on height: a
            // vertex at (1, 1, 0) normalizes to about (0.707, 0.707, 0) and gets x = 0.707 ×
            // expandValue, not expandValue. A vertex at the origin normalizes to zero and stays at
            // the centre.
            global::UnityEngine.Vector3 normalized = vertices[num].normalized;
            ref global::UnityEngine.Vector3 reference = ref vertices[num];
            reference = new global::UnityEngine.Vector3(normalized.x * expandValue, vertices[num].y, normalized.z * expandValue);
        }
        // Mesh.vertices returns a copy, so the edited array only takes effect once it is assigned
        // back here.
        sharedMesh.vertices = vertices;
    }
}

public partial class Handle
{
    public int[] expandIndex = new int[0];
}
