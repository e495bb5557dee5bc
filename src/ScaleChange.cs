/*
 * Shrinks the listed objects to fit screens smaller than a reference view: Awake compares the
 * camera's top-right world corner with fixed reference extents and sets each target's localScale
 * to that ratio.
 */
using UnityEngine;

public class ScaleChange : MonoBehaviour
{
    private Vector2 originScreenVector = new Vector2(originScreenX, originScreenY);//元画面の値の構造体を獲得
    private const float originScreenX = 7.5f;//元画面のワールド座標のＸ(16:9)
    private const float originScreenY = 4.18f;//元画面のワールド座標のＹ(16:9)
    public GameObject[] scaleChangeTarget;//大きさを変更する対象のオブジェクト


    void Awake()
    {
        Vector2 newScreenVector = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));//新しい画面のワールド座標を獲得
        float scaleX = newScreenVector.x / originScreenX;
        float scaleY = newScreenVector.y / originScreenY;
        //新しい画面のワールド座標/元画面のワールド座標で、画面の比率を出力
        if (scaleX > 1)
        {
            // Ratios are capped at 1, so targets shrink but never grow: x 6.0 gives 0.8, x 9.0
            // stays 1.
            scaleX = 1;
        }
        if (scaleY > 1)
        {
            scaleY = 1;
        }
        Vector2 scaleVector = new Vector2(scaleX, scaleY);
        //大きさを変更する対象のオブジェクトを変更
        foreach (var targetObj in scaleChangeTarget)
        {
            targetObj.transform.localScale = scaleVector;
        }

    }
    void Update()
    {
    }

}
