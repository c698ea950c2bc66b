using UnityEngine;

public class SpriteMatcher : MonoBehaviour {

	// the MeshRenderer of the parent
	[SerializeField]
	private MeshRenderer parentMeshFilter;

	// the SpriteRenderer attached to this gameobject
	[SerializeField]
	private SpriteRenderer mySpriteRD;

	// Use this for initialization
	void Awake ()
	{
		// Overwrites any references assigned in the inspector.
		parentMeshFilter = GetComponentInParent<MeshRenderer>();
		mySpriteRD = GetComponent<SpriteRenderer>();
	}

	void Start()
	{
		scale();
	}
	
	/// <summary>
	/// Sprite width takes the parent mesh's bounds height (y); sprite height is kept.
	/// </summary>
	void scale () 
	{
		mySpriteRD.size = new Vector2(parentMeshFilter.bounds.size.y, mySpriteRD.size.y);
	}
}
