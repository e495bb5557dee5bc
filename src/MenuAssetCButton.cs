/*
 * Button handlers for the phantom-list menu. Each does nothing while the controller reports an
 * animation; otherwise it plays a sound and forwards to the controller or the list component on
 * the same GameObject. Equip and unequip act only on a list index that no other slot holds and
 * that is below the held-phantom count.
 */
using UnityEngine;

public class MenuAssetCButton : MonoBehaviour 
{
    private MenuAssetCControllScript mainCtl;
    private MenuAssetCViewList listCtl;

    void Start ()
    {
        // Both components are looked up on this same GameObject, so they must sit beside this one.
        mainCtl = GetComponent<MenuAssetCControllScript>();
        listCtl = GetComponent<MenuAssetCViewList>();
    }

	void Update () 
    {
	}

    // ボタン選択の処理
    // 戻るボタン
    public void ClickReturn()
    {
        if (! mainCtl.AnimationOn)
        {
            Sounds.SEcancelA();
            mainCtl.ChangeSceneAssetC();
        }
    }

    // 決定ボタン
    public void ClickEquip()
    {
        if (! mainCtl.AnimationOn)
        {
            // Converts the on-page cursor to an index in the held list at ten rows per page; page
            // 3 with cursor 4 gives 24.
            int num = listCtl.CursorPos + (listCtl.Page - 1) * 10;
            // UnEditTarget holds the five indices equipped in the other slots, and a match blocks
            // the action. MenuAssetCViewList.ClickPhantom uses the same rule to grey the icons.
            if (listCtl.UnEditTarget[0] != num &&
                listCtl.UnEditTarget[1] != num &&
                listCtl.UnEditTarget[2] != num &&
                listCtl.UnEditTarget[3] != num &&
                listCtl.UnEditTarget[4] != num)
            {
                if (PlayerStatas.HavingPhantomCount() > num)
                {
                    // Writes the first blocked index and the target index to the Unity console.
                    print(listCtl.UnEditTarget[0] + " " + num);
                    Sounds.SEequip();
                    listCtl.EquipPhantom();
                }
            }
        }
    }
    
    // 取り外すボタン
    public void ClickUnequip()
    {
        if (! mainCtl.AnimationOn)
        {
            int num = listCtl.CursorPos + (listCtl.Page - 1) * 10;
            if (listCtl.UnEditTarget[0] != num &&
                listCtl.UnEditTarget[1] != num &&
                listCtl.UnEditTarget[2] != num &&
                listCtl.UnEditTarget[3] != num &&
                listCtl.UnEditTarget[4] != num)
            {
                if (PlayerStatas.HavingPhantomCount() > num)
                {
                    Sounds.SEequip();
                    listCtl.UnequipPhantom();
                }
            }
        }
    }

    // Phantom選択ボタン
    public void ClickPhantom(int num)
    {
        if (! mainCtl.AnimationOn)
        {
            Sounds.SEselectE();
            mainCtl.ClickPhantom(num);
            // The controller shows the row's stats and the list moves the cursor and updates the
            // icons; both get the on-page row, not the list index.
            listCtl.ClickPhantom(num);
        }
    }

    // リストスクロールの処理
    // 上ボタン
    public void ClickScrollUp()
    {
        if (! mainCtl.AnimationOn)
        {
            Sounds.SEselectB();
            listCtl.ScrollListUp();
        }
    }

    // 下ボタン
    public void ClickScrollDown()
    {
        if (! mainCtl.AnimationOn)
        {
            Sounds.SEselectB();
            listCtl.ScrollListDown();
        }
    }
}
