/*
 * Once in Start, copies sortingLayerName and sortingOrder onto the MeshRenderer of the assigned
 * TextMesh. With no TextMesh or renderer nothing changes, and later edits to these fields are not
 * applied.
 */
using UnityEngine;

public class TextMeshScript : MonoBehaviour {

	public TextMesh textMesh;
	public string sortingLayerName = "Default";
	public int sortingOrder;

	private MeshRenderer textMeshRenderer;
	// Use this for initialization
	void Start () 
	{
		if (textMesh)
		{
			textMeshRenderer = textMesh.GetComponent<MeshRenderer> ();
		}
		SortTextMeshToDisplay ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SortTextMeshToDisplay ()
	{
		if (textMeshRenderer) 
		{
			textMeshRenderer.sortingLayerName = sortingLayerName;
			textMeshRenderer.sortingOrder = sortingOrder;
		}
	}
}
