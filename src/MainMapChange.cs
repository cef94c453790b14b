/*
 * On scene start, loads one map texture from Resources according to the AreaSelect flags and puts
 * it on map01's material. The checks run in order, so when several flags are true the later check
 * wins, nKokkai over all the others. When no flag is true the material keeps its texture.
 */
using UnityEngine;

public class MainMapChange : MonoBehaviour 
{
    public GameObject map01;

	void Awake () 
    {
        
	}
	
	void Start () 
    {
        if(AreaSelect.nShinbashi == true)
        {
            Texture mapTex01 = Resources.Load("Textures/Map/map01") as Texture;
            map01.renderer.material.mainTexture = mapTex01;

        }
        if(AreaSelect.nKaigishitu == true)
        {
            Texture mapTex02 = Resources.Load("Textures/Map/map02") as Texture;
            map01.renderer.material.mainTexture = mapTex02;
        }
        if(AreaSelect.nKabunushi == true)
        {
            Texture mapTex03 = Resources.Load("Textures/Map/map03") as Texture;
            map01.renderer.material.mainTexture = mapTex03;
        }
        if(AreaSelect.nKokkai == true)
        {
            Texture mapTex04 = Resources.Load("Textures/Map/map04") as Texture;
            map01.renderer.material.mainTexture = mapTex04;
        }
	}

    void Destroy()
    {
        map01 = null;
    }

}
