/*
 * Runs the paged list of held phantoms where one slot of the main or sub asset is edited. It keeps
 * a page (ten rows each, 1 to 99) and a cursor row, and derives a held-list index from them as
 * cursorPos + (page - 1) * 10. editTarget is the index equipped in the slot being edited, and
 * unEditTarget holds the five indices of the other slots. Start fills both from PlayerStatas, and
 * ClickPhantom uses unEditTarget to grey the equip and drop icons. EquipPhantom and UnequipPhantom
 * write the slot, then redraw the list through UpdatePhantomListView.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAssetCViewList : MonoBehaviour
{
    // テキスト(カーソルがあるやつの表示)
    public Text selectedAssetArea;
    public Text selectedPhantomArea;

    // テキスト(Phantom一覧用)
    public Text[] phantomTexts;

    // テキスト(装備マークの指定)
    public Text[] equipTexts;
    
    // テキスト(文字を大きくするための算用テキスト)
    public Text dummyText;

    //選択中マークのオンオフ
    public Image[] selectImages;

    // リスト選択のカーソル
    private int cursorPos;
    /// <summary>
    /// Row 0 to 9 on the current page; it keeps its value when the page changes, so the same row
    /// then refers to a different list index.
    /// </summary>
    public int CursorPos
    {
        get {return cursorPos;}
    }

    // リストどのページにいるか
    private int page = 1;
    /// <summary>
    /// Starts at 1 and stays within 1 to 99 through the scroll methods, so computed row indices are
    /// never negative.
    /// </summary>
    public int Page
    {
        get {return page;}
    }

    // リストの編集中の対象
    private int editTarget = -1;

    // リストの編集中以外の対象
    private int[] unEditTarget = new int[] {-1, -1, -1, -1, -1};
    /// <summary>
    /// Entries 0 to 2 are the other asset's high, middle and low indices, and entries 3 and 4 the
    /// other two slots of the asset being edited. -1 marks an empty slot and matches no row, since
    /// row indices start at 0.
    /// </summary>
    public int[] UnEditTarget
    {
        get {return unEditTarget;}
    }

    // ボタン用に使われるページテキスト
    public Text pageText;

    // Equip Drop
    public Text equipIcon;
    public Text dropIcon;

    // 生成時
    void Awake()
    {
        // 装備品リストの表示を初期化する
        foreach (Text t in phantomTexts)
        {
            // phantomTexts, equipTexts and selectImages are indexed by row 0 to 9 throughout, so
            // each needs at least ten entries.
            t.text = string.Empty;
        }

        // 編集時以外は何も表示しない
        foreach (Text t in equipTexts)
        {
            t.enabled = false;
        }

        // 選択するやつは最初は表示しない
        foreach (Image t in selectImages)
        {
            t.enabled = false;
        }
        
    }

	void Start () 
    {

    #region カーソル・装備可否の初期化
        // 画面を開いた瞬間はメインを選んでる
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            // When editing the main asset, the sub asset's three indices go into entries 0 to 2,
            // so equip and drop skip the phantoms the sub asset holds.
            selectedAssetArea.text = "<< Main";
            unEditTarget[0] = PlayerStatas.subAsset.targetNumHigh;
            unEditTarget[1] = PlayerStatas.subAsset.targetNumMiddle;
            unEditTarget[2] = PlayerStatas.subAsset.targetNumLow;

            // 開いた瞬間がHighの編集なら
            if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
            {
                selectedPhantomArea.text = "<< High";
                unEditTarget[3] = PlayerStatas.mainAsset.targetNumMiddle;
                unEditTarget[4] = PlayerStatas.mainAsset.targetNumLow;

                // editTarget holds the index equipped in the slot being edited, or -1 when that
                // slot is empty.
                editTarget = PlayerStatas.mainAsset.targetNumHigh;
            }
            // Middleの編集なら
            if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
            {
                selectedPhantomArea.text = "<< Middle";
                unEditTarget[3] = PlayerStatas.mainAsset.targetNumHigh;
                unEditTarget[4] = PlayerStatas.mainAsset.targetNumLow;

                editTarget = PlayerStatas.mainAsset.targetNumMiddle;
            }
            // Lowの編集なら
            if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
            {
                selectedPhantomArea.text = "<< Low";
                unEditTarget[3] = PlayerStatas.mainAsset.targetNumHigh;
                unEditTarget[4] = PlayerStatas.mainAsset.targetNumMiddle;

                editTarget = PlayerStatas.mainAsset.targetNumLow;
            }

            // 選択時マークの初期化
            if (editTarget != - 1)
            {
                // Opens the list on the page holding the current phantom; index 23 gives page 3
                // with the cursor on row 3.
                page = (editTarget / 10) + 1;
                cursorPos = editTarget % 10;
                selectImages[cursorPos].enabled = true;
            }
            else if (editTarget == - 1)
            {
                // An empty slot opens at the top of page 1.
                page = 1;
                cursorPos = 0;
                selectImages[cursorPos].enabled = true;
            }
            
            // アイコン表示による初期化
            ClickPhantom(cursorPos);
        }

        // 画面を開いた瞬間はサブを選んでる
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            selectedAssetArea.text = "<< Sub";
            unEditTarget[0] = PlayerStatas.mainAsset.targetNumHigh;
            unEditTarget[1] = PlayerStatas.mainAsset.targetNumMiddle;
            unEditTarget[2] = PlayerStatas.mainAsset.targetNumLow;

            // 開いた瞬間がHighの編集なら
            if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
            {
                selectedPhantomArea.text = "<< High";
                unEditTarget[3] = PlayerStatas.subAsset.targetNumMiddle;
                unEditTarget[4] = PlayerStatas.subAsset.targetNumLow;

                editTarget = PlayerStatas.subAsset.targetNumHigh;
            }
            // Middleの編集なら
            if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
            {
                selectedPhantomArea.text = "<< Middle";
                unEditTarget[3] = PlayerStatas.subAsset.targetNumHigh;
                unEditTarget[4] = PlayerStatas.subAsset.targetNumLow;

                editTarget = PlayerStatas.subAsset.targetNumMiddle;
            }
            // Lowの編集なら
            if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
            {   
                selectedPhantomArea.text = "<< Low";
                unEditTarget[3] = PlayerStatas.subAsset.targetNumHigh;
                unEditTarget[4] = PlayerStatas.subAsset.targetNumMiddle;

                editTarget = PlayerStatas.subAsset.targetNumLow;
            }

            // 選択時マークの初期化
            if (editTarget != - 1)
            {
                page = (editTarget / 10) + 1;
                cursorPos = editTarget % 10;
                selectImages[cursorPos].enabled = true;
            }
            else if (editTarget == - 1)
            {
                page = 1;
                cursorPos = 0;
                selectImages[cursorPos].enabled = true;
            }
        }

        // Draws the list after page and editTarget are set, because the dimming pass reads
        // editTarget.
        UpdatePhantomListView();

    #endregion
	}
 
    // 装備品・一覧リストの更新
    private void UpdatePhantomListView()
    {
        // テキスト(page数)
        pageText.text = page + string.Empty;

        // リストの初期化
        for (int i = 0; i < 10; i++)
        {
            // Rows beyond the held count are blanked; page 99 with 25 phantoms held shows ten
            // empty rows.
            int keisan = i + (page - 1) * 10;
            if (keisan < PlayerStatas.HavingPhantomCount())
            {
                phantomTexts[i].text = PlayerStatas.HavingPhantomGet()[keisan].name;
            }
            else
            {
                phantomTexts[i].text = string.Empty;
            }
        }

        // All six slot indices of both assets; -1 entries match no row because keisan is at least
        // 0.
        int[] equipTargets = new int[] {PlayerStatas.mainAsset.targetNumHigh, PlayerStatas.mainAsset.targetNumMiddle, PlayerStatas.mainAsset.targetNumLow, PlayerStatas.subAsset.targetNumHigh, PlayerStatas.subAsset.targetNumMiddle, PlayerStatas.subAsset.targetNumLow};
        // すべてのリストと装備マークを明るくする
        foreach (Text t in phantomTexts)
        {
            // Colors and marks are reset before the passes below so rows keep nothing from the
            // previous page or edit.
            t.color = Color.white;
        }
        foreach (Text t in equipTexts)
        {
            t.color = Color.white;
            t.enabled = false;
        }

        // リストと装備マークを表示するかどうか
        for (int i = 0; i < 10; i++)
        {
            int keisan = i + (page - 1) * 10;
            // A row shows its equip mark if any slot of either asset holds that index.
            foreach (int v in equipTargets)
            {
                if (keisan == v)
                {
                    equipTexts[i].enabled = true;
                }
            }
        }

        // 自分が装備してない方の装備品リストを少し暗くする
        for (int i = 0; i < 10; i++)
        {
            int keisan = i + (page - 1) * 10;
            foreach (int v in equipTargets)
            {
                // Rows held by a slot other than the one being edited are dimmed to 0.7 grey,
                // while the edited slot's own row stays white.
                if (keisan == v && editTarget != v) 
                {
                    phantomTexts[i].color = new Color(0.7f, 0.7f, 0.7f);
                    equipTexts[i].color = new Color(0.7f, 0.7f, 0.7f);
                }
            }
        }
    }

    // リストのPhantomが選ばれたら呼ばれ、Phantom情報を表示する
    public void ClickPhantom(int num)
    {
        // num is the row on the page, not a list index; the list index is computed below from the
        // current page.
        cursorPos = num;

        // 選んでるやつの枠(白色)を一旦非表示にして、選んでるやつに表示しなおす
        foreach (Image i in selectImages)
        {
            i.enabled = false;
        }
        selectImages[num].enabled = true;

        // カーソルの位置を算出
        int keisan = cursorPos + (page - 1) * 10;

        // もし選んだやつが
        // -装備できないやつか-
        // 何も選ばれていない欄なら
        // 自分が装備してる欄を選んでいたら
        // 選んだやつが装備されているPhantomなら
        // ドロップアイコンを暗くする

        // 装備ボタン
        equipIcon.color = new Color32(96, 96, 96, 255);
        // Both icons start in the active look, Color32 96 grey with a shadow, and switch below to
        // the inactive look when the row can't be acted on.
        equipIcon.GetComponent<Shadow>().enabled = true;

        // ドロップボタン
        dropIcon.color = new Color32(96, 96, 96, 255);
        dropIcon.GetComponent<Shadow>().enabled = true;
        // Same test as MenuAssetCButton's equip and unequip guards: an index in unEditTarget, or
        // one not below HavingPhantomCount, gets 0.65 grey with no shadow.
        if (keisan == unEditTarget[0] ||
            keisan == unEditTarget[1] ||
            keisan == unEditTarget[2] ||
            keisan == unEditTarget[3] ||
            keisan == unEditTarget[4] ||
            PlayerStatas.HavingPhantomCount() <= keisan)
        {
            // 装備ボタン
            equipIcon.color = new Color(0.65f, 0.65f, 0.65f, 1);
            equipIcon.GetComponent<Shadow>().enabled = false;

            // ドロップボタン   
            dropIcon.color = new Color(0.65f, 0.65f, 0.65f, 1);
            dropIcon.GetComponent<Shadow>().enabled = false;
        }
    }

    // Phantomを装備する
    public void EquipPhantom()
    {
        // 選んでる列を開いてるときはメインかサブか
        Asset selfEditAsset = new Asset();
        // A flag other than "MainAsset" or "SubAsset" leaves a fresh Asset here, so the writes
        // below don't land in PlayerStatas.mainAsset or subAsset.
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            selfEditAsset = PlayerStatas.mainAsset;
        }
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            selfEditAsset = PlayerStatas.subAsset;
        }

        // 今選んでるやつの
        // Phantom.havingパスを整数で取得
        // 装備してるAssetを変えて
        // 自分の所持Phantomから格納
        int keisan = cursorPos + (page - 1) * 10;
        // 選んでる入れ場所
        editTarget = keisan;
        // The index must be below HavingPhantomCount, which MenuAssetCButton.ClickEquip checks
        // before calling. editTarget was updated just above so the redraw leaves the newly
        // equipped row undimmed.
        Phantom setTarget = PlayerStatas.HavingPhantomGet()[editTarget];
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            selfEditAsset.targetNumHigh = editTarget;
            selfEditAsset.high = setTarget;
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            selfEditAsset.targetNumMiddle = editTarget;
            selfEditAsset.middle = setTarget;
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            selfEditAsset.targetNumLow = editTarget;
            selfEditAsset.low = setTarget;
        }

        // The list is redrawn, and then PlayerStatas.UpdataProcessAssetData runs once the slot
        // fields hold their new values.
        UpdatePhantomListView();
        PlayerStatas.UpdataProcessAssetData();
    }

    // Phantomを取り外す 
    public void UnequipPhantom()
    {
        // 選んでる列を開いてるとため
        // メインかサブかを指定
        Asset selfEditAsset = new Asset();
        if (SystemData.FlagInMenu_SelectingAsset == "MainAsset")
        {
            selfEditAsset = PlayerStatas.mainAsset;
        }
        else if (SystemData.FlagInMenu_SelectingAsset == "SubAsset")
        {
            selfEditAsset = PlayerStatas.subAsset;
        }

        // 格納
        editTarget = -1;
        // -1 in both editTarget and the slot's index means empty, and the slot gets a new Phantom
        // in place of the removed one.
        if (SystemData.FlagInMenu_SelectingPhantom == "HighPhantom")
        {
            selfEditAsset.targetNumHigh = -1;
            selfEditAsset.high = new Phantom();
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "MiddlePhantom")
        {
            selfEditAsset.targetNumMiddle = -1;
            selfEditAsset.middle = new Phantom();
        }
        if (SystemData.FlagInMenu_SelectingPhantom == "LowPhantom")
        {
            selfEditAsset.targetNumLow = -1;
            selfEditAsset.low = new Phantom();
        }
        
        UpdatePhantomListView();
        PlayerStatas.UpdataProcessAssetData();
    }

    // リスト操作の関連のメソッド
    // リスト上ボタンを押したときの処理
    public void ScrollListUp()
    {
        // The page never goes below 1, and the list is redrawn even when the page doesn't change.
        if (page != 1)
        {
            page--;
        }
        UpdatePhantomListView();
    }

    // リスト下ボタンを押したときの処理
    public void ScrollListDown()
    {
        // Caps at page 99 whatever the held count, so pages past the last phantom show empty rows.
        if (page != 99)
        {
            page++;
        }
        UpdatePhantomListView();
    }
}
