/*
 * Lists owned items ten per page over two pages and applies Use or Drop to the highlighted row.
 * The row from ClickItem plus ten per earlier page gives the item's index in the owned list. Every
 * change redraws the names and then refreshes the header through the MenuItemControllScript
 * fetched in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuItemViewList : MonoBehaviour {

	MenuItemControllScript mainCtl;

	public Text[] ItemTexts;//アイテムの名前表示用のText
	public Text dummyText;//使用しない
	
	public Image[] selectCursor;//選んでる場所を光らせる用
	public Text pageText;
	public Text useIcon;
	public Text dropIcon;

	int cursorPos;//アソカラ0がスタートなので揃えるために
	public int CursorPos{get{return cursorPos;}}

	int page = 1;
	public int Page{get{return page;}}

	void Awake () {
		mainCtl = GetComponent<MenuItemControllScript>();

		foreach(Text tt in ItemTexts){
			tt.text = string.Empty;
		}
		foreach(Image ii in selectCursor){
			ii.enabled = false;
		}
	}
	
	void Start () {
		// Row 0 starts highlighted, matching cursorPos's default of 0.
		selectCursor[0].enabled = true;
		UpdateItemListView();
	}

	void UpdateItemListView(){
		pageText.text = page+"" ;
		foreach(Text i in ItemTexts){
			i.text = string.Empty;
		}
		// Stops at ten rows, and on page 2 a row only gets a name if its index is below the count;
		// with 12 items, page 2 fills rows 0 and 1.
		for(int p=0;p<PlayerStatas.HavingItemCount();p++){
			if(p >= 10)break;
			int num = p + (page - 1)*10;
			if(PlayerStatas.HavingItemCount() > num){
				ItemTexts[p].text = PlayerStatas.HavingItemGet()[num].name;
			}
		}
		mainCtl.UpDateTopInfomation();
	}
	
	public void ClickItem(int num){
		cursorPos = num;
		foreach(Image c in selectCursor){
			c.enabled = false;
		}
		selectCursor[num].enabled = true;

		mainCtl.UpDateTopInfomation();
	}

	public void UseItem(){
		int realNum = cursorPos + (page - 1)*10;
		// A row past the owned count selects no item, so nothing happens.
		if(realNum >= PlayerStatas.HavingItemCount())return;
		
		// HP, MP and Stamina add efPoint and are capped at their maximum; MaxHP and MaxMP raise
		// the cap without changing the current value; any other type only removes the item.
		if(PlayerStatas.HavingItemGet()[realNum].effectType == "HP"){
			PlayerStatas.Player.HP +=PlayerStatas.HavingItemGet()[realNum].efPoint;
			if(PlayerStatas.Player.HP > PlayerStatas.Player.maxHP){
				PlayerStatas.Player.HP = PlayerStatas.Player.maxHP;
			}
		}
		if(PlayerStatas.HavingItemGet()[realNum].effectType == "MP"){
			PlayerStatas.Player.MP +=PlayerStatas.HavingItemGet()[realNum].efPoint;
			if(PlayerStatas.Player.MP > PlayerStatas.Player.maxMP){
				PlayerStatas.Player.MP = PlayerStatas.Player.maxMP;
			}
		}
		if(PlayerStatas.HavingItemGet()[realNum].effectType == "Stamina"){
			PlayerStatas.Player.stamina +=PlayerStatas.HavingItemGet()[realNum].efPoint;
			if(PlayerStatas.Player.stamina > PlayerStatas.Player.maxStamina){
				PlayerStatas.Player.stamina = PlayerStatas.Player.maxStamina;
			}
		}
		print("んｎ"+PlayerStatas.HavingItemGet()[realNum].effectType);
		if(PlayerStatas.HavingItemGet()[realNum].effectType == "MaxHP"){
			PlayerStatas.Player.maxHP +=PlayerStatas.HavingItemGet()[realNum].efPoint;

		}
		if(PlayerStatas.HavingItemGet()[realNum].effectType == "MaxMP"){
			PlayerStatas.Player.maxMP +=PlayerStatas.HavingItemGet()[realNum].efPoint;
		}
		
		// Removal shifts later items up, so the same cursor row now holds the next item.
		PlayerStatas.HavingItemRemove(realNum);
		UpdateItemListView();
		mainCtl.UpDateTopInfomation();
	}
	public void DropItem(){
		int realNum = cursorPos + (page - 1)*10;
		if(realNum >= PlayerStatas.HavingItemCount())return;
		PlayerStatas.HavingItemRemove(realNum);
		UpdateItemListView();
		mainCtl.UpDateTopInfomation();
	}
	public void ScrollListUp(){
		if(page != 1){
			page--;
		}
		UpdateItemListView();
	}
	public void ScrollListDown(){
		// Two pages of ten match the 20 shown as the item limit.
		if(page != 2){
			page++;
		}
		print(page);
		UpdateItemListView();
	}
}
