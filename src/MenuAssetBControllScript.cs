/*
 * Drives the page for choosing among the three phantom slots: high, middle and low. The chosen
 * slot is kept in the shared string SystemData.FlagInMenu_SelectingPhantom. Start fills all three
 * panels through MenuAssetBPhantomView, marks the chosen slot and calls UpdatePhantomData. Each
 * Select method writes the flag, switches the view's mode and redraws. AnimationOn starts true in
 * Awake, is cleared through SetAnimationOn, and is raised again before any page change so the slot
 * buttons stop responding.
 */
using UnityEngine;

public partial class MenuAssetBControllScript : MonoBehaviour {

	private MenuAssetBPhantomView phantomCtl;
	public bool AnimationOn{get;set;}

	public void SetAnimationOn(bool flag){
		AnimationOn = flag;
	}

	void Awake(){
		AnimationOn = true;
		
	}

	// Use this for initialization
	void Start () {
		phantomCtl = GetComponent<MenuAssetBPhantomView>();
		// Each Show call also replaces the panel icon, so after these three lines it holds the low
		// slot's icon. ChangeModeSelecting then shows the chosen slot again, and that slot's icon
		// wins. If the flag matches no case, the low icon stays.
		phantomCtl.ShowHighPhantom ();
		phantomCtl.ShowMiddlePhantom ();
		phantomCtl.ShowLowPhantom ();
		phantomCtl.ChangeModeSelecting (SystemData.FlagInMenu_SelectingPhantom);
		UpdatePhantomData();
	}

	// Puts the icon of the companion just shown on the page's panel image.
	public void ChangeSeikenImage(Sprite icon){
		phantomCtl.seikenImage.GetComponent<UnityEngine.UI.Image>().sprite = icon;
	}
	
	public void SelectHighPhantom(){ 		//モードチェンジ
		print ("highPhantoM");
		// The flag is set first, so that both views redraw the slot just chosen.
		SystemData.FlagInMenu_SelectingPhantom = "HighPhantom";
		phantomCtl.ChangeModeSelecting ("HighPhantom");
		phantomCtl.UpdatePhantomView();
		UpdatePhantomData();
	}
	
	public void SelectMiddlePhantom(){
		print ("middlePhantoM");
		SystemData.FlagInMenu_SelectingPhantom = "MiddlePhantom";
		phantomCtl.ChangeModeSelecting ("MiddlePhantom");
		phantomCtl.UpdatePhantomView();
		UpdatePhantomData();
	}
	
	public void SelectLowPhantom(){
		print ("lowPhantoM");
		SystemData.FlagInMenu_SelectingPhantom = "LowPhantom";
		phantomCtl.ChangeModeSelecting ("LowPhantom");
		phantomCtl.UpdatePhantomView();
		UpdatePhantomData();
	}
	
	public void ChangeSceneMenuAssetA (){
		// Resetting to HighPhantom makes the next visit to this page open on the high slot.
		SystemData.FlagInMenu_SelectingPhantom = "HighPhantom";
		AnimationOn = true;	///表示は、SendMassenge--->頁アニメで呼んでいくぞ
		SendMessage("NextMenuSceneAnim", "Menu_Asset_A");
		// DontRequireReceiver keeps Unity from logging an error when no component handles
		// FadeAssetB.
		SendMessage("FadeAssetB", "" ,SendMessageOptions.DontRequireReceiver);
	}
	
	public void ChangeSceneMenuAssetC (){
		AnimationOn = true;	///表示は、SendMassenge--->頁アニメで呼んでいくぞ
		SendMessage("NextMenuSceneAnim", "Menu_Asset_C");
		SendMessage("FadeAssetB", "" ,SendMessageOptions.DontRequireReceiver);
	}

}
