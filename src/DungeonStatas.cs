/*
 * Keeps dungeon state in static properties any script can read; Awake resets InitializeOn to false
 * whenever this component loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonStatas : MonoBehaviour
{
    public static bool InitializeOn { get; set; }//初期化されているかを判定する

    public static int DistanceBoss { get; set; }//ボスまでの距離を格納

    public static int CurrentPos { get; set; }//現在位置を格納する

    void Awake()
    {
        InitializeOn = false;
    }
    void Start()
    {
    }

    void Update()
    {
    }
}
