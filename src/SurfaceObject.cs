using UnityEngine;

/// <summary>
/// A road's surface settings, read by each SurfaceScript through its MarkerScript.
/// </summary>
public class SurfaceObject : MonoBehaviour {

	public enum materialTypes { standard, transparent }

	public materialTypes materialType;
	public float surfaceOpacity = 1f;

}
