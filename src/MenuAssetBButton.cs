//------------------------------------------------
//MenuBのパネルIの上での動き
//MenuのHインスペクターに接続Aとの切り替え
//------------------------------------------------
using UnityEngine;

public class MenuAssetBButton : MonoBehaviour {

	private MenuAssetBControllScript mainCtl;
	private MenuAssetBPhantomView phantomCtl;

	// Use this for initialization
	void Start () {
		// Both components are read from this GameObject. The handlers below use only mainCtl.
		mainCtl = GetComponent<MenuAssetBControllScript>();
		phantomCtl = GetComponent<MenuAssetBPhantomView>();
	}
	
	public void ClickHighPhantom(){
		// A click on the slot already selected does nothing. No slot click gets through while the
		// controller's AnimationOn is true.
		if(SystemData.FlagInMenu_SelectingPhantom != "HighPhantom"){
			if(mainCtl.AnimationOn == false){	///連打を防ぐことがどうやら出来る
			Sounds.SEselectB();
			mainCtl.SelectHighPhantom();
			}
		}
	
	}
	public void ClickMiddlePhantom(){ 
		if(SystemData.FlagInMenu_SelectingPhantom != "MiddlePhantom"){
			if(mainCtl.AnimationOn == false){	///連打を防ぐことがどうやら出来る
			Sounds.SEselectB();
			mainCtl.SelectMiddlePhantom();
			}
		}
	}
	public void ClickLowPhantom(){
		if(SystemData.FlagInMenu_SelectingPhantom != "LowPhantom"){
			if(mainCtl.AnimationOn == false){	///連打を防ぐことがどうやら出来る
			Sounds.SEselectB();
			mainCtl.SelectLowPhantom();
			}
		}
	}

	/// <summary>
	/// Return and Decide play a sound and hand over to the controller, which raises AnimationOn and
	/// starts the page change.
	/// </summary>
	public void ClickReturn(){
		Sounds.SEcancelA();
		mainCtl.ChangeSceneMenuAssetA ();
	}
	
	public void ClickDecide(){
		Sounds.SEselectB();
		mainCtl.ChangeSceneMenuAssetC ();
	}
}
