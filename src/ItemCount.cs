/*
 * Keeps the static makie and kaihukuyaku counts that other scenes share, and writes kaihukuyaku
 * and its cap to labels every frame. UseKaihuku spends one kaihukuyaku, fills LifeCount.life to
 * LifeCount.maxLife and zeroes LifeTime.sabunTime; it does nothing at zero.
 */
using UnityEngine;

public class ItemCount : MonoBehaviour {

    public UILabel makieLabel;
    public UILabel healItemLabel;
    public UILabel maxHealItemLabel;

    public static int makie;
    public static int kaihukuyaku;

    public int makieShoki;
    public int maxKaihukuyaku = 99;

    public bool makieCheck;

	// Use this for initialization
	void Start () 
    {
        //最初のまきえ札の所持数をメモっておく
        makieShoki = makie;
	}
	
	// Update is called once per frame
	void Update () 
    {
        healItemLabel.text = "" + kaihukuyaku;
        maxHealItemLabel.text = "" + maxKaihukuyaku;
	}

    void MakieCount()
    {
    }

    void UseKaihuku()
    {
        if(kaihukuyaku > 0)
        {
           //回復薬使用の効果音再生
            SoundManager.Instance.PlaySE(SE_TYPE.ITEM_USE);

            DebugUtils.Log("kaihukuUSE");
            kaihukuyaku -= 1;

            //回復薬で体力を回復したらsabunTimeをゼロに戻して、回復時間をリセットさせる
            LifeTime.sabunTime = 0.0f;
            LifeCount.life = LifeCount.maxLife;
        }
    }

    void ItemCountReset()
    {
        // Puts makie back to the value copied in Start, which undoes any change made to it since
        // this component started.
        makie = makieShoki;
    }
}
