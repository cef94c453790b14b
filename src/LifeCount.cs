using UnityEngine;

public class LifeCount : MonoBehaviour 
{
    public UILabel lifeLabel;
    public UILabel maxLifeLabel;
    /// <summary>
    /// Static so life carries across scenes; LifeTime's refill clamps it to at most maxLife.
    /// </summary>
    public static int life;
    public static int maxLife = 10;  //最大10

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        lifeLabel.text = "" + life;
        maxLifeLabel.text = "" + maxLife;
	}

    void OnDestroy()
    {
        lifeLabel = null;
        maxLifeLabel = null;
    }
}
