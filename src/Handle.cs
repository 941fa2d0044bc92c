/*
 * Widens the handle's mesh by moving the listed vertices outward around the local vertical axis.
 */
using UnityEngine;

public partial class Handle : MonoBehaviour
{
    public void Expand(float expandValue) {
        Mesh mesh = GetComponentInChildren<MeshFilter>().mesh;
        Vector3[] vertices = mesh.vertices;
        for (int i = 0; i < expandIndex.Length; i++) {
            int vertexIndex = expandIndex[i];
            Vector3 normalized = vertices[vertexIndex].normalized;
            // Direction comes from the whole normalized vertex and height is kept: (3,0,4) with
            // expandValue 2 becomes (1.2,0,1.6).
            vertices[vertexIndex] = new Vector3(normalized.x * expandValue, vertices[vertexIndex].y, normalized.z * expandValue);
        }
        mesh.vertices = vertices;
    }
}

public partial class Handle
{
    public int[] expandIndex = new int[0];
}
