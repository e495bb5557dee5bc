using UnityEngine;

public partial class MenuAssetBControllScript : MonoBehaviour {

	/// <summary>
	/// Tracks the edit slot in SystemData.FlagInMenu_SelectingPhantom and the input lock for the
	/// asset B page.
	/// </summary>
	private MenuAssetBPhantomView phantomCtl;
	public bool AnimationOn{get;set;}

	public void SetAnimationOn(bool flag){
		AnimationOn = flag;
	}

	void Awake(){
		// Starts as busy, so the buttons ignore slot clicks until a page animator clears it.
		AnimationOn = true;
		
	}

	// Use this for initialization
	void Start () {
		phantomCtl = GetComponent<MenuAssetBPhantomView>();
		// Restores the slot chosen before this scene was loaded.
		phantomCtl.ChangeModeSelecting (SystemData.FlagInMenu_SelectingPhantom);

	}
	
	public void SelectHighPhantom(){ 		//モードチェンジ
		print ("highPhantoM");
		// The view is switched first, and the stored flag is updated afterwards.
		phantomCtl.ChangeModeSelecting ("HighPhantom");
		SystemData.FlagInMenu_SelectingPhantom = "HighPhantom";
	}
	
	public void SelectMiddlePhantom(){
		print ("middlePhantoM");
		phantomCtl.ChangeModeSelecting ("MiddlePhantom");
		SystemData.FlagInMenu_SelectingPhantom = "MiddlePhantom";
	}
	
	public void SelectLowPhantom(){
		print ("lowPhantoM");
		phantomCtl.ChangeModeSelecting ("LowPhantom");
		SystemData.FlagInMenu_SelectingPhantom = "LowPhantom";
	}
	
	public void ChangeSceneMenuAssetA (){
		// The lock is set before the exit messages, so slot clicks stop at once. Return and Decide
		// themselves are not blocked by it.
		AnimationOn = true;	///表示は、SendMassenge--->頁アニメで呼んでいくぞ
		// With DontRequireReceiver, if no component on this object handles NextAnimation, nothing
		// happens and the scene does not change.
		SendMessage("NextAnimation", "Menu_Asset_A" ,SendMessageOptions.DontRequireReceiver);
		SendMessage("FadeAssetB", "" ,SendMessageOptions.DontRequireReceiver);
	}
	
	public void ChangeSceneMenuAssetC (){
		AnimationOn = true;	///表示は、SendMassenge--->頁アニメで呼んでいくぞ
		SendMessage("NextAnimation", "Menu_Asset_C" ,SendMessageOptions.DontRequireReceiver);
		SendMessage("FadeAssetB", "" ,SendMessageOptions.DontRequireReceiver);
	}

}
