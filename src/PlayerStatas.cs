/*
 * Keeps player state in static members so any script can reach it without a reference: the Player,
 * the owned item and phantom lists, and two Asset objects. Inspector fields on this component seed
 * that state: Awake publishes the test arrays and names as static properties, and Start builds the
 * Player, raises its stats by level and creates both assets. UpdataProcessAssetData derives each
 * asset's processed high, middle and low values from its raw ones and sums them into processTotal.
 * settingPhantomParam chooses which of the two assets menu code is editing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerStatas : MonoBehaviour
{
    //外部からアクセスしやすいように変数準備
    public int testHP;
    /// <summary>
    /// These inspector values are read once by Start to fill the Player; changing them afterwards
    /// does not touch the Player already built.
    /// </summary>
    public int testmaxHP;
    public int testMP;
    public int testmaxMP;
    public int testLv = 1;
    public bool testIsUndead;
    public int testMaxStamina;
    public int testStamina;
    public int testDepth;
    /// <summary>
    /// The array and phantom-name fields are read only in Awake, which copies their references into
    /// the static properties below.
    /// </summary>
    public string[] testHavingItem;
    public string[] testHavingPhantom;
    public string testHighPhantom;
    public string testMiddlePhantom;
    public string testLowPhantom;

    public static string[] TestHavingItem { get; set; }
    public static string[] TestHavingPhantom { get; set; }
    public static string TestHighPhantom { get; set; }
    public static string TestMiddlePhantom { get; set; }
    public static string TestLowPhantom { get; set; }



    //　プレイヤに関する処理
    public static Player Player { get; set; }

    /// <summary>
    /// Created once when the type loads and never cleared by Start, so the items are shared by
    /// every PlayerStatas instance and outlive any one of them.
    /// </summary>
    public static List<Using> havingItem = new List<Using>(); //プレイヤの所持アイテムを定義　恐るべしstatic
    public static List<Phantom> havingPhantom = new List<Phantom>();//プレイヤの所持幻影を定義

    //　所持アイテムに関する処理
    //所持アイテムに追加された際に呼ばれる物の追加
    public static void HavingItemAdd(Using item)
    {
        // Appends to the end, so indices already used with HavingItemRemove stay valid; the same
        // instance can be added twice.
        havingItem.Add(item);
    }

    //　所持アイテムからデータを削除
    public static void HavingItemRemove(int num)
    {
        // Looks up the entry at index num, then removes the first entry equal to it; num outside 0
        // to Count-1 throws ArgumentOutOfRangeException, and later entries shift down by one.
        havingItem.Remove(havingItem[num]);
    }

    //　 所持アイテムデータを取得
    public static List<Using> HavingItemGet()
    {
        // Returns the list itself, not a copy, so a caller's Add or Remove changes the player's
        // items directly.
        return havingItem;
    }

    //所持アイテムの個数を取得
    public static int HavingItemCount()
    {
        return havingItem.Count;
    }

    //　所持幻影に関する処理
    //所持幻影から削除
    public static void HavingPhantomRemove(int num)
    {
        // Same index lookup and first-match removal as HavingItemRemove, with the same exception
        // for an out-of-range num.
        havingPhantom.Remove(havingPhantom[num]);
    }

    //　所持幻影に追加

    public static void HavingPhantomAdd(Phantom item)
    {
        havingPhantom.Add(item);
    }

    // 所持幻影データを取得
    public static List<Phantom> HavingPhantomGet()
    {
        return havingPhantom;
    }

    //所持幻影の個数を取得
    public static int HavingPhantomCount()
    {
        return havingPhantom.Count;
    }


    //　資産に関する処理
    public static Asset mainAsset { get; set; }
    public static Asset subAsset { get; set; }
    //　編集中の資産（メニューで選んでいるメインかサブ）
    public static Asset settingPhantomParam
    {
        // Only the exact text "SubAsset" selects subAsset; any other value, including null, falls
        // back to mainAsset.
        get { return SystemData.FlagInMenu_SelectingAsset == "SubAsset" ? subAsset : mainAsset; }
    }


    /// <summary>
    /// Awake runs before Start, so scripts reading the static test properties from their own Start
    /// see the inspector values.
    /// </summary>
    void Awake()
    {
        TestHavingItem = testHavingItem;//テスト用のアイテム配列を定義
        TestHavingPhantom = testHavingPhantom;//テスト用の幻影配列を定義
        TestHighPhantom = testHighPhantom;
        TestMiddlePhantom = testMiddlePhantom;
        TestLowPhantom = testLowPhantom;
    }


    // Start is called before the first frame update
    void Start()
    {
        // A new Player replaces any earlier one, so running Start again discards the previous
        // Player's state.
        Player = new Player();

        Player.maxHP = testmaxHP;
        // These HP and MP values are overwritten with the maxima after the level loop below.
        Player.HP = testHP;
        Player.maxMP = testmaxMP;
        Player.MP = testMP;

        Player.depth = testDepth;
        Player.maxStamina = testMaxStamina;
        Player.stamina = testStamina;

        Player.lv = testLv;
        // One growth step per level above 1: testLv 1 or less skips the loop, while testLv 3 runs
        // it twice and adds 40 maxHP and 10 maxMP.
        for (int i = 1; i < testLv; i++)
        {
            // maxExp grows by 1.4 in float and is truncated back to int each step, so fractions
            // are lost: 75 becomes 105, then 147.
            float n = Player.maxExp * 1.4f;
            Player.maxExp = (int)n;
            Player.maxHP += 20;
            Player.maxMP += 5;
        }
        // The player starts at full HP and MP after levelling, whatever testHP and testMP held.
        Player.HP = Player.maxHP;
        Player.MP = Player.maxMP;


        //アセットデータ初期化
        mainAsset = new Asset();
        subAsset = new Asset();

        // Must come after both assets are created, because the method reads mainAsset and
        // subAsset.
        UpdataProcessAssetData();
    }

    /// <summary>
    /// Recomputes mainAsset and then subAsset by the same rules, stat by stat: high is copied,
    /// middle is halved when high is nonzero, low is halved when either higher tier is nonzero and
    /// divided by 100 when both are, and processTotal is the sum of the three. Processed values and
    /// totals change only when this runs, so they lag behind any later edit to a raw tier until it
    /// is called again.
    /// </summary>
    public static void UpdataProcessAssetData()
    {
        //　　高レアリティ
        mainAsset.processHigh.fight = mainAsset.high.fight;
        mainAsset.processHigh.dream = mainAsset.high.dream;
        mainAsset.processHigh.past = mainAsset.high.past;
        mainAsset.processHigh.patience = mainAsset.high.patience;
        mainAsset.processHigh.enlightenment = mainAsset.high.enlightenment;
        mainAsset.processHigh.gravitation = mainAsset.high.gravitation;


        // Each call reads mainAsset.processHigh afresh, so the checks below see the values copied
        // just above.
        System.Func<ProcessData> pmhigh = () =>
        {
            return mainAsset.processHigh;
        };


        //　　中レアリティ
        int n = 1;

        //戦いの
        if (pmhigh().fight != 0)
        {
            // Middle is halved only when the processed high value is nonzero; integer division
            // truncates, so middle 5 with high 3 gives 2, and with high 0 stays 5.
            n = 2;
        }
        mainAsset.processMiddle.fight = mainAsset.middle.fight / n;
        // n goes back to 1 before each stat so one stat's divisor never carries into the next.
        n = 1;


        //　現実の
        if (pmhigh().dream != 0)
        {
            n = 2;
        }
        mainAsset.processMiddle.dream = mainAsset.middle.dream / n;
        n = 1;

        //安寧の
        if (pmhigh().past != 0)
        {
            n = 2;
        }
        mainAsset.processMiddle.past = mainAsset.middle.past / n;
        n = 1;


        //　忍辱の
        if (pmhigh().patience != 0)
        {
            n = 2;
        }
        mainAsset.processMiddle.patience = mainAsset.middle.patience / n;
        n = 1;

        //　どうしようもなさの
        if (pmhigh().enlightenment != 0)
        {
            n = 2;
        }
        mainAsset.processMiddle.enlightenment = mainAsset.middle.enlightenment / n;
        n = 1;



        //　途切れぬ意志の
        if (pmhigh().gravitation != 0)
        {
            n = 2;
        }
        mainAsset.processMiddle.gravitation = mainAsset.middle.gravitation / n;
        n = 1;


        // Used only after every processMiddle value is set, so the low-tier checks compare against
        // halved middle values.
        System.Func<ProcessData> pmmiddle = () =>
        {
            return mainAsset.processMiddle;
        };

        //　　低レアリティ

        n = 1;//高レアリティが存在していない場合に2で割るための条件分岐で使用

        //戦いの

        if (pmhigh().fight != 0 || pmmiddle().fight != 0)
        {
            // Divisor per stat: n is 1 when both higher tiers are zero, 2 when exactly one is
            // nonzero, and 100 when both are, because the check below overrides the 2.
            n = 2;
        }

        if (pmhigh().fight != 0)
        {
            // This tests the processed middle value, so a raw middle of 1 with nonzero high
            // becomes 0 after halving and leaves low divided by 2, not 100.
            if (pmmiddle().fight != 0)
            {
                n = 100;
            }
        }

        // Example: high 3, middle 4, low 50 gives processed middle 2 and, with both nonzero, low
        // 50 / 100 = 0; with high 0 the same low would be 25.
        mainAsset.processLow.fight = mainAsset.low.fight / n;
        n = 1;

        //　現実の
        if (pmhigh().dream != 0 || pmmiddle().dream != 0)
        {
            n = 2;
        }

        if (pmhigh().dream != 0)
        {
            if (pmmiddle().dream != 0)
            {
                n = 100;
            }
        }
        mainAsset.processLow.dream = mainAsset.low.dream / n;
        n = 1;

        //安寧の
        if (pmhigh().past != 0 || pmmiddle().past != 0)
        {
            n = 2;
        }

        if (pmhigh().past != 0)
        {
            if (pmmiddle().past != 0)
            {
                n = 100;
            }
        }
        mainAsset.processLow.past = mainAsset.low.past / n;
        n = 1;


        //　忍辱の
        if (pmhigh().patience != 0 || pmmiddle().patience != 0)
        {
            n = 2;
        }

        if (pmhigh().patience != 0)
        {
            if (pmmiddle().patience != 0)
            {
                n = 100;
            }
        }
        mainAsset.processLow.patience = mainAsset.low.patience / n;
        n = 1;


        //　どうしようもなさの
        if (pmhigh().enlightenment != 0 || pmmiddle().enlightenment != 0)
        {
            n = 2;
        }

        if (pmhigh().enlightenment != 0)
        {
            if (pmmiddle().enlightenment != 0)
            {
                n = 100;
            }
        }
        mainAsset.processLow.enlightenment = mainAsset.low.enlightenment / n;
        n = 1;

        //　途切れぬ意志の
        if (pmhigh().gravitation != 0 || pmmiddle().gravitation != 0)
        {
            n = 2;
        }

        if (pmhigh().gravitation != 0)
        {
            if (pmmiddle().gravitation != 0)
            {
                n = 100;
            }
        }
        mainAsset.processLow.gravitation = mainAsset.low.gravitation / n;
        n = 1;

        // pmlow is read only by the totals below, each the sum of one stat's three processed
        // tiers; the example above gives fight 3 + 2 + 0 = 5.
        System.Func<ProcessData> pmlow = () =>
        {
            return mainAsset.processLow;
        };



        //　総合
        mainAsset.processTotal.fight = pmhigh().fight + pmmiddle().fight + pmlow().fight;
        mainAsset.processTotal.dream = pmhigh().dream + pmmiddle().dream + pmlow().dream;
        mainAsset.processTotal.past = pmhigh().past + pmmiddle().past + pmlow().past;
        mainAsset.processTotal.patience = pmhigh().patience + pmmiddle().patience + pmlow().patience;
        mainAsset.processTotal.enlightenment = pmhigh().enlightenment + pmmiddle().enlightenment + pmlow().enlightenment;
        mainAsset.processTotal.gravitation = pmhigh().gravitation + pmmiddle().gravitation + pmlow().gravitation;

        ///////////////////////////////////////////////////

        //　　alter
        //　　高レアリティ
        subAsset.processHigh.fight = subAsset.high.fight;
        // print writes the value to the Unity console; these calls only log and leave the computed
        // values as they are.
        print(subAsset.processHigh.fight);
        subAsset.processHigh.dream = subAsset.high.dream;
        subAsset.processHigh.past = subAsset.high.past;
        subAsset.processHigh.patience = subAsset.high.patience;
        subAsset.processHigh.enlightenment = subAsset.high.enlightenment;
        subAsset.processHigh.gravitation = subAsset.high.gravitation;

        // psHigh, psMiddle and psLow play the roles of pmhigh, pmmiddle and pmlow for subAsset;
        // the two passes share no code, so each holds its own copy of the tier rules.
        System.Func<ProcessData> psHigh = () =>
        {
            return subAsset.processHigh;
        };


        //　　中レアリティ
        n = 1;

        //戦いの
        if (psHigh().fight != 0)
        {
            n = 2;
        }
        subAsset.processMiddle.fight = subAsset.middle.fight / n;
        print(subAsset.processMiddle.fight);
        n = 1;


        //　現実の
        if (psHigh().dream != 0)
        {
            n = 2;
        }
        subAsset.processMiddle.dream = subAsset.middle.dream / n;
        n = 1;

        //安寧の
        if (psHigh().past != 0)
        {
            n = 2;
        }
        subAsset.processMiddle.past = subAsset.middle.past / n;
        n = 1;


        //　忍辱の
        if (psHigh().patience != 0)
        {
            n = 2;
        }
        subAsset.processMiddle.patience = subAsset.middle.patience / n;
        n = 1;

        //　どうしようもなさの
        if (psHigh().enlightenment != 0)
        {
            n = 2;
        }
        subAsset.processMiddle.enlightenment = subAsset.middle.enlightenment / n;
        n = 1;



        //　途切れぬ意志の
        if (psHigh().gravitation != 0)
        {
            n = 2;
        }
        subAsset.processMiddle.gravitation = subAsset.middle.gravitation / n;
        n = 1;


        System.Func<ProcessData> psMiddle = () =>
        {
            return subAsset.processMiddle;
        };

        //　　低レアリティ

        n = 1;//高レアリティが存在していない場合に2で割るための条件分岐で使用

        //戦いの

        if (psHigh().fight != 0 || psMiddle().fight != 0)
        {
            n = 2;
        }

        if (psHigh().fight != 0)
        {
            if (psMiddle().fight != 0)
            {
                n = 100;
            }
        }

        subAsset.processLow.fight = subAsset.low.fight / n;
        print(subAsset.processLow.fight);
        n = 1;

        //　現実の
        if (psHigh().dream != 0 || psMiddle().dream != 0)
        {
            n = 2;
        }

        if (psHigh().dream != 0)
        {
            if (psMiddle().dream != 0)
            {
                n = 100;
            }
        }
        subAsset.processLow.dream = subAsset.low.dream / n;
        n = 1;

        //安寧の
        if (psHigh().past != 0 || psMiddle().past != 0)
        {
            n = 2;
        }

        if (psHigh().past != 0)
        {
            if (psMiddle().past != 0)
            {
                n = 100;
            }
        }
        subAsset.processLow.past = subAsset.low.past / n;
        n = 1;


        //　忍辱の
        if (psHigh().patience != 0 || psMiddle().patience != 0)
        {
            n = 2;
        }

        if (psHigh().patience != 0)
        {
            if (psMiddle().patience != 0)
            {
                n = 100;
            }
        }
        subAsset.processLow.patience = subAsset.low.patience / n;
        n = 1;


        //　どうしようもなさの
        if (psHigh().enlightenment != 0 || psMiddle().enlightenment != 0)
        {
            n = 2;
        }

        if (psHigh().enlightenment != 0)
        {
            if (psMiddle().enlightenment != 0)
            {
                n = 100;
            }
        }
        subAsset.processLow.enlightenment = subAsset.low.enlightenment / n;
        n = 1;

        //　途切れぬ意志の
        if (psHigh().gravitation != 0 || psMiddle().gravitation != 0)
        {
            n = 2;
        }

        if (psHigh().gravitation != 0)
        {
            if (psMiddle().gravitation != 0)
            {
                n = 100;
            }
        }
        subAsset.processLow.gravitation = subAsset.low.gravitation / n;
        n = 1;

        System.Func<ProcessData> psLow = () =>
        {
            return subAsset.processLow;
        };



        //　総合
        subAsset.processTotal.fight = psHigh().fight + psMiddle().fight + psLow().fight;
        print(subAsset.processTotal.fight);
        subAsset.processTotal.dream = psHigh().dream + psMiddle().dream + psLow().dream;
        subAsset.processTotal.past = psHigh().past + psMiddle().past + psLow().past;
        subAsset.processTotal.patience = psHigh().patience + psMiddle().patience + psLow().patience;
        subAsset.processTotal.enlightenment = psHigh().enlightenment + psMiddle().enlightenment + psLow().enlightenment;
        subAsset.processTotal.gravitation = psHigh().gravitation + psMiddle().gravitation + psLow().gravitation;
    }

}
