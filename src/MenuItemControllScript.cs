/*
 * Fills the item screen's header with the owned item count out of 20, HP and MP against their
 * maxima, and the description of the item under the cursor. Cursor and page come from the
 * MenuItemViewList on the same GameObject, which calls back here after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuItemControllScript : MonoBehaviour {
	
	public Text haveItemText;
	public Text hpText;
	public Text mpText;
	public Text comment;

	bool animationOn;//メニュー画面の表裏アニメーションスイッチ
	public bool AnimationOn{get{return animationOn;}}
	public void SetAnimationOn(bool flag){animationOn = flag;}

	void Awake () {
		animationOn = true;
	}
	
	void Start () {
		UpDateTopInfomation();
	}
	
	//上部のステータス表示更新
	public void UpDateTopInfomation(){
		haveItemText.text = PlayerStatas.HavingItemCount() + " / 20";
		hpText.text = PlayerStatas.Player.HP + " / " + PlayerStatas.Player.maxHP;
		mpText.text = PlayerStatas.Player.MP + " / " + PlayerStatas.Player.maxMP;
        int page = GetComponent<MenuItemViewList>().Page;
        // Page 2, cursor 3 gives index 13; an index at or past the item count blanks the
        // description.
        int itemNum = GetComponent<MenuItemViewList>().CursorPos + (page - 1)* 10;
        print("あれええ" + PlayerStatas.HavingItemCount() + itemNum);
		if(PlayerStatas.HavingItemCount() <= itemNum || PlayerStatas.HavingItemCount() == 0){
			comment.text = string.Empty;
		}else if(PlayerStatas.HavingItemCount() > itemNum){
			comment.text = PlayerStatas.HavingItemGet()[itemNum].comment;
		}
	}

	//アイテムリスト欄の表示更新
	public void ClickItem(int num){
		UpDateTopInfomation();
	}

	//メインメニュー画面に移動
	public void ChangeWindowToMenu(){
		SendMessage("NextMenuSceneAnim","Menu");
	}
}
