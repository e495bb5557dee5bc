/*
 * Routes the item screen's buttons to MenuItemViewList and MenuItemControllScript with a sound,
 * ignoring every click while AnimationOn is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_ItemButton : MonoBehaviour {

	public Image returnMenu;

	MenuItemControllScript mainCtl;
	MenuItemViewList listCtl;
	
	void Awake () {
		// Black with zero alpha makes the return image fully transparent.
		returnMenu.color = new Color(0,0,0,0);
		// Fetched in Awake, so they are set before any click is handled.
		mainCtl = GetComponent<MenuItemControllScript>();
		listCtl = GetComponent<MenuItemViewList>();
	}

	public void ClickReturn(){
		if(!mainCtl.AnimationOn){
			Sounds.SEcancelA();
			GetComponent<MenuItemControllScript>().ChangeWindowToMenu();
		}
	}
	public void ClickItem(int num){
		if(!mainCtl.AnimationOn){
			Sounds.SEselectE();
			listCtl.ClickItem(num);
		}
	}
	public void ClickUse(){
		if(!mainCtl.AnimationOn){
			Sounds.SEselectB();
			listCtl.UseItem();
		}
	}
	public void ClickDrop(){
		if(!mainCtl.AnimationOn){
			Sounds.SEselectB();
			listCtl.DropItem();
		}
	}
	public void ClickScrollUp(){
		if(!mainCtl.AnimationOn){
			Sounds.SEselectB();
			listCtl.ScrollListUp();
		}
	}
	public void ClickScrollDown(){
		if(!mainCtl.AnimationOn){
			Sounds.SEselectB();
			listCtl.ScrollListDown();
		}
	}
}
