/*
 * Renders a ribbon trail behind the circle object as a mesh of vertex pairs. Start builds the
 * fixed triangle indices once; each LateUpdate shifts the pairs toward the tail, narrows the older
 * ones, adds a head pair when the circle moved and rebuilds the mesh.
 */
using UnityEngine;

public partial class Trace : MonoBehaviour {
	public void Start() {
		draw = true;

		GetComponent<MeshRenderer>().enabled = true;


		thinningCoef = -0.06f;

		vertices = new Vector3[verticesCount];
		uvs = new Vector2[verticesCount];
		// Each two adjacent pairs form a quad of two triangles; 40 vertices give 19 quads and 114
		// indices.
		triangles = new int[(verticesCount / 2 - 1) * 6];

		for (int i = 0; i < verticesCount / 2 - 1; i++) {
			triangles[i*6] = i*2;
			triangles[i*6 + 1] = i*2 + 1;
			triangles[i*6 + 2] = i*2 + 3;
			triangles[i*6 + 3] = i*2;
			triangles[i*6 + 4] = i*2 + 3;
			triangles[i*6 + 5] = i*2 + 2;
		}

		for (int i = 0; i < verticesCount; i += 2) {
			uvs[i] = new Vector2(1f, i/(float)verticesCount);
			uvs[i+1] = new Vector2(0f, i/(float)verticesCount);
		}
	}

	void LateUpdate () {
		var mesh = GetComponent<MeshFilter>().mesh;

		if (circle) { // else ball has been released
			circlePos = circle.transform.position;
		}

		frameCounter += 1;

		mesh.Clear();
		int count = 0;
		Vector3 avg;
		// Runs from the tail so each pair copies its predecessor before that one is overwritten.
		for (int i = verticesCount-1; i >= 2; i -= 2) {
			if (vertices[i] != vertices[i-2]) {
				count += 1;
				vertices[i] = vertices[i - 2];
				vertices[i - 1] = vertices[i - 3];
			}

			avg = (vertices[i] + vertices[i - 1]) / 2;

			// A zero vertex marks an unfilled slot, which is seeded with the circle position
			// rather than narrowed.
			if (vertices[i] == Vector3.zero) {
				vertices[i] = vertices[i - 1] = circlePos;
			} else {
				thinningCoef = 0.2f;

				vertices[i] = new Vector3(
					vertices[i].x + (avg.x - vertices[i].x)*thinningCoef, 
					vertices[i].y + (avg.y - vertices[i].y)*thinningCoef, 
					zPos);
			}
		}

		bool posChanged = Vector3.Distance(prevCirclePos, circlePos) > 0.01f;
		if (!circle || posChanged  || circle.GetComponent<Rigidbody2D>().isKinematic) {
			if (draw) {
				thinningCoef *= 0.96f;

				float widthCoef = 0.8f;
				// Perpendicular to this frame's motion: moving along +x gives n = (0, 1), so
				// vertex 1 sits 0.8 below the centre.
				Vector3 n = new Vector3(-(circlePos - prevCirclePos).y, ((circlePos - prevCirclePos)).x).normalized;
				vertices[0] = new Vector3(circlePos.x, circlePos.y, zPos);
				vertices[1] = new Vector3(circlePos.x - n.x * widthCoef, circlePos.y - n.y * widthCoef, zPos);


				for (int i = 0; i < verticesCount; i += 2) {
					// V runs 0 to 1 over the pairs that moved this frame (at least one). With count
					// 4, pair 2 gets 0.5 and later pairs are held at 1.
					float first = 1.0f/Mathf.Max(count, 1) * i/2.0f;
					if (first > 1.0f) {
						first = 1.0f;
					}

					uvs[i] = new Vector2(1f, first);
					uvs[i+1] = new Vector2(0f, first);
				}
			}

			// Updated only here, so movements under 0.01 accumulate until they cross the
			// threshold.
			prevCirclePos = circlePos;
		}

		mesh.vertices = vertices;
		mesh.uv = uvs;
		mesh.triangles = triangles;
	}

	public void FadeIn() {
		// Fades alpha from 0 to 1 over 1.5 seconds; the tween is tied to the circle's object.
		LeanTween.value (circle.gameObject, 0f, 1f, 1.5f).setOnUpdate ((float val) => {
			GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, val);
		});
	}

	public void FadeOut() {
		LeanTween.value (circle.gameObject, 1f, 0f, 0.7f).setOnUpdate ((float val) => {
			GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, val);
		});
	}
}

public partial class Trace
{
	public bool draw;
	public int verticesCount = 40;
	public GameObject circle;
	public float zPos;
	Vector3[] vertices;
	Vector2[] uvs;
	int[] triangles;
	float thinningCoef;
	Vector3 circlePos, prevCirclePos;
	int frameCounter;
}
