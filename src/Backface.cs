using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class Backface : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        // Clone existing mesh.
        Mesh m = GetComponent<MeshFilter>().mesh;

        // Fetch vertex, UV and normal data.
        Vector3[] vertices = m.vertices;
        // This assumes the mesh has one UV and one normal per vertex.
        Vector2[] uv = m.uv;
        Vector3[] normals = m.normals;

        int oldLen = vertices.Length;

        Vector3[] newVerts = new Vector3[oldLen * 2];
        Vector2[] newUVs = new Vector2[oldLen * 2];
        Vector3[] newNormals = new Vector3[oldLen * 2];

        for (int i = 0; i < oldLen; i++)
        {
            // Copy old vertex, UV and normal detail.
            newVerts[i] = vertices[i];
            newUVs[i] = uv[i];
            newNormals[i] = normals[i];

            // Add an exact duplicate, with inverted normals.
            newVerts[i + oldLen] = vertices[i];
            newUVs[i + oldLen] = uv[i];
            newNormals[i + oldLen] = -normals[i];
        }

        // Fetch triangle data.
        int[] tris = m.triangles;
        int oldTriLen = tris.Length;

        // Allocate new triangle array.
        int[] newTris = new int[oldTriLen * 2];

        // Each back triangle takes the same index slot plus oldTriLen, and its vertex indices are
        // shifted by oldLen. For example, with 4 vertices, triangle (0,1,2) gets the back copy
        // (4,6,5).
        for (int i = 0; i < oldTriLen; i += 3)
        {
            // Copy original triangle data.
            newTris[i] = tris[i];
            newTris[i + 1] = tris[i + 1];
            newTris[i + 2] = tris[i + 2];

            // Triangles which refer to duplicate vertices.
            int target = i + oldTriLen;

            newTris[target] = tris[i] + oldLen;
            // Swapping the last two indices reverses the winding, so the copy faces the other way
            // and survives back-face culling when seen from behind.
            newTris[target + 1] = tris[i + 2] + oldLen; // Note order reversal.
            newTris[target + 2] = tris[i + 1] + oldLen;
        }

        // Write to existing mesh and recalculate bounds.
        m.vertices = newVerts;
        m.uv = newUVs;
        m.normals = newNormals;
        // Vertices must be assigned before triangles, because Unity rejects indices beyond the
        // current vertex count.
        m.triangles = newTris;
        m.RecalculateBounds();

    }

}
