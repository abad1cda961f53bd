using UnityEngine;

/// <summary>
/// Sits on the parent of a road's surfaces and points them to the road's settings.
/// </summary>
public class MarkerScript : MonoBehaviour {

	public SurfaceObject objectScript;

}
