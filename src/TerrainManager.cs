/*
 * Builds a climbing chain of terrain pieces. Start takes the scene's own pieces, then packet
 * prefabs are instantiated (all at once in level mode, otherwise on demand in Update) and unpacked
 * by AddTerrainPacket into AddTerrainPiece. AddTerrainPiece snaps each piece onto the last entry
 * of terrainSegments, stitches their colliders and swaps placeholder children for real prefabs. It
 * then draws the mesh and adds random trees, rocks, bones, at most one letter and score marks. The
 * ManageTerrain coroutine sweeps every ten seconds and destroys pieces that have fallen far below
 * the camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class TerrainManager : MonoBehaviour
{
	private void Awake()
	{
		terrainSegments = new List<TerrainPiece>();

		// Process letter on terrain
		if (prefabLetter != null) {
			// Elapsed time since the stored lastWordTime; a letter can be scheduled only when at
			// least a whole day has passed.
			TimeSpan diffInDays = DateTime.Now - DateTime.FromFileTime(ObscuredPrefs.GetLong("lastWordTime"));
			if (diffInDays.TotalDays >= 1) {
				if (ObscuredPrefs.GetBool("levelMode")) {
					// Level mode schedules a letter only on levels divisible by 3 (3, 6, 9; level
					// 0 also passes).
					if (ObscuredPrefs.GetInt("level") % 3 == 0) {
						// The integer Range excludes its upper bound, so letterPos is 30 to 49; it
						// is later compared with piece heights in world y.
						letterPos = UnityEngine.Random.Range(30, 50);

					}
				}
				else {
					// Endless mode picks a height of 20 to 99 when letterUnlocked is 0, otherwise
					// 100 to 199; if no branch runs, letterPos stays 0 and no letter is placed.
					letterPos = ObscuredPrefs.GetInt("letterUnlocked") == 0 ? UnityEngine.Random.Range(20, 100) : UnityEngine.Random.Range(100, 200);
				}
			}
		}
	}

	private void OnEnable()
	{
		// Started by name so that the string-based StopCoroutine in OnDisable and GameOver can
		// stop it.
		StartCoroutine("ManageTerrain");
	}

	private void OnDisable()
	{
		StopCoroutine("ManageTerrain");
	}

	public void AddTerrainPacket(GameObject packet)
	{
		// Each pass must take child 0 out of the packet or the loop cannot end: pieces leave when
		// AddTerrainPiece reparents them, and other children leave through SetParent below.
		while (packet.transform.childCount > 0)
		{
			TerrainPiece piece = packet.transform.GetChild(0).GetComponent<TerrainPiece>();

			if(piece != null)
			{
				AddTerrainPiece(piece);
			}
			else
			{
				Transform garbage = packet.transform.GetChild(0);
				// Destroy is deferred to the end of the frame, so the child is detached first to
				// drop childCount right away.
				garbage.SetParent(this.transform.parent);
				Destroy(garbage.gameObject);
			}
		}

		// By now the packet has no children, and only its empty root is destroyed.
		Destroy(packet);
	}

	public void AddTerrainPiece(TerrainPiece piece)
	{
		// The first piece keeps its own position and gets no collider stitching.
		if(terrainSegments.Count > 0)
		{
			TerrainPiece prevPiece = terrainSegments[terrainSegments.Count - 1];
			// Moves the piece so its bottom point lands on the previous piece's top point; the
			// pair is computed by GetPieceOffset.
			piece.transform.position = piece.transform.position + (Vector3)GetPieceOffset(piece, prevPiece);
			piece.transform.parent = prevPiece.transform.parent;

			var points = piece.collider.points;

			// Overwrites the middle point (index Length/2, for example 4 of 8) with the previous
			// piece's last point, converted from that piece's local space into this one's, so the
			// two outlines share a vertex.
			points [Mathf.FloorToInt (points.Length / 2)] = piece.collider.transform.InverseTransformPoint (prevPiece.transform.TransformPoint (prevPiece.collider.points[prevPiece.collider.points.Length - 1]));

			// The edited array only takes effect once it is assigned back through the setter.
			piece.collider.points = points;
		}

		terrainSegments.Add(piece);
		// World-space midpoint between the top point (index 0) and the bottom point (index
		// Length/2-1); it anchors the decorations and the x of the score marks.
		Vector3 gemPoint = piece.transform.TransformPoint ((piece.collider.points [0] + piece.collider.points [piece.collider.points.Length / 2 - 1]) / 2);
		Gem piecegem = piece.GetComponentInChildren<Gem> ();

		if (piecegem != null) {
			// Far-away sentinels, so the first qualifying collider point always counts as nearer.
			Vector2 pos1 = Vector2.one * 999;
			Vector2 pos2 = Vector2.one * 999;

			Gem oldgem = piecegem;
			// The placeholder gem is swapped for prefabGem at the same spot and under the same
			// parent.
			piecegem = Instantiate(prefabGem, oldgem.transform.position, Quaternion.identity, oldgem.transform.parent).GetComponent<Gem>();
			Destroy (oldgem.gameObject);

			// Finds the nearest collider point below the gem and the nearest point above it.
			foreach (var point in piece.GetComponent<PolygonCollider2D>().points) {
				if (point.y < piecegem.transform.localPosition.y && Vector2.Distance (point, piecegem.transform.localPosition) < Vector2.Distance (piecegem.transform.localPosition, pos1))
					pos1 = point;
				if (point.y > piecegem.transform.localPosition.y && Vector2.Distance (point, piecegem.transform.localPosition) < Vector2.Distance (piecegem.transform.localPosition, pos2))
					pos2 = point;
			}

			piecegem.transform.localPosition = (pos1+pos2) / 2;

			var dir = pos2 - pos1;
			// Aligns the gem with the segment between those two points; 180/3.14159 converts
			// radians to degrees, so (0,0)→(1,1) gives 45.
			piecegem.transform.eulerAngles += new Vector3 (0, 0, Mathf.Atan2 (dir.y, dir.x) * 180 / 3.14159f);

			piece.gem = piecegem;
		}

		if(piece.cave)
		{
			piece.DrawMeshCave();
		}
		else
		{
			// Non-cave pieces swap a placeholder Cave child for prefabCave before drawing.
			Cave cave = piece.GetComponentInChildren<Cave>();
			if(cave != null)
			{
				Instantiate(prefabCave, cave.transform.position, cave.transform.rotation, cave.transform.parent);
				Destroy(cave.gameObject);
			}

			piece.DrawMesh();
		}

		// The placeholder start flag is always removed; only level mode replaces it with a flag
		// showing the level number.
		StartFlag startflag = piece.GetComponentInChildren<StartFlag>();
		if (startflag != null) {
			if (ObscuredPrefs.GetBool ("levelMode")) {
				GameObject newstartflag = (GameObject)Instantiate (Resources.Load ("StartFlag"), startflag.transform.position, startflag.transform.rotation, startflag.transform.parent);
				newstartflag.GetComponentInChildren<TextMesh> ().text = "" + ObscuredPrefs.GetInt ("level");
			}
			Destroy (startflag.gameObject);
		}

		if (ObscuredPrefs.GetBool ("levelMode")) {
			FinishFlag finishflag = piece.GetComponentInChildren<FinishFlag> ();
			if (finishflag != null) {
				// With config_pandas a PandaCage takes the finish flag's place; otherwise a
				// FinishFlag labelled with the next level, or left unlabelled at maxLevel.
				string prefabname = ObscuredPrefs.GetBool ("config_pandas") ? "PandaCage" : "FinishFlag";
				GameObject newfinishflag = (GameObject)Instantiate (Resources.Load (prefabname), finishflag.transform.position, finishflag.transform.rotation, finishflag.transform.parent);
				finishflag.gameObject.SetActive (false);
				newfinishflag.transform.position = new Vector3 (newfinishflag.transform.position.x, newfinishflag.transform.position.y, 0.8f);
				Destroy (finishflag.gameObject);
				if (!ObscuredPrefs.GetBool ("config_pandas")) {
					if (ObscuredPrefs.GetInt ("level") < GlobalManager.maxLevel)
						newfinishflag.GetComponentInChildren<TextMesh> ().text = "" + (ObscuredPrefs.GetInt ("level") + 1);
					else
						Destroy (newfinishflag.GetComponentInChildren<TextMesh> ().gameObject);
				}
			}
			else
			{
				// Pieces may arrive inactive (Start collects inactive ones too), so they are
				// switched on here.
				piece.gameObject.SetActive(true);
			}
		}
		else
		{
			piece.gameObject.SetActive(true);
		}

		// Only from the third piece on; the first two stay bare.
		if(terrainSegments.Count > 2)
		{
			if(piece.cave)
			{
				if(treeChance > UnityEngine.Random.Range(0f, 1f))
				{
					GameObject prefab;
					prefab = UnityEngine.Random.Range(0,2) == 1 ?  prefabTree : prefabRock;

					prefab = prefabTree;
					// k sets the depth offset along z, and its sign also decides the tree's lean
					// and scale range below.
					float k = UnityEngine.Random.Range(0,2) == 1 ? (-3.8f) : (1.1f);
					float multiplier = (k>0) ? (UnityEngine.Random.Range(0.1f, 0.3f)) : (UnityEngine.Random.Range(1.05f, 1.1f));
					Vector3 position = gemPoint + Vector3.forward * k + Vector3.right * multiplier + Vector3.up * UnityEngine.Random.Range(-1.6f, 1.6f);
					GameObject clone = Instantiate(prefab);
					clone.transform.position = position;
					// Top-minus-bottom edge in local space; (-y, x) below is its perpendicular.
					Vector3 dir = piece.collider.points[0]-piece.collider.points[piece.collider.points.Length/2-1];
					if(prefab == prefabTree)
					{
						// k/|k| is just ±1, so the z part of the look direction takes k's sign.
						dir = (k>0) ?  (new Vector3(-dir.y+UnityEngine.Random.Range(-1f,1f), dir.x+UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(0.7f, 1.5f)*k/Mathf.Abs(k))) : (new Vector3(-dir.y, dir.x, UnityEngine.Random.Range(0.7f, 1.1f)*k/Mathf.Abs(k)));
						clone.transform.LookAt(position+dir);
						clone.transform.GetChild(0).localEulerAngles = Vector3.forward * UnityEngine.Random.Range(-180, 180);
						clone.transform.localScale = (k<0) ? (Vector3.one * UnityEngine.Random.Range(0.8f, 0.98f)) : (Vector3.one * UnityEngine.Random.Range(0.7f, 1.4f));
						clone.transform.GetChild(0).localEulerAngles =  new Vector3(0, 0, UnityEngine.Random.Range(-180, 180));
						if (k>0)
							clone.transform.GetChild(0).localScale += Vector3.forward * 0.5f;
					}
					else
					{
						clone.transform.position =  gemPoint + Vector3.forward * (0.4f-Mathf.Abs(k)) + Vector3.right * UnityEngine.Random.Range(1.7f, 2.2f) + Vector3.up * UnityEngine.Random.Range(-1.6f, 1.6f);
						clone.transform.eulerAngles = new Vector3(UnityEngine.Random.Range(-180,180), UnityEngine.Random.Range(-180,180), UnityEngine.Random.Range(-180,180));
						clone.transform.localScale = Vector3.one * UnityEngine.Random.Range(0.4f, 0.8f);
					}

					clone.transform.parent = piece.transform;
				}
			}
			else
			{
				if(treeChance > UnityEngine.Random.Range(0f, 1f))
				{
					GameObject prefab;
					prefab = UnityEngine.Random.Range(0,2) == 1 ?  prefabTree : prefabRock;
					// Open ground uses a symmetric depth of ±1.1.
					float k = UnityEngine.Random.Range(0,2) == 1 ? (-1.1f) : (1.1f);
					Vector3 position = gemPoint + Vector3.forward * k + Vector3.right * UnityEngine.Random.Range(1.1f, 1.6f) + Vector3.up * UnityEngine.Random.Range(-1.6f, 1.6f);
					GameObject clone = Instantiate(prefab);
					clone.transform.position = position;
					Vector3 dir = piece.collider.points[0]-piece.collider.points[piece.collider.points.Length/2-1];
					if(prefab == prefabTree)
					{
						dir = new Vector3(-dir.y, dir.x + 9, UnityEngine.Random.Range(7.7f, 9.9f)*k);
						clone.transform.LookAt(position+dir);
						clone.transform.GetChild(0).localEulerAngles = Vector3.forward * UnityEngine.Random.Range(-180, 180);
						clone.transform.localScale = (k<0) ? (Vector3.one * UnityEngine.Random.Range(0.3f, 0.9f)) : (Vector3.one * UnityEngine.Random.Range(0.7f, 1.4f));
					}
					else
					{
						clone.transform.position =  gemPoint + Vector3.forward * (0.4f-Mathf.Abs(k)) + Vector3.right * UnityEngine.Random.Range(1.7f, 2.2f) + Vector3.up * UnityEngine.Random.Range(-1.6f, 1.6f);
						clone.transform.eulerAngles = new Vector3(UnityEngine.Random.Range(-180,180), UnityEngine.Random.Range(-180,180), UnityEngine.Random.Range(-180,180));
						clone.transform.localScale = Vector3.one * UnityEngine.Random.Range(0.4f, 0.8f);
					}

					clone.transform.parent = piece.transform;
				}

				// Runs only while a letter is pending; both letterPos and prefabLetter are cleared
				// once it is placed.
				if(prefabLetter != null && letterPos > 0)
				{
					// The first Plain or Stone piece above the scheduled height gets the letter.
					if (letterPos < piece.transform.position.y)
					{
						if (piece.type == TerrainType.Plain || piece.type == TerrainType.Stone)
						{
							Debug.Log ("PLACE LETTER, pos = " + piece.transform.position.y + ", letter = " + GlobalManager.GetInstance ().words [ObscuredPrefs.GetInt ("wordUnlocked")] [ObscuredPrefs.GetInt ("letterUnlocked")]);

							var dir = piece.collider.points[0] - piece.collider.points[1];

							Vector2 normal = dir.normalized;
							// Rotates the edge direction 90° counterclockwise to get a normal; the
							// letter sits 0.6 out along it.
							normal = new Vector2(-normal.y, normal.x);
							Vector3 position = piece.transform.TransformPoint ((piece.collider.points [0] + piece.collider.points [1]) / 2) + (Vector3)normal * 0.6f;

							// Subtracting 90 makes the letter's up axis follow the normal: an edge
							// direction of (1,0) gives normal (0,1), angle 90, rotation 0.
							Vector3 rotation = new Vector3 (0, 0, Mathf.Atan2 (normal.y, normal.x) * 180 / 3.14159f - 90);
							GameObject letter = Instantiate (prefabLetter, position, Quaternion.Euler (rotation), piece.transform);
							letter.GetComponentInChildren<TextMesh> ().text = "" + GlobalManager.GetInstance ().words [ObscuredPrefs.GetInt ("wordUnlocked")] [ObscuredPrefs.GetInt ("letterUnlocked")];
							letterPos = 0;
							prefabLetter = null;
						}
					}
				}

			}

			float bonesrand = UnityEngine.Random.Range(0f, 1f);
			// Bones appear only on Spikes pieces, with chance bonesChance.
			if (piece.type == TerrainType.Spikes && bonesChance > bonesrand) {
				float offset = -0.5f;
				var bones = Instantiate(prefabBones);
				bones.transform.parent = piece.transform;
				var bonesCollider = piece.GetComponent<PolygonCollider2D> ();
				// Picks an edge from the first half of the outline: with 10 points, index is 1 to
				// 3 and the edge runs from index-1 to index.
				int index = UnityEngine.Random.Range (1, bonesCollider.points.Length / 2 - 1);
				var pointA = bonesCollider.points [index];
				var pointB = bonesCollider.points [index-1];
				bones.transform.localPosition = (Vector3)(pointA + pointB) / 2 + Vector3.back * 0.4f;
				var edge = pointB - pointA;
				bones.transform.eulerAngles += new Vector3 (0, 0, Mathf.Atan2 (edge.y, edge.x) * 180 / 3.14159f);
				bones.transform.GetChild (0).localEulerAngles = new Vector3 (0, UnityEngine.Random.Range (-180, 180), UnityEngine.Random.Range (-28, 28));
			}
		}

		// Each mark is placed at most once per manager, on the piece whose vertical span holds
		// that score, so scores are read as heights; for example best 57 lands on a piece spanning
		// 50 to 60, at y 57.
		if (prefabScoreMark) {
			Vector3 topPoint;
			Vector3 bottomPoint;

			topPoint = piece.transform.TransformPoint (piece.collider.points [0]);
			bottomPoint = piece.transform.TransformPoint (piece.collider.points [piece.collider.points.Length / 2 - 1]);
			if (!placedBest) {
				var bestScore = ObscuredPrefs.GetInt ("bestScore");
				if (bestScore > 0) {
					if (bestScore > bottomPoint.y && bestScore < topPoint.y) {
						placedBest = true;
						GameObject placeScoreObj = GameObject.Instantiate (prefabScoreMark, new Vector3 (gemPoint.x+0.5f, bestScore, 0.7f), Quaternion.identity, piece.transform);
						placeScoreObj.GetComponentInChildren<TextMesh> ().text = "Best: " + bestScore;
						placeScoreObj.GetComponentInChildren<MeshRenderer> ().material.color = new Color (0.5f, 0.99f, 0.64f);
						placeScoreObj.GetComponentInChildren<TextMesh> ().color = new Color (0.5f, 0.99f, 0.64f);
					}
				}
			}
				
			// The last score is marked only when it differs from the best and a best exists.
			if (!placedLast && ObscuredPrefs.GetInt ("lastScore") != ObscuredPrefs.GetInt ("bestScore") && ObscuredPrefs.GetInt ("bestScore") > 0) {
				var lastScore = ObscuredPrefs.GetInt ("lastScore");
				if (lastScore > bottomPoint.y && lastScore < topPoint.y) {
					placedLast = true;
					GameObject placeScoreObj = GameObject.Instantiate (prefabScoreMark, new Vector3 (gemPoint.x+0.5f, lastScore, 0.7f), Quaternion.identity, piece.transform);
					placeScoreObj.GetComponentInChildren<TextMesh> ().text = "Last: " + lastScore;
				}
			}

			if (!placedAverage && ObscuredPrefs.GetInt ("gamesPlayedScore") > 0) {
				// Integer division truncates: a total of 250 over 3 games gives 83.
				var averageScore = ObscuredPrefs.GetInt ("totalScore") / ObscuredPrefs.GetInt ("gamesPlayedScore");
				// Skipped when it would repeat the last or best mark.
				if (averageScore > 0 && averageScore != ObscuredPrefs.GetInt ("lastScore") && averageScore != ObscuredPrefs.GetInt ("bestScore")) {
					if (averageScore > bottomPoint.y && averageScore < topPoint.y) {
						placedAverage = true;
						GameObject placeScoreObj = GameObject.Instantiate (prefabScoreMark, new Vector3 (gemPoint.x+0.5f, averageScore, 0.7f), Quaternion.identity, piece.transform);
						placeScoreObj.GetComponentInChildren<TextMesh> ().text = "Average: " + averageScore;
						placeScoreObj.GetComponentInChildren<MeshRenderer> ().material.color = new Color (0.19f, 0.95f, 1.0f);
						placeScoreObj.GetComponentInChildren<TextMesh> ().color = new Color (0.19f, 0.95f, 1.0f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Vector from this piece's bottom point to the target's top point, both in world space.
	/// </summary>
	private Vector2 GetPieceOffset(TerrainPiece piece, TerrainPiece targetPiece)
	{
		Vector2 pos1 = targetPiece.transform.TransformPoint(targetPiece.collider.points[0]);
		Vector2 pos2 = piece.transform.TransformPoint(piece.collider.points[piece.collider.points.Length/2-1]);

		return (pos1-pos2);
	}

	IEnumerator ManageTerrain()
	{
		while (true) {
			// Sweeps every ten seconds rather than every frame.
			yield return new WaitForSeconds (10);
			foreach (var item in terrainSegments) {
				// The cut is 2.5 orthographic sizes below the camera centre: camera y 100 with
				// size 5 removes pieces below 87.5.
				if (item != null && item.transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize * 2.5f) {
					// The entry stays in terrainSegments and reads as null from then on.
					Destroy (item.gameObject);
				}
			}
		}
	}

	private void GameOver()
	{
		// Stops the sweep, so pieces that already exist are kept from then on.
		StopCoroutine("ManageTerrain");
	}
}

public partial class TerrainManager
{
	/// <summary>
	/// Pieces in the order they were attached; the last entry is the top that new pieces snap onto.
	/// </summary>
	List<TerrainPiece> terrainSegments;
	public GameObject prefabLetter, prefabGem, prefabCave, prefabTree, prefabRock, prefabBones, prefabScoreMark;
	public float treeChance = 0.5f, bonesChance = 0.3f;
	/// <summary>
	/// Target height for the letter; 0 means none is pending.
	/// </summary>
	int letterPos;
	/// <summary>
	/// One flag per score mark, so each mark appears only once.
	/// </summary>
	bool placedBest, placedLast, placedAverage;
}

public partial class TerrainManager
{
	/// <summary>
	/// Prefabs fed in order, wrapping around outside level mode.
	/// </summary>
	public GameObject[] packets;
	/// <summary>
	/// Count of packets instantiated so far, and so the index of the next one.
	/// </summary>
	int packetsFed;

	/// <summary>
	/// The scene's own pieces under this object start the terrain; packets join on top of them,
	/// in level mode all at once, as the level is finite.
	/// </summary>
	private void Start()
	{
		// Scene pieces are attached first, and the true argument includes inactive ones.
		foreach (var piece in GetComponentsInChildren<TerrainPiece>(true))
			AddTerrainPiece(piece);
		while (ObscuredPrefs.GetBool("levelMode") && packetsFed < packets.Length)
			AddTerrainPacket(Instantiate(packets[packetsFed++]));
	}

	/// <summary>
	/// Feeds packets in order while the last piece is less than a screen above the camera (level
	/// mode has laid them all in Start).
	/// </summary>
	private void Update()
	{
		// One full orthographic size above the top edge of the view.
		float screenTop = Camera.main.transform.position.y + Camera.main.orthographicSize * 2;
		// May add several packets in one frame, until the top piece passes screenTop; it does
		// nothing while the list is empty.
		while (packets.Length > 0 && terrainSegments.Count > 0 && terrainSegments[terrainSegments.Count - 1].transform.position.y < screenTop
			&& !(ObscuredPrefs.GetBool("levelMode") && packetsFed >= packets.Length))
		{
			// The modulo cycles the packets: with 3 packets, packetsFed 4 uses index 1.
			AddTerrainPacket(Instantiate(packets[packetsFed++ % packets.Length]));
		}
	}
}
