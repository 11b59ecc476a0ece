using UnityEngine;

public class verevka : MonoBehaviour

{
	LineRenderer lineRenderer;

	// Use this for initialization
	void Start()
	{
		lineRenderer = gameObject.GetComponent<LineRenderer>();
	}

	// Update is called once per frame
	void Update()
	{
		lineRenderer.SetPosition(0, cube1.position);
		lineRenderer.SetPosition(1, cube2.position);
	}


	public Transform cube1;
	public Transform cube2;
}
