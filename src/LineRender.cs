using UnityEngine;

/// <summary>
/// Draws a two-point line between LineStart and LineEnd each frame and pins LineEnd's x to
/// LineStart.
/// </summary>
public class LineRender : MonoBehaviour {
	
	public GameObject LineStart;
	public GameObject LineEnd;
	public LineRenderer Line;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		// Positions are set before LineEnd is moved, so the line drawn lags the x alignment by one
		// frame.
		Line.SetPosition(0, LineStart.transform.position);
		Line.SetPosition(1, LineEnd.transform.position);

		LineEnd.transform.position = new Vector3(LineStart.transform.position.x, LineEnd.transform.position.y,LineEnd.transform.position.z );
	}
}
