using UnityEngine;
using UnityEngine.UI;
 
/// <summary>
/// Stat panel for the item-list screen: first shows the slot's current item, then whichever list
/// item is clicked.
/// </summary>
public class MenuAssetCControllScript : MonoBehaviour 
{
    // アニメーション中かどうか
    private bool animationOn;
    public bool AnimationOn
    {
        get {return animationOn;}
    }
    public void SetAnimationOn(bool flag)
    {
        animationOn = flag;
    }

    // パラメータ表示
    public Text rawLeftParams;
    public Text rawRightParams;
    public Text rawSkillParam;
    
    void Awake()
    {
        animationOn = true;
    }

    void Start()
    {
        // Cleared first so an empty slot, which returns early below, leaves the panel blank.
        rawLeftParams.text = string.Empty;
        rawRightParams.text = string.Empty;
        rawSkillParam.text = string.Empty;

        // 今編集してる画面がメイン画面だったら
        Asset cloneAsset = new Asset();
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            cloneAsset = PlayerStatas.mainAsset;
        }
        // 今編集してる画面がサブ画面だったら
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            cloneAsset = PlayerStatas.subAsset;
        }

        System.Func<Phantom> f_A = () => {return cloneAsset.high;};
        System.Func<Phantom> f_B = () => {return cloneAsset.middle;};
        System.Func<Phantom> f_C = () => {return cloneAsset.low;};

        #region 生パラメータの書式

        // 生パラメータ(HighPhantom)
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            // An item named "None" counts as an empty slot and shows no stats.
            if (f_A().name == "None")
            {
                return;
            }
            rawLeftParams.text = f_A().fight 
            + "\n" 
            + f_A().dream 
            + "\n" 
            + f_A().past;

            rawRightParams.text = f_A().patience 
            + "\n" 
            + f_A().enlightenment 
            + "\n" 
            + f_A().gravitation;

            if (f_A().spendMP == 0)
            {
                rawSkillParam.text = f_A().skill;
            }
            else
            {
                rawSkillParam.text = f_A().skill + "\n<size=15>mp -" + f_A().spendMP + "</size>";
            }
        }

        // 生パラメータ(MiddlePhantom)
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            if (f_B().name == "None")
            {
                return;
            }
            rawLeftParams.text = f_B().fight 
            + "\n" 
            + f_B().dream 
            + "\n" 
            + f_B().past;

            rawRightParams.text = f_B().patience 
            + "\n" 
            + f_B().enlightenment 
            + "\n" 
            + f_B().gravitation;

            if (f_B().spendMP == 0)
            {
                rawSkillParam.text = f_B().skill;
            }
            else
            {
                rawSkillParam.text = f_B().skill + "\n<size=15>mp -" + f_B().spendMP + "</size>";
            }
        }

        // 生パラメータ(LowPhantom)
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            if (f_C().name == "None")
            {
                return;
            }
            rawLeftParams.text = f_C().fight 
            + "\n" 
            + f_C().dream 
            + "\n" 
            + f_C().past;

            rawRightParams.text = f_C().patience 
            + "\n" 
            + f_C().enlightenment 
            + "\n" 
            + f_C().gravitation;

            if (f_C().spendMP == 0)
            {
                rawSkillParam.text = f_C().skill;
            }
            else
            {
                rawSkillParam.text = f_C().skill + "\n<size=15>mp -" + f_C().spendMP + "</size>";
            }
        }

        #endregion
    }

    private void UpdateRawData()
    {
    }

    //Phantom選択時にデータを更新する
    public void UpdateSelectData()
    {
    }

    // Assetの情報を表示する画面へ移行
    public void ChangeSceneAssetC()
    {
        SendMessage("NextMenuSceneAnim", "Menu_Asset_B");
    }

    //Phantom一覧から選択した際の処理
    public void ClickPhantom(int num)
    {
        // Same index as the list uses: page 2 row 3 gives 13; indices past the owned count clear
        // the panel.
        int keisan = num + (GetComponent<MenuAssetCViewList>().Page - 1) * 10;
        if (keisan < PlayerStatas.HavingPhantomCount())
        {
            rawLeftParams.text = PlayerStatas.HavingPhantomGet()[keisan].fight 
            + "\n" 
            + PlayerStatas.HavingPhantomGet()[keisan].dream 
            + "\n" 
            + PlayerStatas.HavingPhantomGet()[keisan].past;

            rawRightParams.text = PlayerStatas.HavingPhantomGet()[keisan].patience 
            + "\n" 
            + PlayerStatas.HavingPhantomGet()[keisan].enlightenment 
            + "\n" 
            + PlayerStatas.HavingPhantomGet()[keisan].gravitation;

            rawSkillParam.text = PlayerStatas.HavingPhantomGet()[keisan].skill;
            if (PlayerStatas.HavingPhantomGet()[keisan].spendMP != 0)
            {
                rawSkillParam.text = PlayerStatas.HavingPhantomGet()[keisan].skill + "\n<size=15>mp -" + PlayerStatas.HavingPhantomGet()[keisan].spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = PlayerStatas.HavingPhantomGet()[keisan].skill;
            }
        }
        else
        {
            rawLeftParams.text = string.Empty;
            rawRightParams.text = string.Empty;
            rawSkillParam.text = string.Empty;
        }
    }
}
