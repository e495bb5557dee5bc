/*
 * Holds the animation flag the menu buttons check and shows the raw stats of one phantom in three
 * text fields. Start shows the phantom already equipped in the slot named by SystemData's asset
 * and phantom flags. ClickPhantom later replaces that with the phantom under a clicked list row,
 * using the page kept by MenuAssetCViewList. ChangeSceneAssetC passes "Menu_Asset_B" to whatever
 * component on this GameObject handles NextMenuSceneAnim.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class MenuAssetCControllScript : MonoBehaviour 
{
    // アニメーション中かどうか
    private bool animationOn;
    /// <summary>
    /// MenuAssetCButton ignores every click while this is true. It is set true in Awake, and
    /// afterwards only SetAnimationOn changes it.
    /// </summary>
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
        // Cleared first so that the early return below leaves the fields empty rather than holding
        // stale text.
        rawLeftParams.text = string.Empty;
        rawRightParams.text = string.Empty;
        rawSkillParam.text = string.Empty;

        // 今編集してる画面がメイン画面だったら
        Asset cloneAsset = new Asset();
        // A flag other than "MainAsset" or "SubAsset" leaves the fresh Asset in place.
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            cloneAsset = PlayerStatas.mainAsset;
        }
        // 今編集してる画面がサブ画面だったら
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            cloneAsset = PlayerStatas.subAsset;
        }

        System.Func<Phantom> high = () => {return cloneAsset.high;};
        System.Func<Phantom> middle = () => {return cloneAsset.middle;};
        System.Func<Phantom> low = () => {return cloneAsset.low;};

        #region 生パラメータの書式

        // 生パラメータ(HighPhantom)
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            // A phantom named "None" stops Start here, so the stat and skill fields stay blank.
            if (high().name == "None")
            {
                return;
            }
            rawLeftParams.text = high().fight 
            + "\n" 
            + high().dream 
            + "\n" 
            + high().past;

            rawRightParams.text = high().patience 
            + "\n" 
            + high().enlightenment 
            + "\n" 
            + high().gravitation;

            // Zero spendMP shows the skill alone; otherwise an "mp -N" line at size 15 is added
            // below it.
            if (high().spendMP == 0)
            {
                rawSkillParam.text = high().skill;
            }
            else
            {
                rawSkillParam.text = high().skill + "\n<size=15>mp -" + high().spendMP + "</size>";
            }
        }

        // 生パラメータ(MiddlePhantom)
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            if (middle().name == "None")
            {
                return;
            }
            rawLeftParams.text = middle().fight 
            + "\n" 
            + middle().dream 
            + "\n" 
            + middle().past;

            rawRightParams.text = middle().patience 
            + "\n" 
            + middle().enlightenment 
            + "\n" 
            + middle().gravitation;

            if (middle().spendMP == 0)
            {
                rawSkillParam.text = middle().skill;
            }
            else
            {
                rawSkillParam.text = middle().skill + "\n<size=15>mp -" + middle().spendMP + "</size>";
            }
        }

        // 生パラメータ(LowPhantom)
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            if (low().name == "None")
            {
                return;
            }
            rawLeftParams.text = low().fight 
            + "\n" 
            + low().dream 
            + "\n" 
            + low().past;

            rawRightParams.text = low().patience 
            + "\n" 
            + low().enlightenment 
            + "\n" 
            + low().gravitation;

            if (low().spendMP == 0)
            {
                rawSkillParam.text = low().skill;
            }
            else
            {
                rawSkillParam.text = low().skill + "\n<size=15>mp -" + low().spendMP + "</size>";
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
        // Unity's SendMessage calls NextMenuSceneAnim with "Menu_Asset_B" on every component of
        // this GameObject that defines it.
        SendMessage("NextMenuSceneAnim", "Menu_Asset_B");
    }

    //Phantom一覧から選択した際の処理
    public void ClickPhantom(int num)
    {
        // keisan is the held-list index of the clicked row, with num as the row on the page and
        // ten rows per page; page 2, row 7 gives 17.
        int keisan = num + (GetComponent<MenuAssetCViewList>().Page - 1) * 10;
        // A row past the end of the held list clears all three fields; with 15 phantoms held,
        // index 17 shows nothing.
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
