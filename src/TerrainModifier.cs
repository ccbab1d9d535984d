using UnityEngine;

/// <summary>
/// Raises the terrain it sits beside under a given object.
/// </summary>
public class TerrainModifier : MonoBehaviour {

	/// <summary>
	/// Raises the heightmap point nearest the object's position by amount world units.
	/// </summary>
	public void incrementHeightWithGameObject (float amount, GameObject target) {
		TerrainData data = gameObject.GetComponent<Terrain> ().terrainData;
		Vector3 local = target.transform.position - transform.position;
		int x = Mathf.RoundToInt (local.x / data.size.x * (data.heightmapResolution - 1));
		int z = Mathf.RoundToInt (local.z / data.size.z * (data.heightmapResolution - 1));
		float[,] heights = data.GetHeights (x, z, 1, 1);
		heights [0, 0] += amount / data.size.y;
		data.SetHeights (x, z, heights);
	}
}
