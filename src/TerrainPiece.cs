/*
 * Turns a 2D polygon collider outline into a layered 3D mesh and, during play, dresses it with
 * prefabs loaded from Resources. Outside play mode, Update rebuilds the mesh from the collider
 * points, using DrawMeshCave when cave is set. In play, Start applies the material, places a
 * DangerTable or AvalancheTable prefab for those types, and walks the first half of the outline
 * downhill from points[0] to scatter spikes, rocks or broken icicles. Scattered objects go into
 * additionalObjects, which ShakeSpikes later animates.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class TerrainPiece : MonoBehaviour
{
    void Awake(){
        // Start reads collider.points, and Unity runs Awake before Start, so this cache is filled
        // in time.
        this.collider = GetComponent<PolygonCollider2D>();
    }

    void Update()
    {
        // Returns at once during play, so the mesh is rebuilt only outside play mode, and each
        // rebuild rolls new random depths.
        if(Application.isPlaying){ return; }
        // materials is indexed by the enum's integer value, so it needs an entry for every
        // TerrainType in use.
        GetComponent<MeshRenderer>().material = this.materials[((int)this.type)];
        if(cave){
            this.DrawMeshCave();
        }
        else{
            this.DrawMesh();
        }
    }

    void Start(){
        // Runtime setup runs only while playing, the reverse of Update.
        if(!Application.isPlaying){ return; }
        GetComponent<MeshRenderer>().material = this.materials[(int)this.type];
        if(type==TerrainType.Danger || type==TerrainType.Avalanche){
            GameObject go;
            if(type==TerrainType.Danger){
                go = (GameObject)GameObject.Instantiate(Resources.Load("DangerTable"));
            }
            else{
                go = (GameObject)GameObject.Instantiate(Resources.Load("AvalancheTable"));
            }
            // Picks the middle segment of the outline's first half; the division is already
            // integer before FloorToInt. With 10 points, (5-1)/2 = 2, so the prefab sits between
            // points[2] and points[3].
            int toCamPoint = Mathf.FloorToInt((collider.points.Length/2-1)/2);
            Vector2 p1 = collider.points[toCamPoint];
            Vector2 p2 = collider.points[toCamPoint+1];
            go.transform.parent = this.transform;
            go.transform.localPosition = (Vector3)(p1+p2)/2f + Vector3.forward*0.9f;
            // (-y, x) is the segment direction turned 90 degrees in the xy plane, so the prefab
            // faces along the segment's normal.
            go.transform.LookAt(go.transform.position+new Vector3(-(p1-p2).y,(p1-p2).x,0));
        }
		if(type==TerrainType.Spikes || type==TerrainType.Stone || type==TerrainType.Danger){
			additionalObjects = new List<GameObject>();
			// Step length along the outline: rocks get twice the spacing of spikes and icicles.
			float distance = type == TerrainType.Stone ? 0.4f : 0.2f;
			Vector3 position = collider.points[0];
			int p=0;
			// Walks the first half of the outline; p is bounded so p+1 stays in range.
			while(position.y>collider.points[(collider.points.Length/2)-1].y && p<(collider.points.Length/2)-1){
				Vector3 dir = (collider.points[p+1]-collider.points[p]).normalized;
				position += dir*distance;
				// Passing the segment's end, also on a flat or rising one, moves on to the next
				// segment; overshoot carries onto it, keeping spacing even across corners.
				if(Vector2.Dot((Vector2)position-collider.points[p+1],dir)>=0){
					float d = Vector2.Distance(position,collider.points[p+1]);
					p++;
					dir = (collider.points[p+1]-collider.points[p]).normalized;
					position = (Vector3)collider.points[p] + dir*d;
				}
				// Skips spots within 0.1 of the end height, so nothing spawns right at the bottom.
				if(position.y-0.1f>collider.points[(collider.points.Length/2)-1].y){
					// Integer Random.Range excludes its upper bound, giving 0 to 2, so this passes
					// two times in three; Spikes pieces always spawn.
					if(type==TerrainType.Spikes || Random.Range(0,3)!=1){
						string prefab = cave ? "IceDoubleSpike" : "IceSpike";
						string spike = type==TerrainType.Spikes ? prefab : "IceRock";
						// Each of the three types that reach here has a case, so the switch always
						// overrides the value chosen above.
						switch(type){
							case TerrainType.Spikes:
								spike = prefab;
							break;
							case TerrainType.Stone:
								spike = "IceRock";
							break;
							case TerrainType.Danger:
								spike = "BrokenIcicle";
							break;
						}
						GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(spike));
	                    additionalObjects.Add(go);
	                    go.transform.parent = this.transform;
						go.SetActive(true);
	                    go.transform.localPosition = position + Vector3.forward*Random.Range(-0.85f,0.85f);
						if(type==TerrainType.Spikes){
		                    go.transform.LookAt(go.transform.position+new Vector3(-dir.y,dir.x,0));
							// Needs a grandchild at index 0,0; it is spun about z in caves and
							// about x otherwise.
							Transform collumn = go.transform.GetChild(0).GetChild(0);
							collumn.localEulerAngles += cave ? new Vector3(0,0,Random.Range(-180,180)) : new Vector3(Random.Range(-180,180),0,0);
						}
						else{
		                    go.transform.eulerAngles = new Vector3(Random.Range(-180,180),Random.Range(-180,180),Random.Range(-180,180));
						}
						// Rocks vary from 0.4 to 2.8 times size, spikes and icicles from 0.6 to
						// 1.8.
						float scale = type==TerrainType.Stone ? Random.Range(0.4f,2.8f) : Random.Range(0.6f,1.8f);
						go.transform.localScale = Vector3.one*scale;
	                }
                }
			}
		}
    }

    /// <summary>
    /// Builds four vertices per outline point: two passes over the points, the first at negative z
    /// and the second mirrored to positive z, each position written twice. With n points, point p
    /// sits at 2p and 2p+1 in the first pass and at 2n+2p and 2n+2p+1 in the second.
    /// </summary>
    public void DrawMesh(){
        Vector2[] points = GetComponent<PolygonCollider2D>().points;
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = new Vector3[points.Length*4];
        Vector2[] newUV = new Vector2[vertices.Length];
        newUV[0] = newUV[1] = new Vector2(0.2f,0.8f);
        for(int i=0;i<vertices.Length/2;i++){
            float az = -Random.Range(0.9f,1.8f);
            int point = i<points.Length ? i : i-points.Length;
            Vector2 dB = Vector2.zero;
            // The first, last and two middle outline points, in either pass, get the fixed depth
            // 0.9 instead of a random 0.9 to 1.8.
            if(i==0 || i==points.Length-1 || i==(points.Length/2)-1 || i==(points.Length/2) || i==points.Length || i==(points.Length+points.Length)-1 || i==(points.Length+points.Length/2)-1 || i==points.Length+(points.Length/2)){
                az = -0.9f;
            }
            if(i>=points.Length){
                az = -az;
                dB = new Vector2(-0.15f,0);
            }
            // Second-half outline points sit at z = -4 in both passes, overriding the depths
            // above.
            if(point>=points.Length/2){
                az = -4f;
            }
            vertices[i*2] = new Vector3(points[point].x,points[point].y,az);
            vertices[(i*2)+1] = new Vector3(points[point].x,points[point].y,az);
            // Offset from vertex 0 in x and y only, since the Vector3 is narrowed to Vector2.
            Vector2 dist = vertices[0] - vertices[i*2];
            // The first half of the first pass keeps u at 0.2 and moves v by height: a point 2
            // units below point 0 gets v = 0.8 - 0.3 = 0.5. Other vertices map x and y planarly at
            // 0.15 per unit.
            if(i<points.Length/2){
                newUV[i*2] = new Vector2(newUV[0].x, newUV[0].y - dist.y*0.15f + dB.y);
            }
            else{
                newUV[i*2] = newUV[0] - dist*0.15f + dB;
            }
            newUV[(i*2)+1] = newUV[i*2];
        }
        // Room for 2n-2 face triangles and 2n-2 wall triangles, 3 indices each; secondHalf marks
        // where the wall part starts.
        int[] newTriangles = new int[((vertices.Length/2)-2)*3*2];
        // Face: joins first-pass point i with point n-1-i from the far end of the outline,
        // stitching the outline's first half to its second.
        for (int i = 0; i < (vertices.Length)/4-1; i++)
        {
            newTriangles[i*6] = i*2;
            newTriangles[(i*6)+1] = vertices.Length/2-1-i*2;
            newTriangles[(i*6)+2] = i*2+2;
            newTriangles[(i*6)+3] = i*2+3;
            newTriangles[(i*6)+4] = vertices.Length/2-1-i*2;
            newTriangles[(i*6)+5] = vertices.Length/2-4-i*2;
        }
        int secondHalf = (vertices.Length/2-2)*3;
        // Walls: each quad joins consecutive first-pass points to the same points in the second
        // pass. rest alternates 1, 0, 1, so quad 0 uses copies 1 and 3, quad 1 uses 2 and 4, and
        // quad 2 uses 5 and 7; no two wall quads share a vertex, so RecalculateNormals keeps their
        // normals apart.
        for (int i = 0; i < (vertices.Length)/4-1; i++)
        {
            int rest = i%2 != 0 ? 0 : 1;
            newTriangles[secondHalf+i*6] = i*2+rest;
            newTriangles[secondHalf+i*6+1] = i*2+2+rest;
            newTriangles[secondHalf+i*6+2] = vertices.Length/2+i*2+rest;
            newTriangles[secondHalf+i*6+3] = i*2+2+rest;
            newTriangles[secondHalf+i*6+4] = vertices.Length/2+i*2+2+rest;
            newTriangles[secondHalf+i*6+5] = vertices.Length/2+i*2+rest;
        }
        mesh.vertices = vertices;
        mesh.triangles = newTriangles;
        mesh.uv = newUV;
        // Tangents are computed from the normals and UVs, so normals come first.
        mesh.RecalculateNormals();
        mesh.RecalculateTangents();
    }

    /// <summary>
    /// Same build as DrawMesh, except that second-half outline points sit at z = -54 instead of -4.
    /// </summary>
    public void DrawMeshCave(){
        Vector2[] points = GetComponent<PolygonCollider2D>().points;
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = new Vector3[points.Length*4];
        Vector2[] newUV = new Vector2[vertices.Length];
        newUV[0] = newUV[1] = new Vector2(0.2f,0.8f);
        for(int i=0;i<vertices.Length/2;i++){
            float az = -Random.Range(0.9f,1.8f);
            int point = i<points.Length ? i : i-points.Length;
            Vector2 dB = Vector2.zero;
            if(i==0 || i==points.Length-1 || i==(points.Length/2)-1 || i==(points.Length/2) || i==points.Length || i==(points.Length+points.Length)-1 || i==(points.Length+points.Length/2)-1 || i==points.Length+(points.Length/2)){
                az = -0.9f;
            }
            if(i>=points.Length){
                az = -az;
                dB = new Vector2(-0.15f,0);
            }
            if(point>=points.Length/2){
                az = -54f;
            }
            vertices[i*2] = new Vector3(points[point].x,points[point].y,az);
            vertices[(i*2)+1] = new Vector3(points[point].x,points[point].y,az);
            Vector2 dist = vertices[0] - vertices[i*2];
            if(i<points.Length/2){
                newUV[i*2] = new Vector2(newUV[0].x, newUV[0].y - dist.y*0.15f + dB.y);
            }
            else{
                newUV[i*2] = newUV[0] - dist*0.15f + dB;
            }
            newUV[(i*2)+1] = newUV[i*2];
        }
        int[] newTriangles = new int[((vertices.Length/2)-2)*3*2];
        for (int i = 0; i < (vertices.Length)/4-1; i++)
        {
            newTriangles[i*6] = i*2;
            newTriangles[(i*6)+1] = vertices.Length/2-1-i*2;
            newTriangles[(i*6)+2] = i*2+2;
            newTriangles[(i*6)+3] = i*2+3;
            newTriangles[(i*6)+4] = vertices.Length/2-1-i*2;
            newTriangles[(i*6)+5] = vertices.Length/2-4-i*2;
        }
        int secondHalf = (vertices.Length/2-2)*3;
        for (int i = 0; i < (vertices.Length)/4-1; i++)
        {
            int rest = i%2 != 0 ? 0 : 1;
            newTriangles[secondHalf+i*6] = i*2+rest;
            newTriangles[secondHalf+i*6+1] = i*2+2+rest;
            newTriangles[secondHalf+i*6+2] = vertices.Length/2+i*2+rest;
            newTriangles[secondHalf+i*6+3] = i*2+2+rest;
            newTriangles[secondHalf+i*6+4] = vertices.Length/2+i*2+2+rest;
            newTriangles[secondHalf+i*6+5] = vertices.Length/2+i*2+rest;
        }
        mesh.vertices = vertices;
        mesh.triangles = newTriangles;
        mesh.uv = newUV;
        mesh.RecalculateNormals();
        mesh.RecalculateTangents();
    }

    /// <summary>
    /// Every object scattered in Start needs an Animator with a shake trigger. The table prefab is
    /// not in this list, and pieces that scatter nothing leave it empty.
    /// </summary>
    public void ShakeSpikes(){
        foreach(GameObject go in additionalObjects){
            go.GetComponent<Animator>().SetTrigger("shake");
        }
    }
}

public partial class TerrainPiece
{
    public new PolygonCollider2D collider;
    public Material[] materials;
    public TerrainType type;
    public bool cave;
    /// <summary>
    /// Start swaps in a new list for Spikes, Stone and Danger pieces; other types keep this empty
    /// one.
    /// </summary>
    public List<GameObject> additionalObjects = new List<GameObject>();
    public Gem gem;
}
