using UnityEngine;

/// <summary>
/// Scales this object in Awake to the world point of the top-right corner of the "Camera" object's
/// viewport, replacing only the axes whose flags are set.
/// </summary>
public class ChangeResolusionModelToWindowFullSize : MonoBehaviour
{
    public bool change_width;
    public bool change_height;
    void Awake()
    {
        var mainCamera = GameObject.Find("Camera").GetComponent<Camera>();
        Vector2 res = mainCamera.ViewportToWorldPoint(new Vector2(1, 1));
        Debug.Log(res);
        var myTransform = this.transform;
        // An unset flag keeps the current local scale for that axis.
        res.x = !change_width ? myTransform.localScale.x : res.x;
        res.y = !change_height ? myTransform.localScale.y : res.y;
        this.transform.localScale = res;
    }
}
