/*
 * Moves each mesh vertex along its normal by a cosine of time, with a per-vertex rate taken from
 * vertexOrder. The original vertices are cached in Start, so the offsets never accumulate.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LavaUndulation : MonoBehaviour
{
	private MeshFilter meshFilter;
	private Mesh mesh;
	
	private Vector3[] originalMeshVertices;
	private Vector3[] originalMeshNormals;
	private Vector3[] vertices;
	
	private int[] vertexOrder;
	
	public bool sortVertices;
	
	public float frequency;
	public float amplitude;
	
	public float waveLength = 10f;
	
	void Start()
	{
		this.meshFilter = this.GetComponent<MeshFilter>();
		this.mesh = this.GetComponent<MeshFilter>().mesh;
		this.originalMeshVertices = this.mesh.vertices;
		this.originalMeshNormals = this.mesh.normals;
		
		this.vertices = new Vector3[this.originalMeshVertices.Length];
		this.sort();
	}
	
	// Update is called once per frame
	void Update()
	{
		if(sortVertices == true) {
			this.sort();
			sortVertices = false;
		}
		
		for(int i = 0; i < this.originalMeshVertices.Length; ++i)
		{
			// Example: order 3, frequency 4 and waveLength 10 give 12 % 10 = 2, so the term is
			// cos(2 * time).
			vertices[i] = this.originalMeshVertices[i] + (this.originalMeshNormals[i] * (amplitude * Mathf.Cos((vertexOrder[i] * frequency % waveLength) * Time.time)));
		}
		
		this.mesh.vertices = vertices;
	}
	
	void sort()
	{
		vertexOrder = new int[this.mesh.vertices.Length];
		for(int i = 0; i < this.mesh.vertices.Length; ++i)
		{
			// vertexOrder[i] ends as the last j in the leading run of vertices farther from the
			// origin than vertex i, or stays 0.
			for(int j = 0; this.mesh.vertices[i].sqrMagnitude < this.mesh.vertices[j].sqrMagnitude && j < this.mesh.vertices.Length; ++j)
			{  
				vertexOrder[i] = j;
			}
		}
	}
}
