/*
 * Fills the asset-menu detail panel for one phantom slot of the main or sub asset. SystemData's
 * string flags choose both the asset and the slot. UpdatePhantomData first resolves the asset and
 * writes all three slot names. It then writes the selected slot's own stats into the raw text
 * fields and its processed stats (the asset's processHigh, processMiddle or processLow data) into
 * the other fields. For the middle and low slots, each processed stat gets a rich-text color tag
 * chosen by comparing it with the raw stat, and for low also with the same stat processed in the
 * two slots above.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuAssetBControllScript : MonoBehaviour
{
    // パラメータ表示
    public Text selectAssetText;  
    public Text highName;
    public Text middleName;
    public Text lowName;
    /// <summary>
    /// Each column holds three stats, one per line: the left ones fight, dream and past, the right
    /// ones patience, enlightenment and gravitation. The raw fields show the phantom's own values
    /// and these fields the processed ones.
    /// </summary>
    public Text leftParams;
    public Text rightParams;
    public Text skillParam;
    public Text rawLeftParams;
    public Text rawRightParams;
    public Text rawSkillParam;

    // 画面のデータを更新する
    private void UpdatePhantomData()
    {
        // If the flag is neither "MainAsset" nor "SubAsset", this fresh Asset is what gets shown
        // and selectAssetText keeps its previous text; the string match is exact and
        // case-sensitive.
        Asset cloneAsset = new Asset();
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            cloneAsset = PlayerStatas.mainAsset;
            selectAssetText.text = "MainAsset";
        }
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            cloneAsset = PlayerStatas.subAsset;
            selectAssetText.text = "SubAsset";
        }
        
        // All three slot names are written whichever slot is selected.
        highName.text = cloneAsset.high.name;
        middleName.text = cloneAsset.middle.name;
        lowName.text = cloneAsset.low.name;

        // The lambdas read cloneAsset at call time.
        System.Func<ProcessData> processHigh = () => {return cloneAsset.processHigh;};
        System.Func<ProcessData> processMiddle = () => {return cloneAsset.processMiddle;};
        System.Func<ProcessData> processLow = () => {return cloneAsset.processLow;};

        System.Func<Phantom> high = () => {return cloneAsset.high;};
        System.Func<Phantom> middle = () => {return cloneAsset.middle;};
        System.Func<Phantom> low = () => {return cloneAsset.low;};

        #region 生パラメータの書式
        // The three slot checks are independent exact-string tests; a phantom flag that matches
        // none leaves every parameter field with its previous text.
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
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

            rawSkillParam.text = high().skill;
            // A non-zero spendMP adds a second line at size 15, so spendMP 12 appends
            // "\n<size=15>mp -12</size>" after the skill; zero shows the skill alone.
            if (high().spendMP != 0)
            {
                rawSkillParam.text = high().skill + "\n<size=15>mp -" + high().spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = high().skill;
            }
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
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

            if (middle().spendMP != 0)
            {
                rawSkillParam.text = middle().skill + "\n<size=15>mp -" + middle().spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = middle().skill;
            }
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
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

            if (low().spendMP != 0)
            {
                rawSkillParam.text = low().skill + "\n<size=15>mp -" + low().spendMP + "</size>";
            }
            else
            {
                rawSkillParam.text = low().skill;
            }
        }
        #endregion

        // color_open is reset to the plain "<color>" before each stat, so a tag chosen for one
        // stat never carries over to the next.
        string color_open = "<color>";
        // For the high slot the processed values are written without color tags, and skillParam
        // gets the same MP line as the raw field.
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            leftParams.text = 
            processHigh().fight 
            + "\n" 
            + processHigh().dream 
            + "\n" 
            + processHigh().past;

            rightParams.text = 
            processHigh().patience 
            + "\n" 
            + processHigh().enlightenment 
            + "\n" 
            + processHigh().gravitation;
            
            // Only this branch appends the MP cost to skillParam; the middle and low branches
            // below write the skill name alone.
            skillParam.text = high().skill;
            if (high().spendMP != 0)
            {
                skillParam.text += "\n<size=15>mp -" + high().spendMP + "</size>";
            }
        }
        // MidllePhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            color_open = "<color>";
            // A processed stat lower than the phantom's raw value is wrapped in the #ff9 tag,
            // while an equal or higher one stays in the plain tag. Example: raw fight 8 and
            // processed 5 give "<color=#ff9>5</color>".
            if (processMiddle().fight < middle().fight)
            {
                color_open = "<color=#ff9>";
            }
            leftParams.text = color_open + processMiddle().fight + "</color>\n";
            
            color_open = "<color>";
            if (processMiddle().dream < middle().dream)
            {
                color_open = "<color=#ff9>";
            }
            leftParams.text += color_open + processMiddle().dream + "</color>\n";

            color_open = "<color>";
            if (processMiddle().past < middle().past)
            {
                color_open = "<color=#ff9>";
            }
            leftParams.text += color_open + processMiddle().past + "</color>";

            color_open = "<color>";
            if (processMiddle().patience < middle().patience)
            {
                color_open = "<color=#ff9>";
            }
            rightParams.text = color_open + processMiddle().patience + "</color>\n";

            color_open = "<color>";
            if (processMiddle().enlightenment < middle().enlightenment)
            {
                color_open = "<color=#ff9>";
            }
            rightParams.text += color_open + processMiddle().enlightenment + "</color>\n";

            color_open = "<color>";
            if (processMiddle().gravitation < middle().gravitation)
            {
                color_open = "<color=#ff9>";
            }
            rightParams.text += color_open + processMiddle().gravitation + "</color>";
            
            skillParam.text = middle().skill;
        }

        // LowPhantomが有効なチップなら
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            color_open = "<color>";
            // For the low slot a lowered stat gets #ff9, raised to #fbb only when the middle and
            // high slots both have a non-zero processed value for that stat. Example: raw 6,
            // processed low 4, middle 3, high 2 gives #fbb; with processed middle 0 it stays #ff9.
            if (processLow().fight < low().fight)
            {
                color_open = "<color=#ff9>";
                if (processMiddle().fight != 0)
                {
                    if (processHigh().fight != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            // Every stat but the last ends in a newline, so each column has three lines and no
            // trailing break.
            leftParams.text = color_open + processLow().fight + "</color>\n";
            
            color_open = "<color>";
            if (processLow().dream < low().dream)
            {
                color_open = "<color=#ff9>";
                if (processMiddle().dream != 0)
                {
                    if (processHigh().dream != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            leftParams.text += color_open + processLow().dream + "</color>\n";

            color_open = "<color>";
            if (processLow().past < low().past)
            {
                color_open = "<color=#ff9>";
                if (processMiddle().past != 0)
                {
                    if (processHigh().past != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            leftParams.text += color_open + processLow().past + "</color>";

            color_open = "<color>";
            if (processLow().patience < low().patience)
            {
                color_open = "<color=#ff9>";
                if (processMiddle().patience != 0)
                {
                    if (processHigh().patience != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            rightParams.text = color_open + processLow().patience + "</color>\n";

            color_open = "<color>";
            if (processLow().enlightenment < low().enlightenment)
            {
                color_open = "<color=#ff9>";
                if (processMiddle().enlightenment != 0)
                {
                    if (processHigh().enlightenment != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            rightParams.text += color_open + processLow().enlightenment + "</color>\n";

            color_open = "<color>";
            if (processLow().gravitation < low().gravitation)
            {
                color_open = "<color=#ff9>";
                if (processMiddle().gravitation != 0)
                {
                    if (processHigh().gravitation != 0)
                    {
                        color_open = "<color=#fbb>";
                    }
                }
            }
            rightParams.text += color_open + processLow().gravitation + "</color>";

            skillParam.text = low().skill;   
        }
    }
}
