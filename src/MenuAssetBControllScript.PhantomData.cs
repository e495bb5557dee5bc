using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the loadout detail screen: shows the three slot names, the selected slot's raw stats and
/// its adjusted stats with colour highlights.
/// </summary>
public partial class MenuAssetBControllScript : MonoBehaviour
{
    // パラメータ表示
    public Text selectAssetText;  
    public Text highName;
    public Text middleName;
    public Text lowName;
    public Text leftParams;
    public Text rightParams;
    public Text skillParam;
    public Text rawLeftParams;
    public Text rawRightParams;
    public Text rawSkillParam;

    // 画面のデータを更新する
    private void UpdatePhantomData()
    {
        // Stays a fresh Asset only when the selecting flag is neither "MainAsset" nor "SubAsset";
        // then the screen shows that empty asset's values.
        Asset cloneAsset = new Asset();
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            // This is a reference to the player's loadout, not a copy, so the screen always
            // reflects its current slots.
            cloneAsset = PlayerStatas.mainAsset;
            selectAssetText.text = "MainAsset";
        }
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            cloneAsset = PlayerStatas.subAsset;
            selectAssetText.text = "SubAsset";
        }
        
        highName.text = cloneAsset.high.name;
        middleName.text = cloneAsset.middle.name;
        lowName.text = cloneAsset.low.name;

        // f_A to f_C read the processed stats of each slot, f_D to f_F the raw item stats; the
        // lambdas read cloneAsset at call time.
        System.Func<ProcessData> f_A = () => {return cloneAsset.processHigh;};
        System.Func<ProcessData> f_B = () => {return cloneAsset.processMiddle;};
        System.Func<ProcessData> f_C = () => {return cloneAsset.processLow;};

        System.Func<Phantom> f_D = () => {return cloneAsset.high;};
        System.Func<Phantom> f_E = () => {return cloneAsset.middle;};
        System.Func<Phantom> f_F = () => {return cloneAsset.low;};

        #region 生パラメータの書式
        // Raw stats come from the item itself; the adjusted columns below come from the processed
        // data.
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            rawLeftParams.text = f_D().fight 
            + "\n" 
            + f_D().dream 
            + "\n" 
            + f_D().past;

            rawRightParams.text = f_D().patience 
            + "\n" 
            + f_D().enlightenment 
            + "\n" 
            + f_D().gravitation;

            rawSkillParam.text = f_D().skill;
            // The MP line is added only for a nonzero cost, so skills without a cost show no "mp
            // -0" line.
            if (f_D().spendMP != 0)
            {
                rawSkillParam.text = f_D().skill + "\n<size=15>mp -" + f_D().spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = f_D().skill;
            }
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            rawLeftParams.text = f_E().fight 
            + "\n" 
            + f_E().dream 
            + "\n" 
            + f_E().past;

            rawRightParams.text = f_E().patience 
            + "\n" 
            + f_E().enlightenment 
            + "\n" 
            + f_E().gravitation;

            if (f_E().spendMP != 0)
            {
                rawSkillParam.text = f_E().skill + "\n<size=15>mp -" + f_E().spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = f_E().skill;
            }
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            rawLeftParams.text = f_F().fight 
            + "\n" 
            + f_F().dream 
            + "\n" 
            + f_F().past;

            rawRightParams.text = f_F().patience 
            + "\n" 
            + f_F().enlightenment 
            + "\n" 
            + f_F().gravitation;

            if (f_F().spendMP != 0)
            {
                rawSkillParam.text = f_F().skill + "\n<size=15>mp -" + f_F().spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = f_F().skill;
            }
        }
        #endregion

        // A bare "<color>" tag keeps the default text colour while keeping every value wrapped in
        // a matching tag pair.
        string color_open = "<color>";
        string keishou;
        // The High slot is never coloured: its processed values are shown plain with no
        // comparison.
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            leftParams.text = 
            f_A().fight 
            + "\n" 
            + f_A().dream 
            + "\n" 
            + f_A().past;

            rightParams.text = 
            f_A().patience 
            + "\n" 
            + f_A().enlightenment 
            + "\n" 
            + f_A().gravitation;
            
            skillParam.text = f_D().skill;
            if (f_D().spendMP != 0)
            {
                keishou = skillParam.text;
                skillParam.text = keishou + "\n<size=15>mp -" + f_D().spendMP + "</size>";
            }
        }
        // MidllePhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            color_open = "<color>";
            // Yellow (#ff9) marks a stat where the processed value is lower than the item's raw
            // value; equal or higher stays default.
            if (f_B().fight < f_E().fight)
            {
                color_open = "<color=#ff9>";
            }
            leftParams.text = color_open + f_B().fight + "</color>\n";
            
            color_open = "<color>";
            if (f_B().dream < f_E().dream)
            {
                color_open = "<color=#ff9>";
            }
            keishou = leftParams.text;
            leftParams.text = keishou + color_open + f_B().dream + "</color>\n";

            color_open = "<color>";
            if (f_B().past < f_E().past)
            {
                color_open = "<color=#ff9>";
            }
            keishou = leftParams.text;
            leftParams.text = keishou + color_open + f_B().past + "</color>";

            color_open = "<color>";
            if (f_B().patience < f_E().patience)
            {
                color_open = "<color=#ff9>";
            }
            rightParams.text = color_open + f_B().patience + "</color>\n";

            color_open = "<color>";
            if (f_B().enlightenment < f_E().enlightenment)
            {
                color_open = "<color=#ff9>";
            }
            keishou = rightParams.text;
            rightParams.text = keishou + color_open + f_B().enlightenment + "</color>\n";

            color_open = "<color>";
            if (f_B().gravitation < f_E().gravitation)
            {
                color_open = "<color=#ff9>";
            }
            keishou = rightParams.text;
            rightParams.text = keishou + color_open + f_B().gravitation + "</color>";
            
            // Only the Middle and Low branches skip the MP line on the adjusted skill text; the
            // raw skill text above carries it.
            skillParam.text = f_E().skill;
        }

        // LowPhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            color_open = "<color>";
            // Low uses yellow like Middle, but switches to pink (#fbb) when the same stat is
            // nonzero in both the Middle and High processed data.
            if (f_C().fight < f_F().fight)
            {
                color_open = "<color=#ff9>";
                if (f_B().fight != 0)
                {
                    if (f_A().fight != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            leftParams.text = color_open + f_C().fight + "</color>\n";
            
            color_open = "<color>";
            if (f_C().dream < f_F().dream)
            {
                color_open = "<color=#ff9>";
                if (f_B().dream != 0)
                {
                    if (f_A().dream != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            keishou = leftParams.text;
            leftParams.text = keishou + color_open + f_C().dream + "</color>\n";

            color_open = "<color>";
            if (f_C().past < f_F().past)
            {
                color_open = "<color=#ff9>";
                if (f_B().past != 0)
                {
                    if (f_A().past != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            keishou = leftParams.text;
            leftParams.text = keishou + color_open + f_C().past + "</color>";

            color_open = "<color>";
            if (f_C().patience < f_F().patience)
            {
                color_open = "<color=#ff9>";
                if (f_B().patience != 0)
                {
                    if (f_A().patience != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            rightParams.text = color_open + f_C().patience + "</color>\n";

            color_open = "<color>";
            if (f_C().enlightenment < f_F().enlightenment)
            {
                color_open = "<color=#ff9>";
                if (f_B().enlightenment != 0)
                {
                    if (f_A().enlightenment != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            keishou = rightParams.text;
            rightParams.text = keishou + color_open + f_C().enlightenment + "</color>\n";

            color_open = "<color>";
            if (f_C().gravitation < f_F().gravitation)
            {
                color_open = "<color=#ff9>";
                if (f_B().gravitation != 0)
                {
                    if (f_A().gravitation != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            keishou = rightParams.text;
            rightParams.text = keishou + color_open + f_C().gravitation + "</color>";

            skillParam.text = f_F().skill;   
        }
    }
}
