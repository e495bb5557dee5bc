//------------------------------------------------
//MenuBのパネルIの上での動き
//MenuのHインスペクターに接続Aとの切り替え
//------------------------------------------------
using UnityEngine;

public class MenuAssetAButton : MonoBehaviour {

	private MenuAssetAControllScript mainCtl;

	// Use this for initialization
	void Start () {
		// The controller is read from this same GameObject, and every click handler below
		// dereferences it, so that component must sit beside this one.
		mainCtl = gameObject.GetComponent<MenuAssetAControllScript>();
	}

	public void ClickMainAsset(){
		// The flag is written before UpdateAssetData because that method reads it to decide which
		// asset to draw.
		if(mainCtl.animationOn == false){	///連打を防ぐことがどうやら出来る
			SystemData.FlagInMenu_SelectingAsset = "MainAsset";
			Sounds.SEselectB();
			mainCtl.UpdateAssetData();
			}
	}
	public void ClickSubAsset(){ 
		if(mainCtl.animationOn == false){	///連打を防ぐことがどうやら出来る
			SystemData.FlagInMenu_SelectingAsset = "SubAsset";
			Sounds.SEselectB();
			mainCtl.UpdateAssetData();
			}
	}

	public void ClickReturn(){
		if(mainCtl.animationOn == false){
			Sounds.SEcancelA();
			mainCtl.ChangeMenuWindow ();
		}
	}
	
	/// <summary>
	/// Edit only asks the controller to play the page change toward the slot page.
	/// </summary>
	public void ClickEdit(){
		if(mainCtl.animationOn == false){
			Sounds.SEselectB();
			mainCtl.ChangeAssetBWindow();
		}
	}



}
