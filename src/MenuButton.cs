/*
 * Menu button handlers that ignore clicks while MenuControllScript.animationOn is set. Otherwise
 * each plays a sound and asks the controller to switch windows, or, for Return, starts its
 * ToDungeon coroutine by name.
 */
using UnityEngine;

/// <summary>
/// ボタンを押すと画面が切り替わる
/// </summary>
public class MenuButton : MonoBehaviour
{
    private MenuControllScript mainCtl;

    private void Awake()
    {
        // Requires a MenuControllScript on this same GameObject.
        this.mainCtl = this.gameObject.GetComponent<MenuControllScript>();
    }

    public void ClickItem()
    {
        if (!this.mainCtl.animationOn) {
            Sounds.SEselectB();
            this.mainCtl.ChangeItemListWindow();
        }
    }

    public void ClickPhantom()
    {
        if (!this.mainCtl.animationOn) {
            Sounds.SEselectB();
            this.mainCtl.ChangePhantomListWindow();
        }
    }

    public void ClickAsset()
    {
        if (!this.mainCtl.animationOn) {
            Sounds.SEselectB();
            this.mainCtl.ChangeAssetWindow();
        }
    }

    public void ClickReturn()
    {
        if (!this.mainCtl.animationOn) {
            Sounds.SEcancelB();
            this.mainCtl.StartCoroutine ("ToDungeon");
        }

    }
}
