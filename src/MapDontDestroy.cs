/*
 * Keeps the first instance alive across scene loads and destroys any later copy, using the static
 * mapCreated flag.
 */
using UnityEngine;

public class MapDontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(mapCreated == false)
		{
			DontDestroyOnLoad(this.gameObject);
			mapCreated = true;
		}
		else
		{
			DestroyObject(this.gameObject);
		}

	}

	static bool mapCreated = false;
}
