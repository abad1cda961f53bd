/*
 * Gives each surface mesh its own copy of a material loaded from Resources. The material is chosen
 * by the parent MarkerScript's objectScript material type, and its alpha comes from
 * surfaceOpacity. The copy leaves the shared asset unchanged, and the object needs a parent with
 * MarkerScript.
 */
using UnityEngine;

[RequireComponent (typeof(MeshCollider))]
[RequireComponent (typeof(MeshFilter))]
[RequireComponent (typeof(MeshRenderer))]
public class SurfaceScript : MonoBehaviour {

	void Start () {
        Material mat;
        if(transform.parent.GetComponent<MarkerScript>().objectScript.materialType == SurfaceObject.materialTypes.standard)mat = Instantiate(Resources.Load("surfaceMaterial",typeof(Material))) as Material;
        else mat = Instantiate(Resources.Load("surfaceAlphaMaterial",typeof(Material))) as Material;
		Color col = mat.color;
		col.a = transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
		mat.color = col;
		gameObject.GetComponent<MeshRenderer>().sharedMaterial=mat;
	}

}
