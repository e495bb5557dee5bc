/*
 * Routes the companion screen's buttons to MenuPhantomControllScript and MenuPhantomViewList on
 * the same GameObject, playing a sound first. Every handler does nothing while AnimationOn is
 * true, which holds from Awake until SetAnimationOn(false) is called.
 */
using UnityEngine;

public class MenuPhantomButton : MonoBehaviour {

	MenuPhantomControllScript mainCtl;
	MenuPhantomViewList listCtl;

	void Start () {
		mainCtl = GetComponent<MenuPhantomControllScript>();
		listCtl = GetComponent<MenuPhantomViewList>();
	}


	void Update () {
	
	}


	public void ClickReturn(){
		if(!mainCtl.AnimationOn){
			Sounds.SEcancelA();
			mainCtl.ChangeSceneMenu();
		}
	}
	public void ClickSort(){
		if(!mainCtl.AnimationOn){
			// Sort runs only when the highlighted index matches none of the six equipped indices;
			// with nothing equipped all six are -1, so no index matches.
			int realNum = listCtl.CursorPos + (listCtl.Page - 1)*10;
			if(listCtl.UnEditTarget[0] != realNum && listCtl.UnEditTarget[1] != realNum && listCtl.UnEditTarget[2] != realNum
			   && listCtl.UnEditTarget[3] != realNum && listCtl.UnEditTarget[4] != realNum && listCtl.UnEditTarget[5] != realNum){
				print(listCtl.UnEditTarget[0]+" "+realNum);
				Sounds.SEequip();
				listCtl.SortPhantom();	
			}

		}
	}
	public void ClickDrop(){
		if(!mainCtl.AnimationOn){
			// Equipped companions are refused here, since DropPhantom itself does not check for
			// them.
			int realNum = listCtl.CursorPos + (listCtl.Page - 1)*10;
			if(listCtl.UnEditTarget[0] != realNum && listCtl.UnEditTarget[1] != realNum && listCtl.UnEditTarget[2] != realNum
			   && listCtl.UnEditTarget[3] != realNum && listCtl.UnEditTarget[4] != realNum && listCtl.UnEditTarget[5] != realNum){
				Sounds.SEequip();
				listCtl.DropPhantom();
			}
		}
	}

	public void ClickPhantom(int num){
		if(!mainCtl.AnimationOn){
			Sounds.SEselectE();
			// Both get the row number, so the stat panel and the highlight change together.
			mainCtl.ClickPhantom(num);
			listCtl.ClickPhantom(num);
		}
	}
	public void ClickClick(){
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
